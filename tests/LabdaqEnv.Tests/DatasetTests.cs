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
        private static readonly string Tmp = Path.Combine(Path.GetTempPath(), "DatasetTests");

        private static string Data
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LabdaqLoggerEnvEval", "Data"); }
        }

        private static void Start()
        {
            // The start copies the samples into the Data folder only when they are missing there.
            Directory.CreateDirectory(Data);
            Directory.CreateDirectory(Tmp);
            foreach (string f in new[] { clsComBase.LabdaqDatSampleFilename, clsComBase.LabdaqTxtSampleFilename })
            {
                if (!File.Exists(Path.Combine(Data, f))) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(Data, f));
            }
            DaqControl.ArOperationOn = false;
            Program.Startup();
            clsDataset.CurFuncGen.Initial();
            DspFiler.SelectFilterMode = 0;
        }

        private static int Cg(int ds)
        {
            return clsDataset.Datasets[ds].ChannelGroupHandle;
        }

        private static MsrChannel.stChannelConfig Ch(int ds, int ch)
        {
            return MsrChannel.DataChannel[Cg(ds), ch];
        }

        // A generated sine (FuncGen) of amplitude 10 at freq Hz
        private static int Sine(double freq, double sfreq, double sec)
        {
            clsDataset.CurFuncGen.FuncGenConfig.SignalBaseFreq = freq;
            clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq = sfreq;
            clsDataset.CurFuncGen.FuncGenConfig.SignalDuration = sec;
            return fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FUNCGEN, 0);
        }

        private static double PeakFrom(int ds, int from)
        {
            double max = 0;
            for (int i = from; i < Ch(ds, 0).DataNum; i++) max = Math.Max(max, Math.Abs(Ch(ds, 0).DataDbl[i]));
            return max;
        }

        [Theory]
        [InlineData(".csv", 0.0005)]    // 小数点以下 DecmalPoint (3) 桁
        [InlineData(".dat", 0)]
        [InlineData(".mat", 0)]
        [InlineData(".bin", 0)]
        public void SavedAndOpenedAgainGivesTheSameSamples(string ext, double tol)
        {
            Start();
            int src = Sine(5, 100, 1);
            string fname = Path.Combine(Tmp, "saved" + ext);

            Assert.True(fmMain.SaveDatasetFile(src, fname));
            int ds = fmMain.OpenDataFile(fname);

            Assert.NotEqual(-1, ds);
            Assert.Equal(100, Ch(ds, 0).DataNum);
            for (int i = 0; i < 100; i++) Assert.Equal(Ch(src, 0).DataDbl[i], Ch(ds, 0).DataDbl[i], tol);
        }

        [Theory]
        [InlineData(".csv")]
        [InlineData(".dat")]
        [InlineData(".txt")]    // タブ区切りにした .csv のサンプル
        public void SampleFilesInTheDataFolderOpen(string ext)
        {
            Start();
            string csv = Path.Combine(Data, clsComBase.LabdaqTxtSampleFilename);
            string fname = ext == ".dat" ? Path.Combine(Data, clsComBase.LabdaqDatSampleFilename) : csv;
            if (ext == ".txt")
            {
                Encoding sjis = Encoding.GetEncoding("Shift_JIS");
                fname = Path.Combine(Tmp, "tab.txt");
                File.WriteAllText(fname, File.ReadAllText(csv, sjis).Replace(',', '\t'), sjis);
            }

            int ds = fmMain.OpenDataFile(fname);

            Assert.NotEqual(-1, ds);
            Assert.Equal("SN00000001:温度", Ch(ds, 0).Name);
            Assert.Equal(10, Ch(ds, 0).DataNum);
            Assert.Equal(25.03, Ch(ds, 0).DataDbl[1], 6);
            Assert.Equal(1013.271, Ch(ds, 3).DataDbl[2], 6);
        }

        // An EDF+ file: signal "Sine" (10 samples a 1 s record, digital = physical), 3 records, and
        // the annotation signal with "Test" at +0.5 s for 1.5 s after the time-keeping TAL.
        private static void WriteEdf(string fname)
        {
            string[] sig = { "Sine", "EDF Annotations" };
            string[][] fields =
            {
                new[] { "Sine", "", "uV", "-32768", "32767", "-32768", "32767", "", "10", "" },
                new[] { "EDF Annotations", "", "", "-1", "1", "-32768", "32767", "", "30", "" },
            };
            int[] width = { 16, 80, 8, 8, 8, 8, 8, 80, 8, 32 };
            StringBuilder hdr = new StringBuilder();
            hdr.Append("0".PadRight(8)).Append("X X X X".PadRight(80)).Append("Startdate 13-DEC-2026 X X X".PadRight(80));
            hdr.Append("13.12.26").Append("13.26.05").Append("768".PadRight(8)).Append("EDF+C".PadRight(44));
            hdr.Append("3".PadRight(8)).Append("1".PadRight(8)).Append("2".PadRight(4));
            for (int f = 0; f < width.Length; f++)
            {
                foreach (string[] s in fields) hdr.Append(s[f].PadRight(width[f]));
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(fname)))
            {
                w.Write(Encoding.ASCII.GetBytes(hdr.ToString()));
                for (int r = 0; r < 3; r++)
                {
                    for (int i = 0; i < 10; i++) w.Write((short)(100 * (r * 10 + i) - 1000));
                    byte[] tal = new byte[60];
                    Encoding.ASCII.GetBytes("+" + r + "\x14\x14\0" + (r == 0 ? "+0.5\x15" + "1.5\x14Test\x14\0" : "")).CopyTo(tal, 0);
                    w.Write(tal);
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
            Assert.Equal(1, MsrChannel.GDataChannel[Cg(ds)].ChannelNum);
            Assert.Equal("Sine", Ch(ds, 0).Name);
            Assert.Equal(0.1, MsrChannel.GDataChannel[Cg(ds)].Interval, 9);
            Assert.Equal(30, Ch(ds, 0).DataNum);
            for (int i = 0; i < 30; i++) Assert.Equal(100 * i - 1000, Ch(ds, 0).DataDbl[i], 6);
            // 読み直し (UpdateDataSet) も先頭から読む
            Assert.True(clsDataset.UpdateDataSet(ds, 0));
            Assert.Equal(30, Ch(ds, 0).DataNum);
            Assert.Equal(1900, Ch(ds, 0).DataDbl[29], 6);
            // 閉じれば同じファイルを開き直せる
            Assert.True(fmMain.CloseDataset(ds));
            Assert.NotEqual(-1, fmMain.OpenDataFile(fname));

            // EDF+ のアノテーション (1: アノテーションも読む)
            string copy = Path.Combine(Tmp, "small2.edf");
            File.Copy(fname, copy, true);
            int h = MsrFile.ReadEdfRecord(copy, 1);
            Assert.NotEqual(-1, h);
            Assert.Equal(1, MsrFile.EdfHdrBlockList[h].annotsInFile);
            Assert.Equal("Test", MsrFile.AnnotationsBlockList[h][0].annotation);
            Assert.Equal("1.5", MsrFile.AnnotationsBlockList[h][0].duration);
            Assert.Equal(TimeSpan.TicksPerSecond / 2, MsrFile.AnnotationsBlockList[h][0].onset);
        }

        [Theory]
        [InlineData(false, 5, 100)]     // 初期設定: IIR ローパス 20Hz (fs 1000Hz)
        [InlineData(true, 200, 70)]     // FIR ハイパス 100Hz、遷移域 20Hz
        public void FilterPassesItsBandAndAttenuatesTheStopBand(bool highPass, double pass, double stop)
        {
            Start();
            string status = "";
            if (highPass)
            {
                Assert.Equal(0, DspFiler.SetConfigFirFilter(DspFiler.FIR_TYPE_HPF, 100, 0, 24, DspFiler.FLT_DIM_OFF, 0, 20, ref status));
                DspFiler.SelectFilterMode = 1;
                DspFiler.SelectFirType = DspFiler.FIR_TYPE_HPF;
            }

            int passed = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FILTER, Sine(pass, 1000, 2));
            int stopped = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FILTER, Sine(stop, 1000, 2));

            // 振幅 10 の正弦波、立ち上がりの後半 1 秒で見る
            Assert.InRange(PeakFrom(passed, 1000), 9, 11);
            Assert.InRange(PeakFrom(stopped, 1000), 0, 1);
        }

        [Fact]
        public void FftOfASinePeaksAtItsBin()
        {
            Start();
            // 初期設定: 最大周波数 1000Hz (fs 2560Hz)、512点、分解能 5Hz: 50Hz は 10 番目
            int ds = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_FFT, Sine(50, 2560, 1));

            Assert.Equal(5.0, MsrChannel.GDataChannel[Cg(ds)].Interval, 9);
            int peak = 0;
            for (int i = 0; i < Ch(ds, 0).DataNum; i++)
            {
                if (Ch(ds, 0).DataDbl[i] > Ch(ds, 0).DataDbl[peak]) peak = i;
            }
            Assert.Equal(10, peak);

            // 追加の出力 (OutputOverWrite 1) は振幅と位相のチャンネルを足して同じ結果を入れる
            FftAnalyze.FftAnalyzeConfig.OutputOverWrite = 1;
            Assert.True(clsDataset.UpdateDataSet(ds, 1));
            FftAnalyze.FftAnalyzeConfig.OutputOverWrite = 0;
            Assert.Equal(4, MsrChannel.GDataChannel[Cg(ds)].ChannelNum);
            Assert.Equal(Ch(ds, 0).DataDbl[peak], Ch(ds, 2).DataDbl[peak], 9);
            Assert.Equal(Ch(ds, 1).DataNum, Ch(ds, 3).DataNum);
        }

        [Fact]
        public void IntegralOfAConstantGrowsLinearly()
        {
            Start();
            clsDataset.CurFuncGen.FuncGenConfig.SignalType = 9;    // ステップ信号: 10 一定
            int ds = fmMain.CreateDerivedDataset(clsDataset.DSTYPE_INTEGRAL, Sine(0, 1000, 1));

            // 初期設定 (加速度から速度): 100 * 間隔 * 累積和 = (i + 1) * 10 * 100 * 0.001
            Assert.Equal(1000, Ch(ds, 0).DataNum);
            for (int i = 0; i < 1000; i += 99) Assert.Equal(i + 1.0, Ch(ds, 0).DataDbl[i], 6);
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
            Assert.Equal(10, Ch(gen, 0).DataDbl[25], 9);
            // サンプル波形: 13 チャンネル、0 は 10Hz の正弦波 ±1
            Assert.Equal(13, MsrChannel.GDataChannel[Cg(sample)].ChannelNum);
            Assert.Equal(1, Ch(sample, 0).DataDbl[25], 9);

            // 追加の出力 (OutputOverWrite 1) はチャンネルを足して同じ信号を入れる
            clsDataset.CurFuncGen.FuncGenConfig.OutputOverWrite = 1;
            Assert.True(clsDataset.UpdateDataSet(gen, 1));
            Assert.Equal(2, MsrChannel.GDataChannel[Cg(gen)].ChannelNum);
            Assert.Equal(10000, Ch(gen, 1).DataNum);
            Assert.Equal(10, Ch(gen, 1).DataMax, 9);
        }

        [Fact]
        public void ClosingKeepsTheOtherDataSetsAndNotTheMeasurementOne()
        {
            Start();
            string fname = Path.Combine(Data, clsComBase.LabdaqTxtSampleFilename);
            int first = fmMain.OpenDataFile(fname);
            int second = fmMain.OpenDataFile(fname);

            Assert.False(fmMain.CloseDataset(clsDataset.CurAdDsHandle));
            Assert.True(fmMain.CloseDataset(second));
            // 閉じたデータセットのファイルだけを解放する
            Assert.Equal(-1, clsDataset.Datasets[second].DataType);
            Assert.NotEqual(-1, MsrFile.LoadTextConfig[clsDataset.Datasets[first].DataTypeHandle].handle);
        }

        [Fact]
        public void AMissingFileOrAnUnreadableTextHeaderMakesNoDataSet()
        {
            Start();
            string bad = Path.Combine(Tmp, "bad.csv");
            File.WriteAllText(bad, "no header\n1,2,3\n");

            Assert.Equal(-1, fmMain.OpenDataFile(Path.Combine(Tmp, "missing.dat")));
            Assert.Equal(-1, fmMain.OpenDataFile(bad));
            // 開けなかったファイルのハンドルは残さない
            Assert.Equal(-1, MsrFile.LoadTextConfig[0].handle);
        }
    }
}
