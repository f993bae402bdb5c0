/*
 * Drives the main window's graph panel, digital panel and data list the way a user reaches them:
 * menu clicks, presses on the graph picture and answers to modal dialogs. Each test then checks
 * the shared static configuration in GraphCom, MsrChannel and clsDataset. The handle properties
 * re-read the current data set on every access, so they follow whatever the start set up. Fill
 * writes known values for the data-list and print tests to compare against. Field and the
 * reflection calls reach private controls and handlers. OnForm answers modal dialogs from a timer,
 * because the dialog blocks the test's own thread.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Labdaq7;
using Talrabex;
using Xunit;

namespace LabdaqEnv.Tests
{
    // The panels on the main window, as a user reaches them. Runs under stubs/run-with-boards.sh 2.
    public class PanelTests : StandInTest
    {
        /// <summary>
        /// Re-read on every use, so a handle is never cached across a restart; Gp is the graph
        /// panel and Gp2 the digital panel, as StartupTests checks.
        /// </summary>
        private static int Ds { get { return clsDataset.CurAdDsHandle; } }
        private static int Cg { get { return clsDataset.Datasets[Ds].ChannelGroupHandle; } }
        private static int Gp { get { return clsDataset.Datasets[Ds].GpanelHandle[0]; } }
        private static int Gp2 { get { return clsDataset.Datasets[Ds].GpanelHandle[1]; } }

        // n one-second samples in every channel of the measurement data set, value = ch * 10 + k / 100
        private static void Fill(int n)
        {
            MsrChannel.InitialChannelGroupAD(Cg);
            // A fixed start time makes each sample's time stamp predictable;
            // DataListHoldsTheDataSetsValues expects the third sample two seconds after it.
            DaqControl.SetupDataChannelStartTime(new DateTime(2021, 8, 31, 10, 0, 0));
            for (int ch = 0; ch < MsrChannel.GDataChannel[Cg].ChannelNum; ch++)
            {
                for (int k = 0; k < n; k++)
                {
                    // Example: channel 2, sample 3 gives 20 + 0.03 = 20.03.
                    MsrChannel.AppendChannelData(Cg, ch, ch * 10 + k / 100.0, 0, 0);
                }
            }
        }

        private static T Field<T>(object o, string name)
        {
            // GetField yields null for an unknown name, so a wrong name fails here with a
            // NullReferenceException rather than returning a default.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // A mouse press on the graph's picture at (x, y), after a paint has laid out its buttons.
        private static void Press(GraphCtrl g, int x, int y)
        {
            // Refresh paints synchronously, so the buttons are laid out before the press is tested
            // against them.
            g.GrpPicture.Refresh();
            // Calling the protected OnMouseDown directly runs the click handler at once on this
            // thread, with no window message involved.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(g.GrpPicture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        // The modal window that match takes is handled from a timer on this thread once it is up.
        private static Timer OnForm(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on this thread's message loop, which keeps running
            // inside a modal dialog's loop; so it fires while PerformClick is still blocked.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // ToArray takes a snapshot first, because act may close the form and change
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && match(f)).ToArray())
                {
                    // Stopping before act keeps a later tick from handling the same dialog again
                    // while act is still running.
                    t.Stop();
                    act(f);
                }
            };
            t.Start();
            // The caller disposes it once the click that opened the dialog has returned.
            return t;
        }

        [Fact]
        public void PlusAndMinusZoomTheLeftAxis()
        {
            RunMainWindow(fm =>
            {
                GraphCtrl g = Ctl<GraphCtrl>(fm, "graphCtrl00");
                // Baseline from the shared configuration, taken before any press.
                double div = GraphCom.GraphConfig[Gp, 0].LgLinearDivValue;

                // Pixel positions within the picture of the + and - buttons drawn by the paint.
                Press(g, 27, 9);        // +
                Assert.True(g.grcon.LgLinearDivValue < div);
                // The graph's own grcon and the shared configuration must change together.
                Assert.Equal(g.grcon.LgLinearDivValue, GraphCom.GraphConfig[Gp, 0].LgLinearDivValue);
                Press(g, 45, 9);        // -
                // Minus exactly undoes plus, so the test leaves the shared value as it found it.
                Assert.Equal(div, g.grcon.LgLinearDivValue);
            });
        }

        [Fact]
        public void TimeAxisDialogOkIsWhatTheGraphDraws()
        {
            RunMainWindow(fm =>
            {
                GraphCtrl g = Ctl<GraphCtrl>(fm, "graphCtrl00");
                int step = g.grcon.BgDateTimeDiv;
                int width = g.grcon.XDataDivWidth;
                Timer t = OnForm(f => f is fmSetGraphWindowBottom, f =>
                {
                    // The index chosen is one below the current step, and the check below expects
                    // BgDateTimeDiv to equal that index. Example: step 5 selects index 4, and
                    // BgDateTimeDiv becomes 4.
                    Ctl<ComboBox>(f, "comboBoxDateTimeDiv").SelectedIndex = step - 1;
                    Ctl<Button>(f, "buttonOK").PerformClick();
                });
                // This opens the dialog modally; it returns only after the timer has pressed OK.
                Field<ContextMenuStrip>(g, "contextMenuStrip1").Items["setBottomtAxisToolStripMenuItem"].PerformClick();
                t.Dispose();

                // a finer step: the drawn axis holds more divisions over the same time
                Assert.Equal(step - 1, g.grcon.BgDateTimeDiv);
                Assert.True(g.grcon.XDataDivWidth > width);
                Assert.Equal(g.grcon.XDataDivWidth, GraphCom.GraphConfig[Gp, 0].XDataDivWidth);
                // Puts the step back in the shared configuration, because the statics outlive this
                // test.
                GraphCom.GraphConfig[Gp, 0].BgDateTimeDiv = step;
            });
        }

        [Fact]
        public void SavedDigitalSettingsLoadBackTheSamePanel()
        {
            // Sets up the program without the main window; only the configuration is used here.
            Start();
            string file = Path.Combine(Path.GetTempPath(), "PanelTests.lbg");
            // A ref local aliases the array element, so the writes, the reset and the load all act
            // on the shared configuration itself.
            ref GraphDef.stGraphConfig g = ref GraphCom.GraphConfig[Gp2, 0];
            g.LgYChannelNum = 4;
            // Only slot 3 is set; the expected 0, 1, 2 in the first three slots come from the
            // configuration's earlier values.
            g.LgYChannel[3] = 7;
            g.DigitalValueOn = 1;
            g.LChannnelDraw[0].MarkerSize = 14;
            g.LChannnelDraw[0].LineSize = 20;
            g.LChannnelDraw[0].MarkerColor = Color.White;
            g.LChannnelDraw[0].LineColor = Color.Yellow;
            g.BackColor = Color.Black;
            g.XDivNum = 2;
            Assert.True(GraphCom.SaveGPanelConfigDigital(Gp2, file));

            // Resetting first proves that the checked values came from the file and were not
            // simply left behind.
            GraphCom.InitialGraphConfig(ref g);
            Assert.True(GraphCom.LoadGPanelConfigDigital(Gp2, file));
            // The file is deleted before the asserts, so a failing check does not leave it in the
            // temp folder.
            File.Delete(file);

            Assert.Equal(4, g.LgYChannelNum);
            Assert.Equal(new[] { 0, 1, 2, 7 }, g.LgYChannel.Take(4));
            Assert.Equal(1, g.DigitalValueOn);
            Assert.Equal(14, g.LChannnelDraw[0].MarkerSize);
            Assert.Equal(20, g.LChannnelDraw[0].LineSize);
            // ARGB values are compared because Color equality also compares names, and a loaded
            // color is not the named Color.White.
            Assert.Equal(Color.White.ToArgb(), g.LChannnelDraw[0].MarkerColor.ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), g.LChannnelDraw[0].LineColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), g.BackColor.ToArgb());
            Assert.Equal(2, g.XDivNum);
        }

        // 9 channels in 2 columns: the panel's paint, on a canvas twice its size, draws nothing
        // outside the panel.
        [Fact]
        public void DigitalPanelDrawsEveryChannelInsideItsColumns()
        {
            RunMainWindow(fm =>
            {
                GPanelCtrl2 panel = Ctl<GPanelCtrl2>(fm, "gpaneCtrl200");
                Size size = Field<PictureBox>(panel, "pictureBox1").ClientSize;
                GraphCom.GraphConfig[Gp2, 0].XDivNum = 2;
                // Pushes the two-column setting into the panel so the draw below uses it.
                panel.MoveGrconFromGraphCom();

                // The canvas is twice the panel's client size, so anything drawn past the panel's
                // edges would land on it.
                using (Bitmap bmp = new Bitmap(size.Width * 2, size.Height * 2))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Magenta marks the untouched pixels.
                        g.Clear(Color.Magenta);
                        // Calls the private drawing routine directly with this canvas instead of
                        // the panel's own.
                        typeof(GPanelCtrl2).GetMethod("DrawDigitalValue", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(panel, new object[] { g });
                    }
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        for (int y = 0; y < bmp.Height; y++)
                        {
                            // Only pixels right of or below the panel's area are checked; inside,
                            // the drawing may put anything.
                            if (x >= size.Width || y >= size.Height)
                            {
                                Assert.Equal(Color.Magenta.ToArgb(), bmp.GetPixel(x, y).ToArgb());
                            }
                        }
                    }
                }
            });
        }

        [Fact]
        public void SeparateWindowShowsTheDigitalPanel()
        {
            RunMainWindow(fm =>
            {
                Fill(5);
                // MinValue is set first, so the check below proves the sub window's timer wrote
                // the start time.
                GraphCom.GraphConfig[Gp2, 0].XDateTimeMin = DateTime.MinValue;
                GPanelCtrl2 main = Ctl<GPanelCtrl2>(fm, "gpaneCtrl200");
                // Opens the separate window without a modal loop; the loop below pumps messages
                // for about 400 ms so it can show and tick.
                Field<ToolStripMenuItem>(main, "OpenNewWindowToolStripMenuItem").PerformClick();
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                // Single also asserts that exactly one separate window was opened.
                fmShowSubPanel sub = Application.OpenForms.OfType<fmShowSubPanel>().Single();
                // The separate window holds its own GPanelCtrl2 under the same control name.
                GPanelCtrl2 panel = Ctl<GPanelCtrl2>(sub, "gpaneCtrl200");
                Assert.True(panel.Visible);
                // 別ウインドウの中では「別ウインドウにする」を出さない
                Assert.False(Field<ToolStripMenuItem>(panel, "OpenNewWindowToolStripMenuItem").Available);
                Assert.True(Field<ToolStripMenuItem>(main, "OpenNewWindowToolStripMenuItem").Available);
                // its timer follows the digital panel's time axis
                Assert.Equal(MsrChannel.GDataChannel[Cg].StartTime, GraphCom.GraphConfig[Gp2, 0].XDateTimeMin);

                sub.Close();
                // Closing the window must clear the data set's link to it back to -1.
                Assert.Equal(-1, clsDataset.Datasets[Ds].SubWindowIndex);
            });
        }

        [Fact]
        public void DataListHoldsTheDataSetsValues()
        {
            RunMainWindow(fm =>
            {
                Fill(3);
                // Opens the list and returns the sheet that shows it.
                SheetCtrl sheet = fm.ShowDataList();

                // The first index is 2 + ch, so channel 1's name is found at first index 3.
                Assert.Equal(MsrChannel.DataChannel[Cg, 1].Name, sheet.GetCellData(3, 0));
                // The second index is 2 + k, so 4 is the third sample, two seconds after Fill's
                // start time.
                Assert.Equal("2021/08/31 10:00:02", sheet.GetCellData(0, 4));
                for (int ch = 0; ch < MsrChannel.GDataChannel[Cg].ChannelNum; ch++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        // Each value is formatted with its channel's decimal places. Example:
                        // channel 1, sample 2 is 10.02 at (3, 4).
                        Assert.Equal(MyCsBase.FloatToStrByDigits(ch * 10 + k / 100.0, MsrChannel.DataChannel[Cg, ch].DecmalPoint),
                                     sheet.GetCellData(2 + ch, 2 + k));
                    }
                }
            });
        }

        // A shrunk window still scrolls the data list down to its last row.
        [Fact]
        public void DataListScrollsToItsLastRowAfterTheWindowShrinks()
        {
            RunMainWindow(fm =>
            {
                SheetCtrl sheet = fm.ShowDataList();
                // Shrinking by 200 pixels leaves fewer visible rows than there are data rows, so
                // the list has to scroll.
                sheet.FindForm().Height -= 200;
                // Lets the resize and layout run before the scroll bar is read.
                Application.DoEvents();
                VScrollBar bar = Ctl<VScrollBar>(sheet, "vScrollBar1");
                // An EndScroll at Maximum stands for dragging the thumb to the bottom.
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, bar.Maximum) });

                // the rows drawn from the scrolled-to start reach the last one
                Assert.Equal(sheet.rowDataMax, Field<int>(sheet, "rowStart") + Field<int>(sheet, "rowMax"));
            });
        }

        // The channel dialog lists the data set's channels, not the free slots after them.
        [Fact]
        public void ChannelDialogListsTheDataSetsChannelsOnly()
        {
            RunMainWindow(fm =>
            {
                GraphCtrl g = Ctl<GraphCtrl>(fm, "graphCtrl00");
                // Starts at -1, so a dialog that never appears fails the check.
                int listed = -1;
                Timer t = OnForm(f => f is fmSetGraphChannel, f =>
                {
                    listed = Ctl<CheckedListBox>(f, "checkedListBoxChannel").Items.Count;
                    // Closing ends the modal loop, so the menu click below returns.
                    f.Close();
                });
                Field<ContextMenuStrip>(g, "contextMenuStrip1").Items["setChannelDrawToolStripMenuItem"].PerformClick();
                t.Dispose();

                Assert.Equal(MsrChannel.GDataChannel[Cg].ChannelNum, listed);
            });
        }

        [Fact]
        public void PrintDrawsEveryPageOfTheCount()
        {
            // Mono draws pages only for an installed printer (a CUPS queue).
            Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "no printer installed");
            RunMainWindow(fm =>
            {
                // 3000 samples per channel are enough for the print to need more than one page.
                Fill(3000);
                PrintDocument doc = fm.CreatePrintDocument();
                // The preview controller draws pages into images instead of to a printer and keeps
                // one entry per page.
                PreviewPrintController pc = new PreviewPrintController();
                doc.PrintController = pc;
                doc.Print();

                Assert.True(clsPrintGraph.PageMax > 1);
                // Every page the print counted must actually have been drawn.
                Assert.Equal(clsPrintGraph.PageMax, pc.GetPreviewPageInfo().Length);
            });
        }

        [Fact]
        public void GraphOnlyViewAndBackRestoreTheLayout()
        {
            RunMainWindow(fm =>
            {
                GPanelCtrl graph = Ctl<GPanelCtrl>(fm, "gpaneCtrl00");
                GPanelCtrl2 digital = Ctl<GPanelCtrl2>(fm, "gpaneCtrl200");
                // The layout before the toggle, used to check that it is restored.
                Rectangle bounds = graph.Bounds;
                ToolStripItem item = ((ToolStripMenuItem)fm.MainMenuStrip.Items["ViewToolStripMenuItem"]).DropDownItems["GraphOnlyToolStripMenuItem"];

                // The same menu item toggles graph-only on and off.
                item.PerformClick();
                Assert.False(digital.Visible);
                Assert.True(graph.Width > bounds.Width);

                item.PerformClick();
                Assert.True(digital.Visible);
                Assert.Equal(bounds, graph.Bounds);
            });
        }
    }
}
