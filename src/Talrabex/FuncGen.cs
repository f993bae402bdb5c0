/*
 * Generates one of thirteen test waveforms into a buffer and appends it, sample by sample, to
 * measurement channels. CreateSignal reads the shared FuncGenConfig and sizes the buffer as
 * duration times sampling rate. It then picks a generator by SignalType; most generators first
 * check their frequencies with IsValidGenPara and write values roughly within -1..+1. The buffer
 * is then rescaled to the MinAmplitude..MaxAmplitude span and handed to
 * MsrChannel.AppendChannelData. Initial, run by the constructor, fills the configuration and the
 * display names that CreateSignal and the GUI depend on.
 */
using System;
using Labdaq7;

namespace Talrabex
{
    // =================================================================================
    //　クラス名（日本語名称）: FuncGen
    // =================================================================================
    //
    //　説　　明：波形（データ）の生成
    //
    //********************************************************************
    internal class FuncGen
    {
        //***********************************************************************
        //
        // プロパティ
        //
        //***********************************************************************
        //
        // 外部設定
        //

        //
        // 生成する信号のタイプ数
        //
        public const int SIGNAL_TYPE_MAX = 13;

        //
        // 生成する信号の条件（内部設定：操作者による変更はできません）
        //
        public const double SysGenSamplingRatio = 0.5;

        //
        // 最大振幅
        //
        public const double SysGenAmplitude = 1;

        //
        // 指数減衰の減衰率
        //
        public const double SysExponential = 0.01;

        //
        // シード値（波形データの再現性を高くする）
        //
        public const Int32 SysPseudoRandomSeed = 12345678;

        //
        // 波形生成機能の設定
        //
        public struct stFuncGenConfig
        {
            ///<summary>生成する信号出力先のデータセットタイトル</summary>
            public string OutputDsTitle;

            ///<summary>生成する信号出力先の/0：追加、9：上書き</summary>
            public int OutputOverWrite;

            ///<summary>生成する信号名</summary>
            public string SignalName;

            ///<summary>生成する信号単位（基本波形の振幅に影響）</summary>
            public string SignalUnit;

            ///<summary>生成する信号時間</summary>
            public double SignalDuration;

            ///<summary>サンプリング周波数</summary>
            public double SamplingFreq;

            ///<summary>信号のタイプ</summary>
            public int SignalType;

            ///<summary> 基本波形の周波数</summary>
            public double SignalBaseFreq;

            ///<summary>変調波形の周波数</summary>
            public double SignalModulateFreq;

            ///<summary>生成する信号の最大振幅</summary>
            public double MaxAmplitude;

            ///<summary>生成する信号の最小振幅</summary>
            public double MinAmplitude;
        };
        //フィールドアクセス
        public stFuncGenConfig FuncGenConfig;



        // 信号生成に係る出力チャネルディスクリプタ（StartRecordが呼ばれた時などに、配列から引き写される）
        public int OutCg;
        /// <summary>
        /// Read only when CreateSignal is called with DaOutOn true. OutChannelNum consecutive
        /// channels starting at OutChannel in group OutCg receive the same samples. After
        /// construction all three are 0, so nothing is appended until a caller sets them.
        /// </summary>
        public int OutChannel;
        public int OutChannelNum;

        //生成する信号の名称（GUI表示用の文字列）
        public string[] SignalTypeName = new string[SIGNAL_TYPE_MAX];

        //
        // 擬似乱数関連の属性（波形データの再現性を高くする）
        // Box-Muller法
        //
        public class RandomBoxMuller
        {
            /// <summary>
            /// Single source of uniform values for next; its seed fixes the whole sequence.
            /// </summary>
            private Random random;

            /// <summary>
            /// 乱数のシード値を持たないコンストラクタ
            /// 通常のコンストラクタの呼出しと変わりない
            /// </summary>
            public RandomBoxMuller()
            {
                // Seeded from the millisecond tick count, so two instances built within the same
                // tick produce identical sequences.
                random = new Random(Environment.TickCount);
            }

