/*
 * Turns sampled data into spectra through an in-place radix-2 FFT and its inverse, window
 * functions that scale a buffer in place, and routines that derive amplitude, power, phase, cross
 * spectra and transfer functions from real and imaginary arrays. Data can be windowed with
 * GetWindowFunctionData, transformed with Nfft, and the resulting arrays passed to a spectrum
 * routine. Every routine works on caller-supplied arrays, and the class keeps no state between
 * calls. Window routines report bad lengths with -1, spectrum routines with false.
 */
using System;

namespace Labdaq7
{
    class Dspfft
    {
        /// <summary>
        /// Fraction of the buffer tapered at each end by TaperWindow; with 100 samples that is 10
        /// rising and 10 falling.
        /// </summary>
        private const double SysTaperRegion = 0.1;

        // {***********************************************}
        // {       X-FORM TYPE CONSTANT                    }
        // {***********************************************}
        public enum TXFormType { xfNormal, xfInverse };

        // {===============================================}
        // {     SPECTRUM DATA CALCULATION                 }
        // {===============================================}
        public static bool AmpPeakSpectrum(double[] ArrayReal, double[] ArrayImgn, ref double[] DataArray, int DataNum)
        {
            int Cnt;
            double Tmp;

            if (DataNum <= 0) return false;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                Tmp = Math.Pow(ArrayReal[Cnt], 2.0) + Math.Pow(ArrayImgn[Cnt], 2.0);
                // Magnitude is scaled by 2/DataNum, so a bin magnitude of 512 with DataNum 1024
                // becomes 1.0; every bin from 0 to DataNum-1 gets the same factor.
                DataArray[Cnt] = Math.Sqrt(Tmp) * (2.0 / DataNum); ;
            }

            return true;
        }

        public static bool AmpRmsSpectrum(double[] ArrayReal, double[] ArrayImgn, ref double[] DataArray, int DataNum)
        {
            int Cnt;
            double Tmp;

            if (DataNum <= 0) return false;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                Tmp = Math.Pow(ArrayReal[Cnt], 2.0) + Math.Pow(ArrayImgn[Cnt], 2.0);
                // Peak scaling divided by √2, so the same bin of 512 at DataNum 1024 gives about
                // 0.7071.
                DataArray[Cnt] = Math.Sqrt(Tmp) * (2.0 / DataNum) / Math.Sqrt(2.0);
            }

