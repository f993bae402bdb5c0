/*
 * Tests dataset handling end to end through the main window and clsDataset, which keep static
 * state that every test shares. Each test calls Start first, because the generator and filter
 * settings carry over from earlier tests. Datasets are int handles: Cg turns a handle into its
 * channel group, and Ch reads one channel's configuration and samples from that group. Sine and
 * the hand-built EDF+ file supply known inputs, so the tests can check saved files, reopened
 * files, derived datasets (filter, FFT, integral, generator) and closing by exact sample values or
 * bounds.
 */
using System;
using System.IO;
using System.Text;
using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    // Data sets and data files through the main window's own methods (fmMain.OpenDataFile,
    // SaveDatasetFile, CloseDataset, CreateDerivedDataset). Needs the board stand-ins for the start.
    public class DatasetTests : StandInTest
    {
        /// <summary>
        /// One scratch directory is shared by all tests and is never emptied, so every test
        /// overwrites its fixed file names on each run.
        /// </summary>
        private static readonly string Tmp = Path.Combine(Path.GetTempPath(), "DatasetTests");

        // The generator and the filter keep their settings across starts: each test begins with
        // the code's defaults.
        private static new void Start()
        {
            // The base start runs first, and the resets come after it.
            StandInTest.Start();
            Directory.CreateDirectory(Tmp);
            // Restores the generator's default configuration; otherwise the frequency, rate,
            // duration or signal type set by an earlier test would change what Sine and the
            // FUNCGEN datasets produce.
            clsDataset.CurFuncGen.Initial();
            // Undoes the mode 1 that the high-pass filter case selects.
            DspFiler.SelectFilterMode = 0;
        }

        private static int Cg(int ds)
        {
            // Channel data is indexed by channel group, not by dataset handle, so every channel
            // lookup goes through this.
            return clsDataset.Datasets[ds].ChannelGroupHandle;
        }

        private static MsrChannel.stChannelConfig Ch(int ds, int ch)
        {
            // DataChannel is indexed as [group, channel].
            return MsrChannel.DataChannel[Cg(ds), ch];
        }

        // A generated sine (FuncGen) of amplitude 10 at freq Hz
        private static int Sine(double freq, double sfreq, double sec)
        {
            // The generator reads these three fields from the shared configuration when the
            // dataset is created; the sample count is freq-independent, sfreq × sec, e.g. Sine(5,
            // 100, 1) gives the 100 samples asserted below. SignalType is left alone, so a caller
            // may set it first, as the integral test does.
            clsDataset.CurFuncGen.FuncGenConfig.SignalBaseFreq = freq;
            clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq = sfreq;
            clsDataset.CurFuncGen.FuncGenConfig.SignalDuration = sec;
            return fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FUNCGEN, 0);
        }

        /// <summary>
        /// Returns the largest absolute value of channel 0 from index from to the end; it starts at
        /// 0, so an empty range yields 0. Skipping the early samples keeps a filter's start-up
        /// transient out of the result.
        /// </summary>
        private static double PeakFrom(int ds, int from)
        {
            double max = 0;
            for (int i = from; i < Ch(ds, 0).DataNum; i++)
            {
                max = Math.Max(max, Math.Abs(Ch(ds, 0).DataDbl[i]));
            }
            return max;
        }

        /// <summary>
        /// The same 5 Hz, 100-sample signal goes through each format; the values are compared with
        /// exact double equality, with no tolerance.
        /// </summary>
        [Theory]
        [InlineData(".dat")]
        [InlineData(".mat")]
        [InlineData(".bin")]
        public void SavedAndOpenedAgainGivesTheSameSamples(string ext)
        {
            Start();
            int src = Sine(5, 100, 1);
            string fname = Path.Combine(Tmp, "saved" + ext);

            Assert.True(fmMain.SaveDatasetFile(src, fname));
            // OpenDataFile returns a new dataset handle, or -1 when the file cannot be loaded.
            int ds = fmMain.OpenDataFile(fname);

            Assert.NotEqual(-1, ds);
            Assert.Equal(100, Ch(ds, 0).DataNum);
            for (int i = 0; i < 100; i++)
            {
                Assert.Equal(Ch(src, 0).DataDbl[i], Ch(ds, 0).DataDbl[i]);
            }
        }

        // データセットの .csv は自身のサンプリング周波数と値で書く
        [Fact]
        public void DatasetSavedAsCsvCarriesItsOwnRate()
        {
            Start();
            int src = Sine(0.05, 0.5, 20);      // 2 秒間隔で 10 サンプル
            string fname = Path.Combine(Tmp, "saved.csv");

            Assert.True(fmMain.SaveDatasetFile(src, fname));

            string[] lines = File.ReadAllLines(fname, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal("Sampling rate,0.500Hz", lines[1]);
            // 14 lines are 4 lines before the data plus the 10 samples, so the samples start at
            // lines[4].
            Assert.Equal(14, lines.Length);
            for (int i = 0; i < 10; i++)
            {
                // The first CSV column is compared to 3 decimal places, so rounding in the written
                // text is tolerated.
                Assert.Equal(Ch(src, 0).DataDbl[i], double.Parse(lines[4 + i].Split(',')[0]), 3);
            }
        }

        // 記録計の CSV: 日時、経過時間、データ列、最後にイベントマーカ (データ列だけがチャンネル)
        [Fact]
        public void LoggerCsvOpensWithItsDataColumnsOnly()
        {
            Start();
            int ds = fmMain.OpenDataFile(Path.Combine(Data, clsComBase.LabdaqTxtSampleFilename));

            Assert.NotEqual(-1, ds);
            // Of the logger's columns, only the 9 data columns become channels.
            Assert.Equal(9, MsrChannel.GDataChannel[Cg(ds)].ChannelNum);
            Assert.Equal("SN00000001:温度", Ch(ds, 0).Name);
            Assert.Equal(10, Ch(ds, 8).DataNum);
            Assert.Equal(25.03, Ch(ds, 0).DataDbl[1], 6);
            Assert.Equal(1013.271, Ch(ds, 3).DataDbl[2], 6);
        }

        // An EDF+ file of 3 records: first the annotation signal, "Test" at +0.5 s for 1.5 s after
        // the time-keeping TAL, then signal "Sine" (10 samples a 1 s record, digital = physical).
        private static void WriteEdf(string fname)
        {
            // Each row is one signal's header, in the field order of the width array: label,
            // transducer, physical dimension, physical min and max, digital min and max,
            // prefiltering, samples per record, reserved. The annotation signal's 30 samples take
            // 60 bytes per record, which matches the TAL buffer below.
            string[][] fields =
            {
                new[] { "EDF Annotations", "", "", "-1", "1", "-32768", "32767", "", "30", "" },
                new[] { "Sine", "", "uV", "-32768", "32767", "-32768", "32767", "", "10", "" },
            };
            int[] width = { 16, 80, 8, 8, 8, 8, 8, 80, 8, 32 };
            StringBuilder hdr = new StringBuilder();
            hdr.Append("0".PadRight(8)).Append("X X X X".PadRight(80)).Append("Startdate 13-DEC-2026 X X X".PadRight(80));
            // The header size 768 is 256 fixed bytes plus 256 for each of the 2 signals; "EDF+C"
            // fills the 44 reserved bytes and marks the file as continuous EDF+.
            hdr.Append("13.12.26").Append("13.26.05").Append("768".PadRight(8)).Append("EDF+C".PadRight(44));
            // 3 records of 1 second each, with 2 signals.
            hdr.Append("3".PadRight(8)).Append("1".PadRight(8)).Append("2".PadRight(4));
            // EDF stores signal headers field by field (all labels, then all transducers, and so
            // on), so the field loop has to be outside the signal loop.
            for (int f = 0; f < width.Length; f++)
            {
                foreach (string[] s in fields)
                {
                    hdr.Append(s[f].PadRight(width[f]));
                }
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(fname)))
            {
                w.Write(Encoding.ASCII.GetBytes(hdr.ToString()));
                // Each record is the 60-byte annotation signal followed by 10 little-endian 16-bit
                // samples, as BinaryWriter writes them.
                for (int r = 0; r < 3; r++)
                {
                    byte[] tal = new byte[60];
                    // Every record starts with its time-keeping TAL "+r"; only record 0 adds onset
                    // +0.5, 0x15, duration 1.5 and the text. The rest of the buffer stays zero.
                    Encoding.ASCII.GetBytes("+" + r + "\x14\x14\0" + (r == 0 ? "+0.5\x15" + "1.5\x14Test\x14\0" : "")).CopyTo(tal, 0);
                    w.Write(tal);
                    for (int i = 0; i < 10; i++)
                    {
                        // Over the whole file, sample n = r*10 + i has value 100n − 1000, so it
                        // runs from −1000 at n = 0 to 1900 at n = 29.
                        w.Write((short)(100 * (r * 10 + i) - 1000));
                    }
                }
            }
        }

        [Fact]
        public void EdfPlusFileOpensWithItsSamplesAndAnnotation()
        {
            Start();
            string fname = Path.Combine(Tmp, "small.edf");
            WriteEdf(fname);

            int ds = fmMain.OpenDataFile(fname);

            Assert.NotEqual(-1, ds);
            // The annotation signal does not become a channel, so only "Sine" is counted.
            Assert.Equal(1, MsrChannel.GDataChannel[Cg(ds)].ChannelNum);
            Assert.Equal("Sine", Ch(ds, 0).Name);
            // The interval is 1 s per record divided by 10 samples, which gives 0.1.
            Assert.Equal(0.1, MsrChannel.GDataChannel[Cg(ds)].Interval, 9);
            Assert.Equal(30, Ch(ds, 0).DataNum);
            for (int i = 0; i < 30; i++)
            {
                Assert.Equal(100 * i - 1000, Ch(ds, 0).DataDbl[i], 6);
            }
            // 読み直し (UpdateDataSet) も先頭から読む
            Assert.True(clsDataset.UpdateDataSet(ds, 0));
            Assert.Equal(30, Ch(ds, 0).DataNum);
            // The last sample is n = 29, so 100 × 29 − 1000 = 1900.
            Assert.Equal(1900, Ch(ds, 0).DataDbl[29], 6);
            // 閉じれば同じファイルを開き直せる
            Assert.True(fmMain.CloseDataset(ds));
            // Reopening succeeds because CloseDataset released the file along with the dataset.
            Assert.NotEqual(-1, fmMain.OpenDataFile(fname));

            // EDF+ のアノテーション (1: アノテーションも読む)
            string copy = Path.Combine(Tmp, "small2.edf");
            File.Copy(fname, copy, true);
            int h = MsrFile.ReadEdfRecord(copy, 1);
            Assert.NotEqual(-1, h);
            Assert.Equal(1, MsrFile.EdfHdrBlockList[h].annotsInFile);
            Assert.Equal("Test", MsrFile.AnnotationsBlockList[h][0].annotation);
            Assert.Equal("1.5", MsrFile.AnnotationsBlockList[h][0].duration);
            // The onset is kept in ticks: 0.5 s is TicksPerSecond / 2. The duration stays as the
            // text "1.5".
            Assert.Equal(TimeSpan.TicksPerSecond / 2, MsrFile.AnnotationsBlockList[h][0].onset);
        }

        // フィルタは入力データセットのサンプリング周波数で動く
        [Theory]
        [InlineData(false, 100, 5, 45)]     // 初期設定: IIR ローパス 20Hz
        [InlineData(true, 1000, 200, 70)]   // FIR ハイパス 100Hz、遷移域 20Hz
        public void FilterPassesItsBandAndAttenuatesTheStopBand(bool highPass, double sfreq, double pass, double stop)
        {
            Start();
            string status = "";
            if (highPass)
            {
                // SetConfigFirFilter returns 0 when the configuration is accepted.
                Assert.Equal(0, DspFiler.SetConfigFirFilter(DspFiler.FIR_TYPE_HPF, 100, 0, 24, DspFiler.FLT_DIM_OFF, 0, 20, ref status));
                // Selecting mode 1 and the FIR type makes the following filter datasets use the
                // FIR configuration set just above.
                DspFiler.SelectFilterMode = 1;
                DspFiler.SelectFirType = DspFiler.FIR_TYPE_HPF;
            }

            // The duration 2000 / sfreq always gives 2000 samples: 20 s at 100 Hz, or 2 s at 1000
            // Hz. Each filter dataset is derived from a freshly generated sine.
            int passed = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FILTER, Sine(pass, sfreq, 2000 / sfreq));
            int stopped = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FILTER, Sine(stop, sfreq, 2000 / sfreq));

            // 振幅 10 の正弦波 2000 サンプル、立ち上がりの後の後半で見る
            Assert.InRange(PeakFrom(passed, 1000), 9, 11);
            // A stop-band peak under 1 means the amplitude was cut to below a tenth of 10.
            Assert.InRange(PeakFrom(stopped, 1000), 0, 1);
        }

        [Fact]
        public void FftOfTheGeneratedSignalPeaksAtItsFrequency()
        {
            Start();
            // 信号生成の初期設定 10Hz 正弦波 (fs 1000Hz) を 512点: 分解能 1000/512 Hz
            int ds = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FFT, fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FUNCGEN, 0));

            // The FFT dataset's interval is its frequency resolution, 1000/512 ≈ 1.953 Hz, so bin
            // index × interval gives the frequency.
            Assert.Equal(1000.0 / 512, MsrChannel.GDataChannel[Cg(ds)].Interval, 9);
            // Strict > keeps the first bin when two bins share the maximum.
            int peak = 0;
            for (int i = 0; i < Ch(ds, 0).DataNum; i++)
            {
                if (Ch(ds, 0).DataDbl[i] > Ch(ds, 0).DataDbl[peak])
                {
                    peak = i;
                }
            }
            // 10 Hz lies between bin 5 (9.77 Hz) and bin 6 (11.72 Hz); only bin 5 falls inside 9
            // to 11.
            Assert.InRange(peak * MsrChannel.GDataChannel[Cg(ds)].Interval, 9, 11);

            // 追加の出力 (OutputOverWrite 1) は振幅と位相のチャンネルを足して同じ結果を入れる
            FftAnalyze.FftAnalyzeConfig.OutputOverWrite = 1;
            Assert.True(clsDataset.UpdateDataSet(ds, 1));
            // Start does not reset the FFT configuration, so this is set back to 0 at once, before
            // later tests run.
            FftAnalyze.FftAnalyzeConfig.OutputOverWrite = 0;
            // The added amplitude and phase channels take the count from 2 to 4, and channels 2
            // and 3 repeat channels 0 and 1.
            Assert.Equal(4, MsrChannel.GDataChannel[Cg(ds)].ChannelNum);
            Assert.Equal(Ch(ds, 0).DataDbl[peak], Ch(ds, 2).DataDbl[peak], 9);
            Assert.Equal(Ch(ds, 1).DataNum, Ch(ds, 3).DataNum);
        }

        [Fact]
        public void IntegralOfAConstantGrowsLinearly()
        {
            Start();
            clsDataset.CurFuncGen.FuncGenConfig.SignalType = 9;    // ステップ信号: 10 一定
            // Frequency 0 at 1000 Hz for 1 s gives 1000 samples of the step value 10.
            int ds = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_INTEGRAL, Sine(0, 1000, 1));

            // 初期設定 (加速度から速度): 100 * 間隔 * 累積和 = (i + 1) * 10 * 100 * 0.001
            Assert.Equal(1000, Ch(ds, 0).DataNum);
            // A stride of 99 checks i = 0, 99, …, 990; for example i = 99 gives 100.
            for (int i = 0; i < 1000; i += 99)
            {
                Assert.Equal(i + 1.0, Ch(ds, 0).DataDbl[i], 6);
            }
        }

        [Fact]
        public void GeneratedSignalsHaveTheirAmplitude()
        {
            Start();
            int gen = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FUNCGEN, 0);
            int sample = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_SAMPLE, 0);

            // 初期設定: 10Hz 正弦波、±10、1000Hz で 10 秒
            Assert.Equal(10000, Ch(gen, 0).DataNum);
            Assert.Equal(10, Ch(gen, 0).DataMax, 9);
            Assert.Equal(-10, Ch(gen, 0).DataMin, 9);
            // Index 25 at 1000 Hz is 25 ms, a quarter period of 10 Hz, where the sine reaches its
            // peak of 10.
            Assert.Equal(10, Ch(gen, 0).DataDbl[25], 9);
            // サンプル波形: 13 チャンネル、0 は 10Hz の正弦波 ±1
            Assert.Equal(13, MsrChannel.GDataChannel[Cg(sample)].ChannelNum);
            // At the same index, the ±1 sine of channel 0 also reaches its peak.
            Assert.Equal(1, Ch(sample, 0).DataDbl[25], 9);

            // 追加の出力 (OutputOverWrite 1) はチャンネルを足して同じ信号を入れる
            clsDataset.CurFuncGen.FuncGenConfig.OutputOverWrite = 1;
            Assert.True(clsDataset.UpdateDataSet(gen, 1));
            // Updating with OutputOverWrite 1 adds one channel next to the first instead of
            // replacing it.
            Assert.Equal(2, MsrChannel.GDataChannel[Cg(gen)].ChannelNum);
            Assert.Equal(10000, Ch(gen, 1).DataNum);
            Assert.Equal(10, Ch(gen, 1).DataMax, 9);
        }

        [Fact]
        public void ClosingKeepsTheOtherDataSetsAndNotTheMeasurementOne()
        {
            Start();
            string fname = Path.Combine(Data, clsComBase.LabdaqTxtSampleFilename);
            // Opening the same file twice gives two separate datasets.
            int first = fmMain.OpenDataFile(fname);
            int second = fmMain.OpenDataFile(fname);

            // The measurement dataset cannot be closed.
            Assert.False(fmMain.CloseDataset(clsDataset.CurAdDsHandle));
            Assert.True(fmMain.CloseDataset(second));
            // 閉じたデータセットのファイルだけを解放する
            Assert.Equal(-1, clsDataset.Datasets[second].DataType);
            // The first dataset's text-load slot, found through its DataTypeHandle, must stay in
            // use after the second one is closed.
            Assert.NotEqual(-1, MsrFile.LoadTextConfig[clsDataset.Datasets[first].DataTypeHandle].handle);
        }

        [Fact]
        public void AMissingFileAnUnreadableTextHeaderOrCutDataMakesNoDataSet()
        {
            Start();
            string bad = Path.Combine(Tmp, "bad.csv");
            File.WriteAllText(bad, "no header\n1,2,3\n");
            // ヘッダは読めるが最後のサンプルが欠けた .dat
            string cut = Path.Combine(Tmp, "cut.dat");
            Assert.True(fmMain.SaveDatasetFile(Sine(5, 100, 1), cut));
            using (FileStream fs = new FileStream(cut, FileMode.Open))
            {
                // Removing the last 8 bytes leaves the header intact but shortens the data.
                fs.SetLength(fs.Length - 8);
            }
            // These counts are taken before the failing opens, so the asserts can show that
            // nothing was left allocated.
            int sets = Array.FindAll(clsDataset.Datasets, d => d.DataType != -1).Length;
            int panels = Array.FindAll(GraphCom.GPanelConfig, p => p.Enable).Length;

            Assert.Equal(-1, fmMain.OpenDataFile(Path.Combine(Tmp, "missing.dat")));
            Assert.Equal(-1, fmMain.OpenDataFile(bad));
            Assert.Equal(-1, fmMain.OpenDataFile(cut));
            // 開けなかったファイルのハンドル、データセットとパネルは残さない
            Assert.Equal(-1, MsrFile.LoadTextConfig[0].handle);
            // After the failures, every LabdaqConfig slot must be free again.
            Assert.True(Array.TrueForAll(MsrFile.LabdaqConfig, c => c.handle == -1));
            Assert.Equal(sets, Array.FindAll(clsDataset.Datasets, d => d.DataType != -1).Length);
            Assert.Equal(panels, Array.FindAll(GraphCom.GPanelConfig, p => p.Enable).Length);
        }

        // ボード再検索で計測データセットを作り直すとき、空きパネルが主パネルの数しかなければ作らない
        [Fact]
        public void MeasurementDataSetNeedsAFreePanelForEachOfItsPanels()
        {
            Start();
            int ad = clsDataset.CurAdDsHandle;
            int gpNum = clsDataset.Datasets[ad].GPanelNum;
            // Deleting the measurement dataset releases its panels.
            clsDataset.DeleteDataSet(ad);
            int free = Array.FindAll(GraphCom.GPanelConfig, p => !p.Enable).Length;
            // Occupies free panels until exactly gpNum remain; if there are no more than that
            // already, the loop does not run.
            for (int n = 0; free > gpNum; n++)
            {
                if (!GraphCom.GPanelConfig[n].Enable)
                {
                    GraphCom.GPanelConfig[n].Enable = true;
                    free--;
                }
            }

            // With only GPanelNum panels free, creating the measurement dataset fails and returns
            // −1.
            Assert.Equal(-1, clsDataset.CreateDataSet(clsComBase.APP_TITLE, "", clsDataset.DSTYPE_AD, 0, 0, 0));
        }
    }
}