            /// <summary>
            /// 乱数のシード値を有するコンストラクタ
            /// </summary>
            /// <param name="seed">シード値</param>
            public RandomBoxMuller(Int32 seed)
            {
                // A fixed seed makes every run return the same sequence, for example with
                // SysPseudoRandomSeed.
                random = new Random(seed);
            }

            /// <summary>
            /// 正規分布乱数を生成
            /// </summary>
            /// <param name="mu">平均（デフォルト値 = 0）</param>
            /// <param name="sigma">標準偏差（デフォルト値 = 1）</param>
            /// <param name="getCos">引数のgetCos = false はsinを使って乱数を生成。</param>
            /// <returns>生成した正規分布乱数</returns>
            public double next(double mu = 0.0, double sigma = 1.0, bool getCos = true)
            {
                // Box-Muller transform: sqrt(-2·ln u1) times cos or sin of 2π·u2, then scaled by
                // sigma and shifted by mu. Both branches draw two uniforms per call and discard
                // the second normal value.
                if (getCos == true)
                {
                    double x0;
                    double x1 = 0.0;
                    // NextDouble can return exactly 0, and Log(0) is negative infinity, so zero
                    // draws are retried until u1 lies in (0,1).
                    do
                    {
                        x0 = random.NextDouble();
                        x1 = x0;
                    } while (x0 == 0.0);
                    double x2 = random.NextDouble();
                    // Example: u1 = 0.5 and u2 = 0 give sqrt(1.386) ≈ 1.177 times cos 0 = 1, so
                    // the result is mu + 1.177·sigma.
                    return (Math.Sqrt(-2.0 * Math.Log(x1)) * Math.Cos(2 * Math.PI * x2)) * sigma + mu;
                }
                else
                {
                    double x0;
                    double x1 = 0.0;
                    // Same zero rejection as above; this branch differs only by using Sin instead
                    // of Cos.
                    do
                    {
                        x1 = random.NextDouble();
                        x0 = x1;
                    } while (x1 == 0.0);
                    double x2 = random.NextDouble();
                    return (Math.Sqrt(-2.0 * Math.Log(x0)) * Math.Sin(2 * Math.PI * x2)) * sigma + mu;
                }
            }
        };



        //***********************************************************************
        //
        // メソッド
        //
        //***********************************************************************
        //
        // クラス初期化
        //
        public FuncGen()
        {
            // Zeroing the descriptors means DaOutOn output appends to no channel until they are
            // assigned.
            OutCg = 0;
            OutChannel = 0;
            OutChannelNum = 0;
            // Initial also overwrites any earlier configuration, so calling it later resets the
            // generator to these defaults.
            Initial();
        }

        //
        // 初期化
        //
        public void Initial()
        {
            // 信号出力の初期設定
            FuncGenConfig.OutputDsTitle = "Signal Gen";
            // 0 selects the first channel-selection branch in CreateSignal; any other value
            // selects the branch that also checks an upper bound.
            FuncGenConfig.OutputOverWrite = 0;
            FuncGenConfig.SignalName = "SignalX";
            FuncGenConfig.SignalUnit = "Volt";
            // 10 s at 1000 Hz gives a 10000-sample buffer in CreateSignal.
            FuncGenConfig.SignalDuration = 10.0;
            FuncGenConfig.SamplingFreq = 1000.0;
            FuncGenConfig.SignalType = 0;
            FuncGenConfig.SignalBaseFreq = 10.0;
            // 2 Hz against a 10 Hz base satisfies the GenerateAMWave rule that the modulation is
            // at most a quarter of the base (2 ≤ 2.5).
            FuncGenConfig.SignalModulateFreq = 2;
            // With ±10 the scaling step in CreateSignal multiplies by 10 and adds no offset.
            FuncGenConfig.MaxAmplitude = 10;
            FuncGenConfig.MinAmplitude = -10;

            //　生成する信号の名称（GUI表示用の文字列）
            SignalTypeName[0] = "正弦波";
            // Each index matches the case with the same number in CreateSignal's switch, and the
            // array length equals SIGNAL_TYPE_MAX.
            SignalTypeName[1] = "高調波歪正弦波";
            SignalTypeName[2] = "矩形波";
            SignalTypeName[3] = "三角波";
            SignalTypeName[4] = "鋸波";
            SignalTypeName[5] = "振幅変調波(正弦振幅)";
            SignalTypeName[6] = "振幅変調波(単調減少)";
            SignalTypeName[7] = "振幅変調波(振幅減衰)";
            SignalTypeName[8] = "インパルス信号";
            SignalTypeName[9] = "ステップ信号";
            SignalTypeName[10] = "ガウス(正規)分布雑音";
            SignalTypeName[11] = "一様分布雑音";
            SignalTypeName[12] = "掃引波";
        }