            return true;
        }

        public static bool PowerSpectrum(double[] ArrayReal, double[] ArrayImgn, ref double[] DataArray, int DataNum)
        {
            int Cnt;

            if (DataNum <= 0) return false;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // Squared magnitude with no length scaling, unlike the two amplitude routines
                // above.
                DataArray[Cnt] = Math.Pow(ArrayReal[Cnt], 2.0) + Math.Pow(ArrayImgn[Cnt], 2.0);
            }

            return true;
        }

        public static bool PhaseSpectrum(double[] ArrayReal, double[] ArrayImgn, ref double[] DataArray, int DataNum)
        {
            int Cnt;

            if (DataNum <= 0) return false;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // Atan2 takes imaginary then real and returns radians from -π to π with the
                // correct quadrant; -1+0i gives π and 0+0i gives 0.
                DataArray[Cnt] = Math.Atan2(ArrayImgn[Cnt], ArrayReal[Cnt]);
            }
            return true;
        }

        /// <summary>
        /// Rewrites a phase array in place, folding each step between neighbours by multiples of π.
        /// The step is measured between raw input values, but each output builds on the already
        /// rewritten previous output. Needs at least two elements, otherwise returns false
        /// untouched.
        /// </summary>
        public static bool UnwrapPhaseSpectrum(ref double[] DataArray, int DataNum)
        {
            int Cnt;
            double PrvVal, CurVal, TmpVal;

            if (DataNum <= 1) return false;

            CurVal = DataArray[1];
            // Index 0 is replaced by a seed derived from index 1, discarding the original first
            // value. Adding 1.25 keeps the argument positive for any v above -1.25π, so truncation
            // acts as rounding 2v/π to the nearest integer, and the result is the multiple of π/2
            // nearest v. For v = 1.0: 2(0.318+1.25) = 3.14, truncated to 3, minus 2 is 1, giving
            // π/2.
            TmpVal = Math.Truncate(2 * ((CurVal / Math.PI) + 1.25)) - 2;
            TmpVal = TmpVal * Math.PI / 2;
            DataArray[0] = TmpVal;

            for (Cnt = 1; Cnt < DataNum; Cnt++)
            {
                // TmpVal is read before DataArray[Cnt] is overwritten, so PrvVal is the raw
                // previous value (the seed on the first pass).
                PrvVal = TmpVal;
                TmpVal = DataArray[Cnt];
                CurVal = TmpVal - PrvVal;

                // The four tests shift the step by π until it lies near zero. A step of 6.0
                // becomes 2.858 and then -0.283; a step of 2.0 becomes -1.142; a step of 1.2 is
                // moved to -1.942 by the second test and back to 1.2 by the fourth, so it stays
                // unchanged.
                if (CurVal > (Math.PI / 2)) CurVal = CurVal - Math.PI;
                if (CurVal > (Math.PI / 3)) CurVal = CurVal - Math.PI;   //depens on system 0.5
                if (CurVal < -Math.PI) CurVal = CurVal + Math.PI;
                if (CurVal < -(Math.PI / 2)) CurVal = CurVal + Math.PI;

                // Adding to the rewritten previous output carries every earlier correction
                // forward.
                DataArray[Cnt] = DataArray[Cnt - 1] + CurVal;
            }

            return true;
        }

        /// <summary>
        /// Writes conj(X1)·X2 per bin into ArrayReal and ArrayImgn. The outputs are written before
        /// the second spectrum is read, so they must not be the same arrays as ArrayReal2 and
        /// ArrayImgn2.
        /// </summary>
        public static bool CrossSpectrum(double[] ArrayReal1, double[] ArrayImgn1, double[] ArrayReal2, double[] ArrayImgn2, ref double[] ArrayReal, ref double[] ArrayImgn, int DataNum)
        {
            int Cnt = 0;
            double TmpReal;

            if (DataNum <= 0) return false;

            for (; Cnt < DataNum; Cnt++)
            {
                // The first pass stores the conjugate of the first spectrum in the output arrays.
                ArrayReal[Cnt] = ArrayReal1[Cnt];
                ArrayImgn[Cnt] = -ArrayImgn1[Cnt];
            }

            Cnt = 0;
            for (; Cnt < DataNum; Cnt++)
            {
                // TmpReal holds the new real part because the imaginary line still needs the old
                // ArrayReal[Cnt]. For X1 = 1+2i and X2 = 3+4i the conjugate is 1-2i, the real part
                // 1·3-(-2)·4 = 11 and the imaginary part 1·4+3·(-2) = -2.
                TmpReal = ArrayReal[Cnt] * ArrayReal2[Cnt] - ArrayImgn[Cnt] * ArrayImgn2[Cnt];
                ArrayImgn[Cnt] = ArrayReal[Cnt] * ArrayImgn2[Cnt] + ArrayReal2[Cnt] * ArrayImgn[Cnt];
                ArrayReal[Cnt] = TmpReal;
            }

            return true;
        }

        // {===============================================}
        // {     TRANSFER FUNCTION CALCULATION             }
        // {===============================================}

        public static bool TransferFunction(double[] ArrayReal1, double[] ArrayImgn1, double[] ArrayReal2, double[] ArrayImgn2, ref double[] ArrayReal, ref double[] ArrayImgn, int DataNum)
        {
            int Cnt;
            double[] Tmp = new double[DataNum];

            if (DataNum <= 0) return false;

            // Dividing conj(X1)·X2 by |X1|² gives X2/X1 per bin; for the values above, 11-2i over
            // 5 gives 2.2-0.4i.
            if (!CrossSpectrum(ArrayReal1, ArrayImgn1, ArrayReal2, ArrayImgn2, ref ArrayReal, ref ArrayImgn, DataNum)) return false;

            if (!PowerSpectrum(ArrayReal1, ArrayImgn1, ref Tmp, DataNum)) return false;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // Bins where the first spectrum is exactly zero skip the division; their cross
                // value is already 0 because conj(X1) is 0, so they stay 0 rather than becoming
                // NaN.
                if (Tmp[Cnt] != 0)
                {
                    ArrayReal[Cnt] = ArrayReal[Cnt] / Tmp[Cnt];
                    ArrayImgn[Cnt] = ArrayImgn[Cnt] / Tmp[Cnt];
                }
            }

            return true;
        }

        // {===============================================}
        // {     FFT CALCULATION                           }
        // {===============================================}
        public static int Nfft(ref double[] ArrayReal, ref double[] ArrayImgn, int DataNum)
        {
            int FftNum, Exponent;

            FftNum = 0;

            // Fewer than two points return 0 without touching the arrays.
            if (DataNum < 2) return FftNum;

            // Uses the largest power of two not above DataNum. Only that many leading elements are
            // transformed, and the rest stay as they were; DataNum 1000 gives exponent 9 and a
            // return of 512.
            Exponent = (int)Math.Truncate(Math.Log(DataNum, 2));

            FastFourier(Dspfft.TXFormType.xfNormal, Exponent, ref ArrayReal, ref ArrayImgn);

            FftNum = 1 << Exponent;

            return FftNum;
        }

        public static int Ifft(ref double[] ArrayReal, ref double[] ArrayImgn, int DataNum)
        {
            int FftNum, Exponent;

            FftNum = 0;

            if (DataNum < 2) return FftNum;

            // Same power-of-two trimming as Nfft; the inverse path also divides the result by the
            // point count.
            Exponent = (int)Math.Truncate(Math.Log(DataNum, 2));

            FastFourier(Dspfft.TXFormType.xfInverse, Exponent, ref ArrayReal, ref ArrayImgn);

            FftNum = 1 << Exponent;

            return FftNum;
        }

        /*/
        {----------------------------------------------------------------------------------}
        {  Procedure FastFourier                                                           }
        {                                                                                  }
        {  Description : This unit represents a discrete fourier transform, by the FFT     }
        {                algorithm and its inverse                                           }
        {                                                                                  }
        {  Input arguments :                                                               }
        {            ArrayReal :  contains the Real Part                                   }
        {            ArrayImgn :  contains the Imaginary Part, if zero Complex otherwise   }
        {                         real                                                     }
        {            Degree :     Exponent of 2 of data length                             }
        {            XFormType  : (xfNormal) if discrete Fourier Transform                 }
        {                         (xfInverse) if inverse Discrete Fourier Transform        }
        {                                                                                  }
        {  Output arguments :                                                              }
        {            ArrayReal : contains the transformed data                             }
        {                                                                                  }
        {----------------------------------------------------------------------------------}                                               
        /*/
        public static void FastFourier(TXFormType xFormType, int Degree, ref double[] ArrayReal, ref double[] ArrayImgn)
        {
            int DataNum, LeftArgIdx, RghtArgIdx, GenNum, MtplNum, DimIdx, BJIdx;
            double CosVal, SinVal, TmpReal, TmpImgn, CoefReal, CoefImgn;

            // Degree of 0 or less leaves the arrays untouched; otherwise both arrays need at least
            // 2^Degree elements.
            if (Degree <= 0) return;

            DataNum = 1 << Degree;

            // Reorders the data into bit-reversed index order so the butterflies below can work in
            // place. The inner loop reads LeftArgIdx's bits from lowest to highest and shifts them
            // into RghtArgIdx, which reverses them; with Degree 3, index 1 (001) maps to 4 (100)
            // and index 3 (011) to 6 (110).
            for (LeftArgIdx = 0; LeftArgIdx < DataNum; LeftArgIdx++)
            {
                RghtArgIdx = 0;
                for (DimIdx = 1; DimIdx <= Degree; DimIdx++)
                {
                    RghtArgIdx <<= 1;
                    BJIdx = 1 << (DimIdx - 1);
                    if ((LeftArgIdx & BJIdx) == BJIdx)
                    {
                        RghtArgIdx = RghtArgIdx | 1;
                    }
                }

                // Swapping only when the left index is smaller handles each pair once, since a
                // second swap on the partner's visit would undo the first; indices whose bits read
                // the same both ways stay in place.
                if (LeftArgIdx < RghtArgIdx)
                {
                    TmpReal = ArrayReal[LeftArgIdx];
                    TmpImgn = ArrayImgn[LeftArgIdx];
                    ArrayReal[LeftArgIdx] = ArrayReal[RghtArgIdx];
                    ArrayImgn[LeftArgIdx] = ArrayImgn[RghtArgIdx];
                    ArrayReal[RghtArgIdx] = TmpReal;
                    ArrayImgn[RghtArgIdx] = TmpImgn;
                }
            }

            double TmpType = 0.0;

            // The forward transform uses the negative exponent and the inverse the positive one;
            // only the sine carries the sign because cosine is even.
            if (xFormType == TXFormType.xfInverse) TmpType = 1.0;
            else TmpType = -1.0;

            // Stage DimIdx merges blocks of BJIdx = 2^(DimIdx-1) points into blocks of GenNum =
            // 2·BJIdx, so Degree stages cover the whole array.
            for (DimIdx = 1; DimIdx <= Degree; DimIdx++)
            {
                BJIdx = 1 << (DimIdx - 1);
                GenNum = BJIdx << 1;
                CoefReal = 1.0;
                CoefImgn = 0.0;
                // CosVal+i·SinVal is the twiddle step e^(∓iπ/BJIdx). The twiddle
                // CoefReal+i·CoefImgn starts at 1 and is multiplied by this step after each
                // MtplNum, instead of calling Cos and Sin for every position.
                CosVal = Math.Cos(Math.PI / BJIdx);
                SinVal = Math.Sin(TmpType * Math.PI / BJIdx);

                for (MtplNum = 0; MtplNum < BJIdx; MtplNum++)
                {
                    // Applies the current twiddle to the MtplNum-th pair of every block, stepping
                    // one whole block at a time.
                    for (LeftArgIdx = MtplNum; LeftArgIdx < DataNum; LeftArgIdx += GenNum)
                    {
                        RghtArgIdx = LeftArgIdx + BJIdx;

                        // Tmp is the right element times the twiddle. The right slot is written
                        // from the left value before the left slot is updated, because both
                        // results need the left value as it was.
                        TmpReal = CoefReal * ArrayReal[RghtArgIdx] - CoefImgn * ArrayImgn[RghtArgIdx];
                        TmpImgn = CoefImgn * ArrayReal[RghtArgIdx] + CoefReal * ArrayImgn[RghtArgIdx];

                        ArrayReal[RghtArgIdx] = ArrayReal[LeftArgIdx] - TmpReal;
                        ArrayImgn[RghtArgIdx] = ArrayImgn[LeftArgIdx] - TmpImgn;
                        ArrayReal[LeftArgIdx] = ArrayReal[LeftArgIdx] + TmpReal;
                        ArrayImgn[LeftArgIdx] = ArrayImgn[LeftArgIdx] + TmpImgn;
                    }

                    TmpReal = CosVal * CoefReal - SinVal * CoefImgn;
                    TmpImgn = SinVal * CoefReal + CosVal * CoefImgn;
                    CoefReal = TmpReal;
                    CoefImgn = TmpImgn;
                }
            }

            // Only the inverse scales by 1/DataNum, so a forward call followed by an inverse call
            // with the same Degree returns the original values up to rounding.
            if (xFormType == TXFormType.xfInverse)
            {
                for (LeftArgIdx = 0; LeftArgIdx < DataNum; LeftArgIdx++)
                {
                    ArrayReal[LeftArgIdx] = ArrayReal[LeftArgIdx] / DataNum;
                    ArrayImgn[LeftArgIdx] = ArrayImgn[LeftArgIdx] / DataNum;
                }
            }
        }

        /// <summary>
        /// Multiplies the caller's Data in place by the chosen window over DataNum points and sets
        /// hkei to DataNum divided by the sum of the window weights. The window is built a second
        /// time on Dumy2, which starts as all ones, so its weights can be summed independently of
        /// Data's contents. Returns false when a window routine rejects DataNum or an exception is
        /// raised inside the try; hkei then stays at 1.0.
        /// </summary>
        public static bool GetWindowFunctionData(DspCommon.TWindowFunction wf, int DataNum, ref double[] Data, ref double hkei)
        {
            double[] Dumy = new double[DataNum];
            double[] Dumy2 = new double[DataNum];
            int i;
            double DatSum, DumySum;

            bool GetWindowFunctionData = false;

            hkei = 1.0;

            try
            {

                for (i = 0; i < DataNum; i++)
                {
                    // Dumy stays all ones, so its sum is simply DataNum; Dumy2 starts at ones and
                    // becomes the bare window.
                    Dumy[i] = 1.0;
                    Dumy2[i] = 1.0;
                }

                switch (wf)
                {
                    // wfForce changes neither Data nor Dumy2, so both sums are equal and hkei
                    // comes out 1.0.
                    case DspCommon.TWindowFunction.wfForce:
                        hkei = 1.0;
                        break;
                    case DspCommon.TWindowFunction.wfTaper:
                        if (TaperWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (TaperWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfTriangle:
                        if (TriangleWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (TriangleWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfHamming:
                        if (HammingWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (HammingWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfHanning:
                        if (HanningWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (HanningWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfBlackman:
                        if (BlackmanWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (BlackmanWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfBmHarris:
                        if (BmHarrisWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (BmHarrisWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;
                    case DspCommon.TWindowFunction.wfRosenfield:
                        if (RosenfieldWindow(DataNum, ref Data) == -1) return GetWindowFunctionData;
                        if (RosenfieldWindow(DataNum, ref Dumy2) == -1) return GetWindowFunctionData;
                        break;

                }

                DatSum = 0.0;
                DumySum = 0.0;

                for (i = 0; i < DataNum; i++)
                {
                    DatSum = DatSum + Dumy[i];
                    DumySum = DumySum + Dumy2[i];
                }
                // For a 4-point Hanning window the weights are 0, 0.75, 0.75 and 0, summing to
                // 1.5, so hkei = 4/1.5 ≈ 2.667.
                hkei = DatSum / DumySum;
                GetWindowFunctionData = true;
                return GetWindowFunctionData;
            }
            catch
            {
                // Any exception inside the try, such as Data being shorter than DataNum, ends here
                // as false.
                return GetWindowFunctionData;
            }
        }

        /// <summary>
        /// Leaves the buffer unchanged and returns 0 for any DataNum.
        /// </summary>
        public static int RectangularWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   No window function                                                          }
            // *****************************************************************************}

            return (0);
        }

        /// <summary>
        /// Zeroes every sample before SIdx and after EIdx, keeping SIdx through EIdx inclusive as
        /// they are. Returns -1 when DataNum is not positive, SIdx is negative or EIdx is not below
        /// DataNum; with DataNum 10, SIdx 2 and EIdx 5, indices 0–1 and 6–9 become 0.
        /// </summary>
        public static int ForceWindow(int DataNum, int SIdx, int EIdx, ref double[] DataBuff)
        {
            int Cnt;

            if (DataNum <= 0) return -1;

            if (SIdx < 0) return -1;

            if (DataNum <= EIdx) return -1;


            for (Cnt = 0; Cnt < SIdx; Cnt++)
            {
                DataBuff[Cnt] = 0;
            }

            for (Cnt = EIdx + 1; Cnt < DataNum; Cnt++)
            {
                DataBuff[Cnt] = 0;
            }
            return 0;
        }

        public static int TaperWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Taper Window                                                                }
            // *****************************************************************************}

            int Cnt, SIdx;
            double Tmp;

            if (DataNum <= 0) return -1;

            // SIdx is 10% of DataNum, truncated; below 10 points it is 0, neither loop runs and
            // the buffer is unchanged.
            SIdx = (int)Math.Truncate(SysTaperRegion * DataNum);
            int Nm = SIdx - 1;
            if (Nm <= 0) Nm = 1;
            // Dividing by SIdx-1 makes each ramp reach π/2 exactly on its last sample. With
            // DataNum 100, SIdx is 10 and Tmp is π/18, so index 9 gets sin(π/2) = 1 and index 99
            // gets cos(π/2) = 0. Nm is held at 1 or more so that SIdx of 0 or 1 does not divide by
            // zero.
            Tmp = Math.PI / (2 * Nm);

            for (Cnt = 0; Cnt < SIdx; Cnt++)
            {
                DataBuff[Cnt] = DataBuff[Cnt] * Math.Sin(Tmp * Cnt);
            }

            for (Cnt = DataNum - SIdx; Cnt < DataNum; Cnt++)
            {
                DataBuff[Cnt] = DataBuff[Cnt] * Math.Cos(Tmp * (Cnt - (DataNum - SIdx)));
            }

            return 0;
        }

        public static int TriangleWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Triangle Window                                                             }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // DataNum/2 is integer division, so the peak is at index DataNum/2. With DataNum
                // 8: index 0 gets 0, index 4 gets 2·4/8 = 1 and index 7 gets 2·1/8 = 0.25.
                Tmp = (DataNum / 2) - Math.Abs((DataNum / 2) - Cnt);
                DataBuff[Cnt] = DataBuff[Cnt] * 2 * Tmp / DataNum;
            }

            return 0;
        }

        public static int HammingWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Hamming Window                                                              }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            // Dividing by DataNum-1 gives the first and last samples the same weight, 0.54-0.46 =
            // 0.08; Nm is held at 1 for a single point so nothing divides by zero.
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                DataBuff[Cnt] = DataBuff[Cnt] * (0.54 - 0.46 * Math.Cos(Tmp * Cnt));
            }
            return 0;
        }

        public static int HanningWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Hanning Window                                                              }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            // Same symmetric spacing as Hamming; the ends get 0 and the centre of an odd-length
            // buffer gets 1.
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                DataBuff[Cnt] = DataBuff[Cnt] * (0.5 - 0.5 * Math.Cos(Tmp * Cnt));
            }
            return 0;
        }

        public static int BlackmanWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Blackman Window                                                             }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // The ends get 0.42-0.5+0.08 = 0.
                DataBuff[Cnt] = DataBuff[Cnt] * (0.42 - 0.5 * Math.Cos(Tmp * Cnt) + 0.08 * Math.Cos(2 * Tmp * Cnt));
            }
            return 0;
        }

        public static int BmHarrisWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Blackman-Harris Window                                                      }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // The end weight is 0.35875-0.48829+0.14128-0.01168 = 0.00006 and the centre of an
                // odd-length buffer gets 1.0.
                DataBuff[Cnt] = DataBuff[Cnt] * (0.35875 - 0.48829 * Math.Cos(Tmp * Cnt) + 0.14128 * Math.Cos(2 * Tmp * Cnt) - 0.01168 * Math.Cos(3 * Tmp * Cnt));
            }
            return 0;
        }

        public static int RosenfieldWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Rosenfield Weighted Window                                                  }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // The ends get (0.762-1+0.238)/2 = 0 and the centre of an odd-length buffer gets
                // (0.762+1+0.238)/2 = 1.
                DataBuff[Cnt] = DataBuff[Cnt] * (0.762 - Math.Cos(Tmp * Cnt) + 0.238 * Math.Cos(2 * Tmp * Cnt)) / 2;
            }
            return 0;
        }

        public static int FlatTopWindow(int DataNum, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Flat Top Window                                                             }
            // *****************************************************************************}

            int Cnt;
            double Tmp;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;
            Tmp = 2 * Math.PI / Nm;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // Not divided by its peak: the ends get 1-1.93+1.29-0.388+0.032 = 0.004 and the
                // centre of an odd-length buffer gets 4.64.
                DataBuff[Cnt] = DataBuff[Cnt] * (1 - 1.93 * Math.Cos(Tmp * Cnt) + 1.29 * Math.Cos(2 * Tmp * Cnt) - 0.388 * Math.Cos(3 * Tmp * Cnt) + 0.032 * Math.Cos(4 * Tmp * Cnt));
            }
            return 0;
        }

        public static int KaiserWindow(int DataNum, int KsrAlpha, ref double[] DataBuff)
        {
            // *****************************************************************************}
            // {   Kaiser Window                                                               }
            // *****************************************************************************}

            int Cnt;

            if (DataNum <= 0) return -1;
            int Nm = DataNum - 1;
            if (Nm <= 0) Nm = 1;

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                // Passing DataNum-1 as the dimension places index 0 and the last index at the two
                // ends of the Kaiser curve.
                DataBuff[Cnt] = DataBuff[Cnt] * Kaiser(KsrAlpha, Cnt, Nm);
            }
            return 0;
        }

        public static int ExponentialWindow(int DataNum, double Attn, ref double[] DataBuff)
        {
            // *****************************************************************************
            // {   Right Reflective Exponential Window                                         }
            // *****************************************************************************}

            int Cnt;

            if (DataNum <= 0) return -1;

            double Ownd = 1.0;
            // Tau is the DataNum-th root of Attn, so sample Cnt is scaled by Attn^(Cnt/DataNum)
            // and the last sample by Attn^((DataNum-1)/DataNum). With Attn 0.01 and DataNum 4 the
            // weights are 1, 0.316, 0.1 and 0.0316; the running product replaces a Pow call per
            // sample.
            double Tau = Math.Pow(Attn, (1.0 / DataNum));

            for (Cnt = 0; Cnt < DataNum; Cnt++)
            {
                DataBuff[Cnt] = DataBuff[Cnt] * Ownd;
                Ownd *= Tau;
            }
            return 0;
        }

        /// <summary>
        /// Returns I0(β·√(1-t²))/I0(β), where t runs from -1 at KsIdx 0 to 1 at KsIdx = KsDim. The
        /// centre therefore gets 1 and the ends 1/I0(β); a KsDim of 0 or less returns 1.
        /// </summary>
        public static double Kaiser(int KsAlpha, int KsIdx, int KsDim)
        {
            double KsRtn;
            double KsBak;

            KsRtn = 1.0;

            if (KsDim > 0)
            {
                KsBak = 0.0;
                // β follows the Kaiser rule with KsAlpha as the attenuation: 0 up to 21, the power
                // formula above 21 through 50, and linear above 50. For KsAlpha 60, β =
                // 0.1102·51.3 ≈ 5.653; a β of 0 gives I0(0)/I0(0) = 1 everywhere.
                if ((21 < KsAlpha) && (KsAlpha <= 50))
                {
                    KsBak = KsAlpha - 21;
                    KsBak = 0.5842 * Math.Pow(KsBak, 0.4) + 0.07886 * KsBak;
                }

                if (50 < KsAlpha)
                    KsBak = 0.1102 * (KsAlpha - 8.7);

                KsRtn = MdfBessel(KsBak * Math.Sqrt(1.0 - Math.Pow((2.0 * KsIdx / KsDim - 1), 2.0))) / MdfBessel(KsBak);
            }

            return KsRtn;
        }

        /// <summary>
        /// Returns X! as a double by recursion; MdfBessel passes 1 through 25, and 25! ≈ 1.55e25 is
        /// well within double range.
        /// </summary>
        public static double Factorial(int X)
        {
            if (X == 0) return 1.0;
            return X * Factorial(X - 1);
        }

        /// <summary>
        /// Evaluates the zeroth-order modified Bessel function I0 as the sum of (X²/4)^k/(k!)² for
        /// k from 0 to 25, with the starting 1 as the k = 0 term. X = 0 returns 1 directly; for X =
        /// 2, X²/4 is 1 and the sum is 1+1+0.25+0.0278+… ≈ 2.2796.
        /// </summary>
        public static double MdfBessel(double X)
        {
            int Cnt;

            double dMdfBessel = 1.0;

            if (X == 0.0) return dMdfBessel;

            X = 0.25 * Math.Pow(X, 2.0);

            for (Cnt = 1; Cnt <= 25; Cnt++)
                dMdfBessel = dMdfBessel + Math.Pow(X, Cnt) / Math.Pow(Factorial(Cnt), 2.0);

            return dMdfBessel;
        }                           
    }
}
