/*
 * Performs complex arithmetic on numbers held as separate real and imaginary doubles, both for
 * single values and element by element over parallel arrays, and declares the enums for filter,
 * window and characteristic choices. Each array routine loops over the first ArgCnt elements and
 * calls a scalar routine, writing the result back into the first pair of arrays or into a separate
 * output array. The scalar routines return true unconditionally; the array routines return false,
 * doing nothing, only when ArgCnt is zero or negative.
 */
using System;

namespace Labdaq7
{
    class DspCommon
    {
        // {***********************************************}
        // {   TYPE DECLARATION                            }
        // {***********************************************}

        public const double SysMinimumValue = 1.0E-8;

        /// <summary>
        /// The first pair of arrays is both input and output, so its original contents are
        /// replaced; every array must hold at least ArgCnt elements or indexing throws.
        /// </summary>
        public static bool ComplexArrayAdd(ref double[] ArrayReal1, ref double[] ArrayImgn1, ref double[] ArrayReal2, ref double[] ArrayImgn2, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ComplexAdd(ArrayReal1[i], ArrayImgn1[i], ArrayReal2[i], ArrayImgn2[i], ref ArrayReal1[i], ref ArrayImgn1[i]);
            }

            return true;
        }

        public static bool ComplexArraySub(ref double[] ArrayReal1, ref double[] ArrayImgn1, ref double[] ArrayReal2, ref double[] ArrayImgn2, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ComplexSub(ArrayReal1[i], ArrayImgn1[i], ArrayReal2[i], ArrayImgn2[i], ref ArrayReal1[i], ref ArrayImgn1[i]);
            }

            return true;
        }

        public static bool ComplexArrayMul(ref double[] ArrayReal1, ref double[] ArrayImgn1, ref double[] ArrayReal2, ref double[] ArrayImgn2, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                // Passing elements by value and the same elements by ref works because the scalar
                // routine computes from its copied parameters, so writing Re before Im does not
                // disturb the inputs.
                ComplexMul(ArrayReal1[i], ArrayImgn1[i], ArrayReal2[i], ArrayImgn2[i], ref ArrayReal1[i], ref ArrayImgn1[i]);
            }

            return true;
        }

        /// <summary>
        /// Near-zero divisors are clamped through ComplexDiv rather than rejected, so this never
        /// reports a division failure.
        /// </summary>
        public static bool ComplexArrayDiv(ref double[] ArrayReal1, ref double[] ArrayImgn1, ref double[] ArrayReal2, ref double[] ArrayImgn2, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ComplexDiv(ArrayReal1[i], ArrayImgn1[i], ArrayReal2[i], ArrayImgn2[i], ref ArrayReal1[i], ref ArrayImgn1[i]);
            }

            return true;
        }

        /// <summary>
        /// Only the imaginary array changes; the real array is left as it is.
        /// </summary>
        public static bool ComplexArrayCnj(ref double[] ArrayReal, ref double[] ArrayImgn, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ArrayImgn[i] = -ArrayImgn[i];
            }

            return true;
        }

        /// <summary>
        /// Results go to DataArray and the inputs stay unchanged; 3+4i gives 5.
        /// </summary>
        public static bool ComplexArrayAbs(ref double[] ArrayReal, ref double[] ArrayImgn, ref double[] DataArray, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ComplexAbs(ArrayReal[i], ArrayImgn[i], ref DataArray[i]);
            }

            return true;
        }

        /// <summary>
        /// Same as ComplexArrayAbs without the square root; 3+4i gives 25.
        /// </summary>
        public static bool ComplexArrayPwr(ref double[] ArrayReal, ref double[] ArrayImgn, ref double[] DataArray, int ArgCnt)
        {
            int i;

            if (ArgCnt <= 0) return false;

            for (i = 0; i < ArgCnt; i++)
            {
                ComplexPwr(ArrayReal[i], ArrayImgn[i], ref DataArray[i]);
            }

            return true;
        }

        public static bool ComplexAdd(double Re1, double Im1, double Re2, double Im2, ref double Re, ref double Im)
        {
            Re = Re1 + Re2;
            Im = Im1 + Im2;
            return true;
        }

        public static bool ComplexSub(double Re1, double Im1, double Re2, double Im2, ref double Re, ref double Im)
        {
            Re = Re1 - Re2;
            Im = Im1 - Im2;

            return true;
        }

        /// <summary>
        /// For 1+2i times 3+4i: real 3-8 = -5, imaginary 4+6 = 10.
        /// </summary>
        public static bool ComplexMul(double Re1, double Im1, double Re2, double Im2, ref double Re, ref double Im)
        {
            Re = (Re1 * Re2) - (Im1 * Im2);
            Im = (Re1 * Im2) + (Re2 * Im1);
            return true;
        }

        /// <summary>
        /// Computes X1·conj(X2)/|X2|²; for (3+4i)/(1+2i), Tmp is 5, Re = (3+8)/5 = 2.2 and Im =
        /// (1·4-3·2)/5 = -0.4.
        /// </summary>
        public static bool ComplexDiv(double Re1, double Im1, double Re2, double Im2, ref double Re, ref double Im)
        {
            double Tmp;

            Tmp = (Re2 * Re2) + (Im2 * Im2);

            // A divisor of 1e-5+0i (Tmp 1e-10) is divided as if Tmp were 1e-8, giving Re1×1000
            // instead of Re1×100000; a zero divisor gives 0+0i because both numerators are also
            // zero.
            if (Tmp < SysMinimumValue) Tmp = SysMinimumValue;

            Re = ((Re1 * Re2) + (Im1 * Im2)) / Tmp;
            Im = ((Re2 * Im1) - (Re1 * Im2)) / Tmp;

            return true;
        }

        public static bool ComplexCnj(ref double Re, ref double Im)
        {
            Im = -Im;
            return true;
        }

        public static bool ComplexAbs(double Re, double Im, ref double Value)
        {
            Value = Math.Sqrt((Re * Re) + (Im * Im));
            return true;
        }

        public static bool ComplexPwr(double Re, double Im, ref double Value)
        {
            Value = (Re * Re) + (Im * Im);
            return true;
        }

        public enum TFilterType { ftLPF, ftHPF, ftBPF, ftBRF, ftCMB, ftPDF };
        public enum TFilterConfig { fcBiquad2D, fcBiquad2P };
        public enum TFCharType { fcAttenation, fcPhaseShift, fcGroupDelay };

        // {***********************************************}
        // {   FFT WINDOW FUNCTIONS                        }
        // {***********************************************}
        public enum TWindowFunction { wfForce, wfTaper, wfTriangle, wfHamming, wfHanning, wfBlackman, wfBmHarris, wfRosenfield };
        public enum THsWindowType
        {
            hwNone, hwHamming, hwHanning, hwBlackman, hwBartlett, hwKaiser,
            hwBmHarris, hwRosenfield, hwTaper, hwForce, hwExponential
        };
    }
}