        //
        // 波形タイプ数の取得
        //
        public int GetSignalTypeMax()
        {
            return SIGNAL_TYPE_MAX;
        }

        //
        // 生成信号の作成
        //
        public bool CreateSignal(bool DaOutOn)
        {
            int count, OutIndex, ch;
            bool Generated;

            // Configuration values are copied into locals, so the generators never read
            // FuncGenConfig directly.
            double FGenerate = FuncGenConfig.SignalBaseFreq;
            double FModulate = FuncGenConfig.SignalModulateFreq;
            double FSampling = FuncGenConfig.SamplingFreq;
            // The cast truncates: 0.0015 s at 1000 Hz is 1.5, which gives 1 sample. A zero or very
            // short duration gives 0 samples.
            int DataCnt = (int)(FuncGenConfig.SignalDuration * FSampling);
            double[] DataArray = new double[DataCnt];

            // 生成する信号の指定
            switch (FuncGenConfig.SignalType)
            {
                // Types 0–12 map one to one to SignalTypeName. Any other value falls to the
                // default branch and produces a sine wave.
                case 0:
                    Generated = GenerateSineWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 1:
                    Generated = GenerateSine2Wave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 2:
                    Generated = GenerateSquareWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 3:
                    Generated = GenerateTriangleWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 4:
                    Generated = GenerateSawtoothWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 5:
                    // The modulation frequency is passed first, before the base frequency, as
                    // GenerateAMWave expects.
                    Generated = GenerateAMWave(FModulate, FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 6:
                    Generated = GenerateAM2Wave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 7:
                    Generated = GenerateAM3Wave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                case 8:
                    // Impulse, step and the two noise types take no frequency, so IsValidGenPara
                    // is not applied to them.
                    Generated = GenerateImpulseWave(ref DataArray, DataCnt);
                    break;
                case 9:
                    Generated = GenerateStepWave(ref DataArray, DataCnt);
                    break;
                case 10:
                    Generated = GenerateGaussianNoise(ref DataArray, DataCnt);
                    break;
                case 11:
                    Generated = GenerateUniformNoise(ref DataArray, DataCnt);
                    break;
                case 12:
                    Generated = GenerateChirpWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
                default:
                    Generated = GenerateSineWave(FGenerate, FSampling, ref DataArray, DataCnt);
                    break;
            }
            // A failed generator aborts only when samples were requested. With DataCnt 0 every
            // generator returns false, yet processing continues, the loops append nothing and the
            // method can still return true.
            if (!Generated && DataCnt > 0)
            {
                return false;
            }
            //
            // 一部のチャネルにDAC出力する場合を追加
            //
            int WvOutCg, WVOutChannel, WvOutChannelNum;
            if (DaOutOn)
            {
                // Caller-provided descriptors allow several channels to receive the same data.
                WvOutCg = OutCg;
                WVOutChannel = OutChannel;
                WvOutChannelNum = OutChannelNum;
            }
            else
            {
                // Otherwise exactly one channel is written, chosen from the channel group of the
                // current function-generator dataset.
                WvOutChannelNum = 1;
                WvOutCg = clsDataset.Datasets[clsDataset.CurFuncGenDsHandle].ChannelGroupHandle;
                if (FuncGenConfig.OutputOverWrite == 0)
                {
                    // ChannelNum - 1 selects the highest-numbered existing channel in that group.
                    // A group with no channels gives -1 and the method fails.
                    WVOutChannel = MsrChannel.GDataChannel[WvOutCg].ChannelNum - 1;
                    if (WVOutChannel < 0)
                    {
                        return false;
                    }
                }
                else
                {
                    // Same channel index as the append branch, but this branch also rejects an
                    // index at or beyond MsrChannel.DATA_CHANNEL_MAX.
                    WVOutChannel = MsrChannel.GDataChannel[WvOutCg].ChannelNum - 1;
                    // Channel indices below 0 or at 96 and above are rejected in this branch.
                    if (WVOutChannel < 0 || WVOutChannel >= MsrChannel.DATA_CHANNEL_MAX)
                    {
                        return false;
                    }
                }
            }

            //
            // 生成データのスケーリング
            //
            double AmpRange = FuncGenConfig.MaxAmplitude - FuncGenConfig.MinAmplitude;
            // value·(max-min)/2 + (max+min)/2 maps -1 to MinAmplitude and +1 to MaxAmplitude.
            // Example: max 5 and min 1 give ×2 + 3, so -1 becomes 1, 0 becomes 3 and 1 becomes 5.
            double AmpOffset = FuncGenConfig.MaxAmplitude + FuncGenConfig.MinAmplitude;
            // Samples are appended in time order. For each sample every target channel receives it
            // before the next sample is processed.
            for (OutIndex = 0; OutIndex < DataCnt; OutIndex++)
            {
                // 最小値=0.0～最大値=1 を、
                // 　振幅（Amplitude）に合わせたスケーリング
                // 　オフセット調整
                //  Generat(0 to 1)->Amplitude(max-min)->Offset((max+min)/2.0)
                DataArray[OutIndex] = DataArray[OutIndex] * (AmpRange / 2.0) + (AmpOffset) / 2.0;
                // 
                // 対象チャネルに対してデータ記録
                //
                for (ch = 0; ch < WvOutChannelNum; ch++)
                {
                    // Channels are addressed as OutChannel + ch, so the block of OutChannelNum
                    // channels must be contiguous.
                    MsrChannel.AppendChannelData(WvOutCg, (WVOutChannel + ch), DataArray[OutIndex], 0, 0);
                }
            }
            return true;
        }


        //***********************************************************************
        //
        // メソッド（波形生成）
        //          ref double[] DataArray : 配列先頭のアドレス
        //
        //***********************************************************************


        //
        // 入力パラメータの設定条件判定
        //
        public bool IsValidGenPara(double FGenerate, double FSampling)
        {
            double SRatio;
            bool Validvalue = true;

            // SRatio stays 0 when an input is already invalid, so the division below is never done
            // with a zero or negative sampling rate.
            SRatio = 0.0;
            // A frequency of 0 passes, and the generators then output a constant 0.
            if (FGenerate < 0)
            {
                Validvalue = false;
            }
            if (FSampling <= 0)
            {
                Validvalue = false;
            }
            if (Validvalue)
            {
                SRatio = FGenerate / FSampling;
            }
            // Nyquist limit: at 1000 Hz sampling, 500 Hz passes and 500.1 Hz fails.
            if (SRatio > SysGenSamplingRatio)
            {
                Validvalue = false;
            }
            return Validvalue;
        }

        //
        // 正弦波生成
        //
        public bool GenerateSineWave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double TimePoint;

            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;
            }
            // Requesting no samples counts as failure even after the parameters pass validation.
            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    // Phase starts at 0, so sample i is sin(2π·f·i/fs). At 10 Hz and 1000 Hz,
                    // sample 25 is the positive peak 1.0.
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    DataArray[SampleIndex] = SysGenAmplitude * Math.Sin(FGenerate * TimePoint);
                }
                return true;
            }
            return false;
        }

        //
        // 高調波歪正弦波生成
        //
        public bool GenerateSine2Wave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double TimePoint, FGen;

            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;
            }
            if (ArgCnt > 0)
            {
                FGen = FGenerate;
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    // sin x + sin 2x peaks near 1.76, at x ≈ 0.94 rad. Multiplying by 0.57 brings
                    // that peak to about 1.0.
                    DataArray[SampleIndex] = 0.57 * (Math.Sin(FGen * TimePoint) + Math.Sin(2 * FGen * TimePoint));
                }
                return true;
            }
            return false;
        }

        //
        // 矩形波、パルス波生成
        //
        public bool GenerateSquareWave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int i;
            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;
            }
            if (ArgCnt > 0)
            {
                for (i = 0; i < ArgCnt; i++)
                {
                    int j;
                    int k;
                    // j counts elapsed half-periods: at 10 Hz and 1000 Hz, samples 0–49 give j = 0
                    // and samples 50–99 give j = 1.
                    j = (int)Math.Floor((double)i * 2 * FGenerate / FSampling);
                    // 1 - 2·(j & 1) is +1 for even half-periods and -1 for odd ones, so the wave
                    // starts high.
                    k = 1 - ((j & 1) << 1);
                    DataArray[i] = 1.0 * k;
                }
                return true;
            }
            return false;
        }

        //
        // 三角波生成
        //
        public bool GenerateTriangleWave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int i;
            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;
            }
            if (ArgCnt > 0)
            {
                long j;
                long k;
                // Frequencies are scaled by 1000 and rounded to integers, so the phase arithmetic
                // is exact to 0.001 Hz and cannot drift.
                long stepA = (long)Math.Round(1000.0 * FGenerate);
                long stepB = (long)Math.Round(1000.0 * FSampling);
                double scale = (double)stepB;
                // rsd, half of stepB, shifts the phase by a quarter period, so the output starts
                // at 0 and rises.
                long rsd = stepB / 2;
                for (i = 0; i < ArgCnt; i++)
                {
                    // Bit 1 of the quotient flips the sign every half period. At 10/1000 Hz,
                    // sample 0 gives k = 1 and 0.0, sample 25 gives k = -1 and 1.0, sample 50
                    // gives 0.0 and sample 75 gives -1.0.
                    k = 1 - (((i * 2 * stepA + rsd) / rsd) & 2);
                    j = (i * 2 * stepA + rsd) % stepB;                                    // 2*stepA*i mod stepB
                    DataArray[i] = k * (((double)(2 * j) / scale) - 1.0);                  // -1.0 to +1.0
                }
                return true;
            }
            return false;
        }

        //
        // 鋸歯状（ノコギリ波）波形：右下がり三角波の生成
        //
        public bool GenerateSawtoothWave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int i;
            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;
            }
            if (ArgCnt > 0)
            {
                long j;
                // Same 1000× integer scaling as the triangle wave, but the phase advances by stepA
                // instead of 2·stepA per sample.
                long stepA = (long)Math.Round(1000.0 * FGenerate);
                long stepB = (long)Math.Round(1000.0 * FSampling);
                double scale = (double)stepB;
                long rsd = stepB / 2;
                for (i = 0; i < ArgCnt; i++)
                {
                    // The rsd offset starts the output at 0. At 10/1000 Hz the output rises to
                    // 0.98 at sample 49, drops to -1.0 at sample 50, then rises again.
                    j = (i * stepA + rsd) % stepB;
                    DataArray[i] = (((double)(2 * j) / scale) - 1.0);                  // -1.0 to +1.0
                }
                return true;
            }
            return false;
        }

        //
        // 振幅変調（AM：Amplitude Modulation）1種類目: 基本波＋変調信号(正弦波?)
        //
        public bool GenerateAMWave(double FModulate, double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double TimePoint, FGen, FAmp, DCBias;
            if (!IsValidGenPara(FGenerate, FSampling))
            {
                // Both frequencies must pass the Nyquist check before the ratio rule below is
                // applied.
                return false;        // checking Sampling Rate Margin
            }
            if (!IsValidGenPara(FModulate, FSampling))
            {
                return false;        // checking Sampling Rate Margin
            }
            // The modulation frequency may be at most a quarter of the base frequency, or the
            // method fails: 3 Hz against 10 Hz is rejected, 2 Hz is accepted.
            if (FModulate > 0.25 * FGenerate)
            {
                return false;        // to make Modulate wave more than 4 dots/cycle
            }
            if (ArgCnt > 0)
            {
                FGen = FModulate;
                FAmp = FGenerate;
                DCBias = 0.5;
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    DataArray[SampleIndex] = SysGenAmplitude * Math.Sin(FAmp * TimePoint);
                    // 0.5 + 0.5·sin(θ - π/2) equals 0.5 - 0.5·cos θ, an envelope between 0 and 1
                    // that starts at 0. The carrier is therefore silent at sample 0 and full at
                    // half a modulation period.
                    DataArray[SampleIndex] *= (DCBias + (1.0 - DCBias) * Math.Sin(FGen * TimePoint - Math.PI / 2));
                }
                return true;
            }
            return false;
        }

        //
        // 振幅変調（AM：Amplitude Modulation）2種類目: 基本波＋変調信号(正弦振幅)
        //
        public bool GenerateAM2Wave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double TimePoint;

            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;        // checking Sampling Rate Margin
            }
            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    DataArray[SampleIndex] = SysGenAmplitude * Math.Sin(FGenerate * TimePoint);
                    // A linear envelope: with 10000 samples the first weight is 9999/10000 and the
                    // last is exactly 0.
                    DataArray[SampleIndex] = DataArray[SampleIndex] * (ArgCnt - 1 - SampleIndex) / ArgCnt;
                }
                return true;
            }
            return false;
        }

        //
        // 振幅変調（AM：Amplitude Modulation）3種類目: 基本波＋変調信号(振幅減衰)
        //
        public bool GenerateAM3Wave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double TimePoint;

            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return false;        // checking Sampling Rate Margin
            }
            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    DataArray[SampleIndex] = SysGenAmplitude * Math.Sin(FGenerate * TimePoint);
                }
                // SysExponential of 0.01 decays the amplitude to about 1 % by the last sample.
                ExponentialWindow(SysExponential, ref DataArray, ArgCnt);
                return true;
            }
            return false;
        }

        //
        // 衝撃信号（インパルス）生成
        //
        public bool GenerateImpulseWave(ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;

            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    // The whole requested range is cleared, since the buffer is not assumed to
                    // start as zeros.
                    DataArray[SampleIndex] = 0.0;
                }
                // After CreateSignal's scaling with ±10, the first sample becomes 10 and every
                // other sample becomes 0, because 0 maps to the range midpoint.
                DataArray[0] = 1.0;
                return true;
            }
            return false;
        }

        //
        // ステップ関数(Step function) 信号生成
        // The Heaviside step function
        //
        public bool GenerateStepWave(ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;

            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    // Every sample is 1.0, so after scaling the whole signal sits at MaxAmplitude.
                    DataArray[SampleIndex] = 1.0;
                }
                return true;
            }
            return false;
        }

        //
        // ガウス(正規)分布雑音 信号生成
        //
        public bool GenerateGaussianNoise(ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            // Seeded from the tick count, so the noise differs between calls but can repeat when
            // two calls fall in the same tick.
            RandomBoxMuller NoiseGen = new RandomBoxMuller();

            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    do
                    {
                        // sigma = 1/3.4 puts ±1 at 3.4 standard deviations. Values beyond that are
                        // redrawn, so output stays within -1..+1 with a normal shape inside.
                        DataArray[SampleIndex] = SysGenAmplitude * NoiseGen.next(0.0, 1.0 / 3.4, true);
                    } while (Math.Abs(DataArray[SampleIndex]) > 1.0);
                }
                return true;
            }
            return false;
        }

        //
        // 一様分布雑音 信号生成
        //
        public bool GenerateUniformNoise(ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            // Unseeded Random, so sequences are not reproducible between calls.
            Random NoiseGen = new Random();                     // CLS for random number

            if (ArgCnt > 0)
            {
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    // Next(20000) returns 0..19999, and dividing by 10000 and subtracting 1 gives
                    // -1.0 to 0.9999 in steps of 0.0001.
                    DataArray[SampleIndex] = 1.0 * ((NoiseGen.Next(2 * 10000) / 10000.0) - 1.0);
                }
                return true;
            }
            return false;
        }

        //
        // 掃引（Chirp）信号生成
        // Doubled Numerical Sweep
        //
        public bool GenerateChirpWave(double FGenerate, double FSampling, ref double[] DataArray, int ArgCnt)
        {
            int SampleIndex;
            double FRate, FRateStart, FRateEnd, FRateStep, TimePoint;
            bool Validvalue = false;
            if (!IsValidGenPara(FGenerate, FSampling))
            {
                return Validvalue;        // checking Sampling Rate Margin
            }
            if (ArgCnt > 0)
            {
                // 0.5·fs/5 is fs/10: at 1000 Hz sampling, frequencies above 100 Hz are lowered to
                // 100. This happens after validation, so the accepted fs/2 limit is tightened
                // here.
                FRateEnd = 0.5 * FSampling / 5;       // the frequency at the end of the sequence 5 dots/cycle
                if (FGenerate > FRateEnd)
                {
                    FGenerate = FRateEnd;             // Limit the frequency to 5 dots/cycle to rewrite
                }
                FRateStart = FRateEnd / 1000.0;       // the frequency at the start of the sequence
                // FRateStart cancels out in the product below, so FRate equals FGenerate·i/ArgCnt,
                // rising linearly from 0.
                FRateStep = FGenerate / (FRateStart * ArgCnt);
                for (SampleIndex = 0; SampleIndex < ArgCnt; SampleIndex++)
                {
                    // Defaults, 10 Hz with 10000 samples: FRateStep = 10/(0.1·10000) = 0.01, so
                    // sample 5000 has FRate = 0.1·0.01·5000 = 5.
                    FRate = FRateStart * FRateStep * SampleIndex; // frequency in Duration of sequence
                    TimePoint = 2 * Math.PI * SampleIndex / FSampling;
                    // The phase FRate·2π·i/fs grows with i squared, so the instantaneous frequency
                    // is twice FRate. It reaches about 2·FGenerate at the last sample.
                    DataArray[SampleIndex] = SysGenAmplitude * Math.Sin(FRate * TimePoint);
                }
                return true;
            }
            return false;
        }

        //***********************************************************************
        //
        // メソッド（データ処理）
        //
        //***********************************************************************
        //
        // 指数減衰（Exponential）窓：data(*data)*=(Attn^(1.0/n))^n
        //
        public bool ExponentialWindow(double Attn, ref double[] DataArray, int ArgCnt)
        {
            int i;
            if (ArgCnt > 0)
            {
                double scale = 1.0;
                // rate is the ArgCnt-th root of Attn, so sample i is multiplied by Attn^(i/n).
                // Example: Attn 0.01 with 10000 samples gives a factor of 1 at the start and
                // 0.01^(9999/10000) ≈ 0.01 at the end.
                double rate = Math.Pow(Attn, 1.0 / ArgCnt);
                for (i = 0; i < ArgCnt; i++)
                {
                    // The first sample is left unchanged because scale is applied before it is
                    // updated, so the full factor Attn is never reached.
                    DataArray[i] = DataArray[i] * scale;
                    scale = scale * rate;
                }
                return true;
            }
            return false;
        }

    }
}
