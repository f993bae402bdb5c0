/*
 * Holds the FFT analysis settings and working buffers as static state, and runs a spectrum
 * analysis on one input channel. Initial fills the window-name and frame-size lists, sets default
 * settings and derives the sampling values through SetupSamplingConfig. AnalyzeFft then reads one
 * frame from the input channel, windows it, transforms it and appends amplitude and phase lines to
 * two output channels. Initial has to run first: until it does, FrameSize and LineNum stay zero
 * and AnalyzeFft reads and writes nothing.
 */
using System;
using System.Numerics;
using System.Threading.Tasks;

namespace Labdaq7
{
    class FftAnalyze
    {
        /// <summary>
        /// Array lengths for the two lists. The window count has to match the switch in AnalyzeFft,
        /// whose cases run from 0 to 8.
        /// </summary>
        public const int WINDOWFUNC_MAX = 9;
        public const int FRAMESIZE_MAX = 7;

        /// <summary>
        /// The position in this list is the value stored in FftAnalyzeConfig.WindowFunc, so the
        /// order here must stay in step with the switch cases in AnalyzeFft.
        /// </summary>
        public static string[] WindowFuncList = new string[WINDOWFUNC_MAX];
        public static int[] FrameSizeList = new int[FRAMESIZE_MAX];

        public enum enumAnalyzeMode
        {
            Fft,
            Fft2,
            Transfer,
            Transfer2,
        }
        public enum enumAmpOutMode
        {
            None,
            Rms,
            Peak,
        }
        public enum enumPhaseOutMode
        {
            None,
            Wrap,
            Unwrap,
        }

        public struct structFftAnalyzeConfig
        {
            public enumAnalyzeMode AnalyzeMode;
            public enumAmpOutMode AmpOutMode;
            public enumPhaseOutMode PhaseOutMode;
            public int WindowFunc;
            public int InputDsHandle;
            public int InputCgHandle;
            public int InputChannel;
            public string OutputDsTitle;
            public int OutputOverWrite;
            public int OutputCgHandle;
            public int OutputChannel1;
            public int OutputChannel2;
            public double MaxFreq;
            /// <summary>
            /// Sets the length of every buffer in AnalyzeFft. The choices in FrameSizeList run from
            /// 128 to 8192, doubling each step.
            /// </summary>
            public int FrameSize;
            public double SamplingFreq;
            public double SamplingTime;
            public double FrameTime;
            public double FreqResolution;
            /// <summary>
            /// Count of spectral lines written to each output channel. It equals FrameSize/2.56
            /// with the fraction cut off, so it is always below FrameSize and within the bounds of
            /// vRet.
            /// </summary>
            public int LineNum;
        }
        /// <summary>
        /// A single configuration is shared by every method. Because it is a static field of a
        /// struct type, assignments such as FftAnalyzeConfig.MaxFreq = x change the stored value
        /// directly.
        /// </summary>
        public static structFftAnalyzeConfig FftAnalyzeConfig;

        public static double[] FftBuff1Real, FftBuff1Imagn;// 入力１
        public static double[] FftBuff2Real, FftBuff2Imagn;// 入力２
        public static double[] FftBuff1Real2, FftBuff1Imagn2;// 入力１－２
        public static double[] FftBuff2Real2, FftBuff2Imagn2;// 入力２－２

        
        public static void Initial()
        {
            #region 窓関数名の文字列リスト
            WindowFuncList[0] = "テーパー窓";
            WindowFuncList[1] = "三角窓";
            WindowFuncList[2] = "ハミング窓";
            WindowFuncList[3] = "ハニング窓";
            WindowFuncList[4] = "ブラックマン窓";
            WindowFuncList[5] = "ブラックマン - ハリス窓";
            WindowFuncList[6] = "ローゼンフィールド窓";
            WindowFuncList[7] = "フラットトップ窓";
            WindowFuncList[8] = "レクタンギュラ窓";
            #endregion
            #region FFT処理数のリスト
            FrameSizeList[0] = 128;
            FrameSizeList[1] = 256;
            FrameSizeList[2] = 512;
            FrameSizeList[3] = 1024;
            FrameSizeList[4] = 2048;
            FrameSizeList[5] = 4096;
            FrameSizeList[6] = 8192;
            #endregion
            FftAnalyzeConfig.AnalyzeMode = enumAnalyzeMode.Fft;
            FftAnalyzeConfig.AmpOutMode = enumAmpOutMode.Rms;
            FftAnalyzeConfig.PhaseOutMode = enumPhaseOutMode.None;
            FftAnalyzeConfig.WindowFunc = 0;
            FftAnalyzeConfig.InputDsHandle  = 0;
            FftAnalyzeConfig.InputChannel   = 0;
            FftAnalyzeConfig.OutputDsTitle  = "Fft";
            FftAnalyzeConfig.OutputOverWrite= 0;
            FftAnalyzeConfig.MaxFreq        = 1000.0;
            FftAnalyzeConfig.FrameSize      = 512;
            // With the defaults of 1000 Hz and 512 points, this gives SamplingFreq 2560 Hz,
            // FrameTime 0.2 s, FreqResolution 5 Hz and LineNum of about 200.
            SetupSamplingConfig(FftAnalyzeConfig.MaxFreq, FftAnalyzeConfig.FrameSize,
                out FftAnalyzeConfig.SamplingFreq, out FftAnalyzeConfig.SamplingTime,
                out FftAnalyzeConfig.FrameTime, out FftAnalyzeConfig.FreqResolution, out FftAnalyzeConfig.LineNum);
        }

