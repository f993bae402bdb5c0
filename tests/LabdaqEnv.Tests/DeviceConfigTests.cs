using System;
using System.Windows.Forms;
using Xunit;

namespace LabdaqEnv.Tests
{
    // Needs the board stand-ins: run under stubs/run-with-boards.sh 2 -- ...
    public class DeviceConfigTests : StandInTest
    {
        private static T Ctl<T>(Form fm, string name) where T : Control
        {
            return (T)fm.Controls.Find(name, true)[0];
        }

        // Through the window: the storage interval written to the second board reads back from it.
        [Fact]
        public void StorageIntervalWrittenToBoardReadsBack()
        {
            OmuronEnv.InitialConfig();
            OmuronEnv.GetSensorDeviceList();

            fmDeviceConfig fm = new fmDeviceConfig();
            string written = null, read = null;
            Exception err = null;
            fm.Shown += (s, e) =>
            {
                try
                {
                    Ctl<CheckedListBox>(fm, "BoardCheckedListBox").SelectedIndex = 1;
                    Ctl<NumericUpDown>(fm, "IntervalNumericUpDown").Value = 37;
                    Ctl<Button>(fm, "IntervalWriteButton").PerformClick();
                    written = Ctl<TextBox>(fm, "ResultTextBox").Text;
                    Ctl<NumericUpDown>(fm, "IntervalNumericUpDown").Value = 1;
                    Ctl<Button>(fm, "IntervalReadButton").PerformClick();
                    read = Ctl<TextBox>(fm, "ResultTextBox").Text;
                }
                catch (Exception ex)
                {
                    err = ex;
                }
                fm.Close();
            };
            fm.ShowDialog();
            fm.Dispose();

            Assert.Null(err);
            Assert.Contains("書込", written);
            Assert.Contains("読込 >" + ComDevice.ComportList[OmuronEnv.BoardConfig.PortIndexList[1]], read);
            Assert.Contains("メモリ保存間隔 = 37 sec", read);
        }
    }
}
