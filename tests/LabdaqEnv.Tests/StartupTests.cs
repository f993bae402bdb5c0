/*
 * Runs the program's start and shutdown without a window. It checks the folders, sample files,
 * measurement data set and panel layout the start creates, and that settings changed before a
 * shutdown come back on the next start. xUnit builds a new instance for each test, so the
 * constructor and Dispose bracket every test. Samples are copied into the startup folder only when
 * they are missing, and placed records this so that Dispose removes only what was put there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GraphDef;
using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    // Runs under stubs/run-with-boards.sh (two stand-in boards): the start searches the boards.
    public class StartupTests : StandInTest, IDisposable
    {
        private static readonly string[] Samples = { clsComBase.LabdaqDatSampleFilename, clsComBase.LabdaqTxtSampleFilename };
        private readonly bool placed;

        // The start copies the samples from the executable's folder; under the test host that is
        // the host's folder, so the built samples are put there for the test and removed after.
        public StartupTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Only the first sample's presence decides whether both are placed and later removed.
            placed = !File.Exists(Path.Combine(Application.StartupPath, Samples[0]));
            foreach (string f in Samples)
            {
                if (placed)
                {
                    File.Copy(Path.Combine(bin, f), Path.Combine(Application.StartupPath, f));
                }
                // Removes earlier copies from the data folder, so the checks prove that this start
                // copied the samples.
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LabdaqLoggerEnvEval", "Data", f));
            }
        }

        public void Dispose()
        {
            foreach (string f in Samples)
            {
                if (placed)
                {
                    File.Delete(Path.Combine(Application.StartupPath, f));
                }
            }
        }

        [Fact]
        public void StartCreatesFoldersSamplesAndCappedMeasurementDataset()
        {
            Program.Startup();

            Assert.True(Directory.Exists(clsComBase.LogFolder));
            Assert.True(File.Exists(clsComBase.DataSaveFolder + "\\" + clsComBase.LabdaqDatSampleFilename));
            Assert.True(File.Exists(clsComBase.DataSaveFolder + "\\" + clsComBase.LabdaqTxtSampleFilename));

            int ds = clsDataset.CurAdDsHandle;
            Assert.Equal(clsDataset.DSTYPE_AD, clsDataset.Datasets[ds].DataType);
            Assert.Equal(2, OmuronEnv.BoardConfig.PortNumber);
            Assert.Equal(OmuronEnv.CHANNEL_MAX, DaqControl.AdGetChannelNum());
            // 評価版: 1回の計測は 3600 サンプルまで
            Assert.Equal(3600, OmuronEnv.MsrConfig.SamplingNumber);

            // グラフパネル (4段) とデジタルパネル (9ch の数値表示)
            int gp = clsDataset.Datasets[ds].GpanelHandle[0];
            int gp2 = clsDataset.Datasets[ds].GpanelHandle[1];
            Assert.Equal(4, GraphCom.GPanelConfig[gp].YNum);
            Assert.Equal(enumGridType.DateTime, GraphCom.GraphConfig[gp, 8].BgType);
            Assert.Equal(1, GraphCom.GraphConfig[gp2, 0].DigitalValueOn);
            Assert.Equal(9, GraphCom.GraphConfig[gp2, 0].LgYChannelNum);
        }

        [Fact]
        public void SecondStartReadsBackWhatTheFirstSaved()
        {
            Program.Startup();
            int gp = clsDataset.Datasets[clsDataset.CurAdDsHandle].GpanelHandle[0];
            // An inverted flag and a division count raised by 3 always differ from the loaded
            // values, so a read-back cannot pass by coincidence.
            bool saveOn = !clsComBase.ComBaseConfig.LogMessageSaveOn;
            int ydiv = GraphCom.GraphConfig[gp, 0].YDivNum + 3;
            clsComBase.ComBaseConfig.LogMessageSaveOn = saveOn;
            GraphCom.GraphConfig[gp, 0].YDivNum = ydiv;
            // Shutdown saves the changed settings for the next start to load.
            Program.Shutdown();

            Program.Startup();
            gp = clsDataset.Datasets[clsDataset.CurAdDsHandle].GpanelHandle[0];
            Assert.Equal(saveOn, clsComBase.ComBaseConfig.LogMessageSaveOn);
            Assert.Equal(ydiv, GraphCom.GraphConfig[gp, 0].YDivNum);

            // The changes are undone and saved again by the shutdown, so later runs start from the
            // earlier division count.
            clsComBase.ComBaseConfig.LogMessageSaveOn = false;
            GraphCom.GraphConfig[gp, 0].YDivNum = ydiv - 3;
            Program.Shutdown();
        }
    }
}
