using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    // Needs the board stand-ins: run under stubs/run-with-boards.sh 2 -- ...
    // Runs under Mono: a MessageBox there is a form of its own, which a timer can close.
    public class MeasurementTests : StandInTest
    {
        // Runs the message loop (timers, the main window's timer) until done() or ms have passed.
        private static bool Pump(Func<bool> done, int ms)
        {
            // The sleep keeps the wait from spinning; DoEvents lets the main window's timer, and
            // any OnForm timer, run between checks.
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more at the end, so the caller gets true even when it
            // became true right at the deadline.
            return done();
        }

        // A modal window the code opens is handled from a timer on this thread: act runs on each
        // open form that match takes, once it is up.
        private static System.Windows.Forms.Timer OnForm(Func<Form, bool> match, Action<Form> act)
        {
            // A Forms timer ticks through the message loop on this thread, so it also fires while
            // a modal dialog's loop is running. It repeats every 50 ms until disposed, so act must
            // close the form or it runs again; the using blocks below dispose the timer.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // The list is copied first because act may close forms, which would change
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Visible is checked so that act only touches a form that is already shown.
                    if (f.Visible && match(f))
                    {
                        act(f);
                    }
                }
            };
            t.Start();
            return t;
        }

        private static bool IsMessageBox(Form f)
        {
            // The form is matched by its type name only: it is the form that a MessageBox appears
            // as under Mono, as the class comment states.
            return f.GetType().Name == "MessageBoxForm";
        }

        // Data rows of a saved CSV: elapsed seconds, then the channels
        private static double[][] DataRows(string file)
        {
            // The first four lines are skipped as headers, and the first column is dropped. The
            // next 19 columns are elapsed seconds plus 18 channels; any cell that is not a number
            // throws.
            return File.ReadAllLines(file, System.Text.Encoding.GetEncoding("Shift_JIS")).Skip(4)
                .Select(l => l.Split(',').Skip(1).Take(19).Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray())
                .ToArray();
        }

        [Fact]
        public void ShortMeasurementOfBothBoardsIsSavedAndAutoSaved()
        {
            string saved = Path.Combine(Path.GetTempPath(), "MeasurementTests.csv");
            string autosaved = null;
            int samples = 0;
            RunMainWindow(fm =>
            {
                // 収録機器構成設定: 両ボードを初期化 (通常モード, 1 sec) し、計測に使う
                using (OnForm(f => f is fmDeviceConfig, f =>
                {
                    CheckedListBox lst = Ctl<CheckedListBox>(f, "BoardCheckedListBox");
                    for (int i = 0; i < 2; i++)
                    {
                        lst.SelectedIndex = i;
                        Ctl<Button>(f, "InitButton").PerformClick();
                        lst.SetItemChecked(i, true);
                    }
                    Ctl<Button>(f, "buttonOK").PerformClick();
                }))
                {
                    // The click opens the setup dialog modally; the timer above fills it in and
                    // clicks OK, and only then does PerformClick return.
                    Ctl<Button>(fm, "DeviceConfigButton").PerformClick();
                }
                int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;
                // 18 channels means two boards of 9 channels each are in use.
                Assert.Equal(18, MsrChannel.GDataChannel[cg].ChannelNum);

                // The files listed now let the file written by the auto save be found as the
                // single new one.
                string[] before = Directory.GetFiles(clsComBase.DataSaveFolder, "*.csv");
                Ctl<Button>(fm, "StartButton").PerformClick();
                // The wait is for at least three samples within 10 s; on failure, the status
                // string becomes the assertion message.
                Assert.True(Pump(() => OmuronEnv.MsrStatus.SampleCount >= 3, 10000), DaqControl.MsrStatusString());
                Ctl<Button>(fm, "StopButton").PerformClick();
                // 計測終了はタイマーが見つけて自動保存する
                Assert.True(Pump(() => Directory.GetFiles(clsComBase.DataSaveFolder, "*.csv").Length > before.Length, 5000),
                    DaqControl.MsrStatusString());
                Assert.Equal(DaqControl.enumMsrStatus.SampleStop, OmuronEnv.MsrStatus.Status);
                // Single fails if the stop wrote no new CSV or more than one.
                autosaved = Directory.GetFiles(clsComBase.DataSaveFolder, "*.csv").Except(before).Single();
                Assert.StartsWith(DaqControl.MsrToolBase.AutoSaveFile, Path.GetFileName(autosaved));

                fm.SaveAdData(saved, false);
                samples = MsrChannel.DataChannel[cg, 0].DataNum;
                // Every channel must hold the same number of samples, the count later compared
                // with the saved rows.
                Assert.All(Enumerable.Range(0, 18), ch => Assert.Equal(samples, MsrChannel.DataChannel[cg, ch].DataNum));

                // グラフパネルの9つのグラフ: 最新の値は目盛りの内、時刻は表示範囲の内
                int gp = clsDataset.Datasets[clsDataset.CurAdDsHandle].GpanelHandle[0];
                MsrChannel.GetChannelXDateTime(cg, samples - 1, out DateTime last);
                for (int ch = 0; ch < 9; ch++)
                {
                    GraphDef.stGraphConfig g = GraphCom.GraphConfig[gp, ch];
                    // The newest value must lie on the left scale, between the base and the base
                    // plus YDivNum divisions.
                    Assert.InRange(MsrChannel.DataChannel[cg, ch].DataDbl[samples - 1],
                        g.LgLinearBaseValue, g.LgLinearBaseValue + g.LgLinearDivValue * g.YDivNum);
                    // The newest sample's time must fall between the bottom axis base time and
                    // XDivNum divisions after it.
                    Assert.InRange((last - g.BgDateTimeBaseValue).TotalSeconds,
                        0, MyCsBase.GetDateTimeDivValue(g.BgDateTimeDiv) * g.XDivNum);
                }
            });

            // The files are read only after RunMainWindow has closed the main window.
            double[][] rows = DataRows(saved);
            File.Delete(saved);
            Assert.True(samples >= 3);
            Assert.Equal(samples, rows.Length);
            for (int i = 0; i < rows.Length; i++)
            {
                // The boards sample once a second, so row i has an elapsed time of i seconds.
                Assert.Equal(i, rows[i][0]);
                // the second board's columns are its own readings
                Assert.NotEqual(rows[i].Skip(1).Take(9), rows[i].Skip(10).Take(9));
            }
            // The auto-saved file must hold exactly the same rows as the explicit save.
            Assert.Equal(rows, DataRows(autosaved));
        }

        [Fact]
        public void StartIsRefusedForAccelModeOrAnIntervalOtherThanOneSecond()
        {
            Start();
            // The second board is enabled alone, and its port index is looked up after the use
            // list has been rebuilt.
            OmuronEnv.BoardConfig.Enabled[1] = true;
            OmuronEnv.UpdateBoardUseConfig();
            int pt = OmuronEnv.BoardConfig.PortIndexList[1];
            Assert.True(OmuronEnv.OpenDevice());
            int boxes = 0;
            // Each message box is counted and closed, so the refusals below do not block the
            // thread.
            using (OnForm(IsMessageBox, f => { boxes++; f.Close(); }))
            {
                try
                {
                    // Normal mode with a 1 second interval is accepted and shows no message box.
                    Assert.True(OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, OmuronEnv.MODE_NORMAL));
                    Assert.True(OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_WRITE, 1));
                    Assert.True(OmuronEnv.CheckSamplingStart());
                    Assert.Equal(0, boxes);

                    Assert.True(OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, OmuronEnv.MODE_ACCEL));
                    Assert.False(OmuronEnv.CheckSamplingStart());
                    // The refusal leaves the mode read from board 1 in MsrStatus, and shows one
                    // message box.
                    Assert.Equal(OmuronEnv.MODE_ACCEL, OmuronEnv.MsrStatus.ModeChange[1]);
                    Assert.Equal(1, boxes);

                    Assert.True(OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, OmuronEnv.MODE_NORMAL));
                    Assert.True(OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_WRITE, 5));
                    Assert.False(OmuronEnv.CheckSamplingStart());
                    Assert.Equal(5, OmuronEnv.MsrStatus.IntervalSec[1]);
                    Assert.Equal(2, boxes);
                }
                finally
                {
                    // The finally block puts the board back to normal mode and 1 second even after
                    // a failed assertion, then closes the device.
                    OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, OmuronEnv.MODE_NORMAL);
                    OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_WRITE, 1);
                    OmuronEnv.CloseDevice();
                }
            }
        }

        [Fact]
        public void ErrorReplyFailsTheReadAndTheNextReadGetsItsOwnReply()
        {
            Start();
            int pt = OmuronEnv.BoardConfig.PortIndexList[0];
            // Only this one port is opened, without OpenDevice; the commands below go straight to
            // the board.
            Assert.True(ComDevice.OpenComport(pt));
            try
            {
                // records the board's memory does not hold yet
                Assert.False(OmuronEnv.ReadMemoryData(pt, OmuronEnv.SHORT_DATA, 100000, 100001));
                Assert.Equal("センサーリードエラー >Data error", ComDevice.ResponseStatus);
                // an address the board lacks
                Assert.False(ComDevice.SendCommandBytesToEnv(pt, ComDevice.RWMODE_READ, 0x1234, 0, OmuronEnv.CommandBuff));
                Assert.Equal("センサーリードエラー >Address error", ComDevice.ResponseStatus);
                // a write to the latest data, which is read-only
                Assert.False(ComDevice.SendCommandBytesToEnv(pt, ComDevice.RWMODE_WRITE, 0x5022, 1, new byte[1]));
                Assert.Equal("センサーライトエラー >Command error", ComDevice.ResponseStatus);

                // A normal read still succeeds after three error replies, which shows that each
                // error reply was consumed by its own call.
                Assert.True(OmuronEnv.ReadLatestDataShort(pt));
            }
            finally
            {
                ComDevice.CloseComport(pt);
            }
        }
    }
}