        // 最大周波数からサンプリング周波数とフレーム時間を求める
        public static void SetupSamplingConfig(double maxfreq, int framesize,
            out double sfreq, out double stime, out double ftime, out double fresolution, out int linenum)
        {
            // The factor 2.56 places the sampling rate above twice the maximum frequency. linenum
            // uses the same factor, so the lines that are kept stop near maxfreq.
            sfreq       = 2.56 * maxfreq;
            stime       = 1.0 / sfreq;
            ftime       = framesize * stime;
            fresolution = 1.0 / ftime;
            linenum     = (int)(framesize / 2.56);
        }

        // 最大周波数を求める
        public static double GetMaxFreqFromSampleFreq(double sfreq)
        {
            // Reverses the sfreq = 2.56 * maxfreq step in SetupSamplingConfig.
            return sfreq / 2.56;
        }

        // 単純FFT演算
        public static void AnalyzeFft()
        {
            double xx, yy;
            int i;
            // Holds the amplitude spectrum first. The phase spectrum is then written over it.
            double[] vRet = new double[FftAnalyzeConfig.FrameSize];
            // The buffers are created again on each call, so after return they hold the transform
            // of the latest frame.
            FftBuff1Real = new double[FftAnalyzeConfig.FrameSize];
            FftBuff1Imagn = new double[FftAnalyzeConfig.FrameSize];
            for (i = 0; i < FftAnalyzeConfig.FrameSize; i++)
            {
                xx = 0.0;
                yy = 0.0;
                // Reads sample i. Only yy is kept; the input is real, so the imaginary part is set
                // to zero.
                MsrChannel.GetChannelData(FftAnalyzeConfig.InputCgHandle,
                    FftAnalyzeConfig.InputChannel,
                    i, ref xx, ref yy);
                FftBuff1Real[i] = yy;
                FftBuff1Imagn[i] = 0.0;
            }
            // A WindowFunc value outside 0–8 falls to the default case, which leaves the frame
            // unwindowed.
            switch (FftAnalyzeConfig.WindowFunc)
            {
                case 0: Dspfft.TaperWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 1: Dspfft.TriangleWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 2: Dspfft.HammingWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 3: Dspfft.HanningWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 4: Dspfft.BlackmanWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 5: Dspfft.BmHarrisWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 6: Dspfft.RosenfieldWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 7: Dspfft.FlatTopWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                case 8: Dspfft.RectangularWindow(FftAnalyzeConfig.FrameSize, ref FftBuff1Real); break;
                default: break;
            }
            // Transforms the data in place, so the real and imaginary buffers now hold the
            // spectrum.
            Dspfft.Nfft(ref FftBuff1Real, ref FftBuff1Imagn, FftAnalyzeConfig.FrameSize);
            // Any mode other than Rms, including None, takes the peak branch.
            if (FftAnalyzeConfig.AmpOutMode == enumAmpOutMode.Rms)
            {
                Dspfft.AmpRmsSpectrum(FftBuff1Real, FftBuff1Imagn, ref vRet, FftAnalyzeConfig.FrameSize);
            }
            else
            {
                Dspfft.AmpPeakSpectrum(FftBuff1Real, FftBuff1Imagn, ref vRet, FftAnalyzeConfig.FrameSize);
            }
            // Only the first LineNum bins are appended. This stays below FrameSize/2, so the
            // mirrored upper half of the spectrum is left out.
            for (i = 0; i < FftAnalyzeConfig.LineNum; i++)
            {
                MsrChannel.AppendChannelData(FftAnalyzeConfig.OutputCgHandle,
                    FftAnalyzeConfig.OutputChannel1, vRet[i], 0, 0);
            }
            // Phase is computed and appended in every mode. Only Unwrap changes it before output,
            // so Wrap and None give the same result.
            Dspfft.PhaseSpectrum(FftBuff1Real, FftBuff1Imagn, ref vRet, FftAnalyzeConfig.FrameSize);
            if (FftAnalyzeConfig.PhaseOutMode == enumPhaseOutMode.Unwrap)
            {
                Dspfft.UnwrapPhaseSpectrum(ref vRet, FftAnalyzeConfig.FrameSize);
            }
            for (i = 0; i < FftAnalyzeConfig.LineNum; i++)
            {
                // Multiplying by 180/π turns the radian phase into degrees.
                MsrChannel.AppendChannelData(FftAnalyzeConfig.OutputCgHandle,
                    FftAnalyzeConfig.OutputChannel2, vRet[i] * (180.0 / Math.PI), 0, 0);
            }
        }
    }

}
