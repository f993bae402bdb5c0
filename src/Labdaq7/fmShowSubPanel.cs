/*
 * Shows one dataset's graph panels on a single tab page of a top-most form and redraws them on a
 * timer. The constructor only stores handles. Load titles the form, builds the dataset's
 * sub-window configuration, creates two groups of panel controls (GPanelCtrl and GPanelCtrl2) from
 * consecutive WinGpanelHandle entries, sizes them from the tab page's client area and starts the
 * timer. Resize lays out the same panels again once Load has finished. Each tick waits until every
 * channel in the dataset's channel group holds data, redraws the panels and, under auto X
 * scrolling, scrolls and aligns their graphs before redrawing them again.
 */
using System;
using Talrabex;
using System.Drawing;
using System.Windows.Forms;

namespace Labdaq7
{
    public partial class fmShowSubPanel : Form
    {
        /// <summary>
        /// Each group has 16 fixed slots, and every loop indexes entries 0 to WinGPanelNum-1 or
        /// WinGPanelNum2-1, so those counts must not exceed 16.
        /// </summary>
        private GPanelCtrl [] GpanelCtrls = new GPanelCtrl[16];
        private GPanelCtrl2[] GpanelCtrls2 = new GPanelCtrl2[16];

        /// <summary>
        /// True from construction until the end of Load, while the panel arrays are still empty.
        /// </summary>
        private bool EventOff;

        /// <summary>
        /// DsHandle selects the entry of clsDataset.Datasets whose title, layout, panel handles and
        /// channel group drive every method here.
        /// </summary>
        public int DsHandle;
        public int GpHandle;
        public int GrHandle;
        public int CgHandle;
        public int WinHandle;


        public fmShowSubPanel(int dsHandle, int gpHandle, int grHandle, int cgHandle, int winHandle)
        {
            // Set before InitializeComponent so Resize events raised by its sizing return early.
            EventOff = true;

            InitializeComponent();

            DsHandle = dsHandle;
            GpHandle = gpHandle;
            GrHandle = grHandle;
            CgHandle = cgHandle;
            WinHandle = winHandle;
        }

        private void fmShowSubPanel_Load(object sender, EventArgs e)
        {
            this.Text = clsDataset.Datasets[DsHandle].Title;
            // Runs before the panels are created, because creation reads WinGPanelNum,
            // WinGPanelNum2 and WinGpanelHandle from this dataset.
            clsDataset.CreateSubWindowConfigSingleTopDigital(DsHandle);

            CreateGraphCtrlToTab();
            tabControl1.SelectedIndex = 0;
            // The timer starts only now, because Tick indexes panels that CreateGraphCtrlToTab has
            // just filled in.
            UpdateDeviceStatusTimer.Enabled = true;

            EventOff = false;
        }

        private void fmShowSubPanel_Resize(object sender, EventArgs e)
        {
            // Auto scaling in InitializeComponent resizes the form before Load makes the page.
            if (EventOff) return;
            ResizeMainform();
        }

        private void fmShowSubPanel_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void fmShowSubPanel_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Recomputes each panel's rectangle from the tab page's current client area. The second
        /// argument picks the group (0 for GPanelCtrl, 1 for GPanelCtrl2), and Invalidate repaints
        /// each panel at its new size.
        /// </summary>
        private void ResizeMainform()
        {
            int i;
            Rectangle mainRect = tabControl1.TabPages[0].ClientRectangle;
            Rectangle rect;

            for ( i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i )
            {
                rect = clsDataset.GetGPanelCtrlRectangleWin(DsHandle, 0, i, mainRect);
                GpanelCtrls[i].Location = new Point(rect.X, rect.Y);
                GpanelCtrls[i].Size = new Size(rect.Width, rect.Height);
                GpanelCtrls[i].Invalidate();
            }

            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
            {
                rect = clsDataset.GetGPanelCtrlRectangleWin(DsHandle, 1, i, mainRect);
                GpanelCtrls2[i].Location = new Point(rect.X, rect.Y);
                GpanelCtrls2[i].Size = new Size(rect.Width, rect.Height);
                GpanelCtrls2[i].Invalidate();
            }

        }

        private void UpdateDeviceStatusTimer_Tick(object sender, EventArgs e)
        {
            // The timer stays off while the tick works and is switched back on at both exits, so
            // the interval counts from the end of the work.
            UpdateDeviceStatusTimer.Enabled = false;

            int chanGHandle = clsDataset.Datasets[DsHandle].ChannelGroupHandle;
            int graphHandle;
            int i, k;

            bool FillDataChannel = true;
            double maxX;
            int maxPos;

            // A single channel with DataNum of 0 or less skips the whole tick. For example, with
            // four channels and the third one empty, nothing is drawn and the timer simply
            // restarts. With zero channels the loop does not run, and drawing goes ahead.
            for (k = 0; k < MsrChannel.GDataChannel[chanGHandle].ChannelNum; k++)
            {
                if (MsrChannel.DataChannel[chanGHandle, k].DataNum <= 0)
                {
                    FillDataChannel = false;
                    break;
                }
            }
            if (FillDataChannel == false)
            {
                UpdateDeviceStatusTimer.Enabled = true;
                return;
            }


            // Panels are drawn before any scrolling, and the scrolling branch below refreshes them
            // a second time.
            DrawAdWave();

            if (DaqControl.SamplingFreeRun == 0 && DaqControl.AutoXScrollOn)
            {
                // Runs on through both panel loops, so the second group's entries in
                // WinGpanelHandle follow the first group's, as CreateGpanelControl made them.
                int gctrlHandle = 0;
                int j;

                // For each first-group panel, every channel's bottom grid takes its range from the
                // channel data, scrolls its X position and moves the grid to match.
                for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i)
                {
                    graphHandle = clsDataset.Datasets[DsHandle].WinGpanelHandle[gctrlHandle];
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle,
                            GraphDef.enumGridClass.Bottom);
                        GraphCom.AutoScrollGraphXpos(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle);
                        GraphCom.MoveGraphGridByPosition(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle,
                            GraphDef.enumGridClass.Bottom);
                    }

                    // Every channel is brought to the furthest division position. For example,
                    // positions 3, 5 and 4 all become 5 and their grids are moved again. Because
                    // maxPos starts at 0, negative positions become 0.
                    maxPos = 0;
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        if (GraphCom.GraphConfig[graphHandle, j].XDataDivPos > maxPos)
                            maxPos = GraphCom.GraphConfig[graphHandle, j].XDataDivPos;
                    }
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        GraphCom.GraphConfig[graphHandle, j].XDataDivPos = maxPos;
                        GraphCom.MoveGraphGridByPosition(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle,
                            GraphDef.enumGridClass.Bottom);
                    }

                    // XDataMax is aligned the same way. For example, maxima of 10.0 and 12.5 both
                    // become 12.5, and because maxX starts at 0, all-negative maxima become 0.
                    maxX = 0;
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        if (GraphCom.GraphConfig[graphHandle, j].XDataMax > maxX)
                            maxX = GraphCom.GraphConfig[graphHandle, j].XDataMax;
                    }
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        GraphCom.GraphConfig[graphHandle, j].XDataMax = maxX;
                    }

                    // The panel copies the updated shared GraphCom settings and is then repainted.
                    GpanelCtrls[i].MoveGrconFromGraphCom();
                    GpanelCtrls[i].Invalidate();
                    GpanelCtrls[i].RefreshAllGraph();

                    gctrlHandle++;
                }

                // Second-group panels are scrolled channel by channel, but their XDataDivPos and
                // XDataMax are not aligned.
                for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
                {
                    graphHandle = clsDataset.Datasets[DsHandle].WinGpanelHandle[gctrlHandle];
                    for (j = 0; j < MsrChannel.GDataChannel[chanGHandle].ChannelNum; j++)
                    {
                        GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle,
                            GraphDef.enumGridClass.Bottom);
                        GraphCom.AutoScrollGraphXpos(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle);
                        GraphCom.MoveGraphGridByPosition(ref GraphCom.GraphConfig[graphHandle, j], chanGHandle,
                            GraphDef.enumGridClass.Bottom);
                    }

                    GpanelCtrls2[i].MoveGrconFromGraphCom();
                    GpanelCtrls2[i].Invalidate();
                    GpanelCtrls2[i].RefreshAllGraph();

                    gctrlHandle++;
                }

            }

            switch (DaqControl.MsrStatus())
            {
                case DaqControl.enumMsrStatus.Idle:
                    break;
                case DaqControl.enumMsrStatus.TriggerWait:
                    break;
                case DaqControl.enumMsrStatus.TriggerOn:
                    break;
                case DaqControl.enumMsrStatus.SampleEnd:
                    break;
                case DaqControl.enumMsrStatus.SampleStop:
                    break;
                case DaqControl.enumMsrStatus.SampleError:
                    break;
            }


            UpdateDeviceStatusTimer.Enabled = true;

        }

        /// <summary>
        /// Repaints every panel in both groups. It runs only after Tick has found data in every
        /// channel.
        /// </summary>
        private void DrawAdWave()
        {
            int i;

            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i)
            {
                GpanelCtrls[i].Invalidate();
                GpanelCtrls[i].RefreshAllGraph();
            }
            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
            {
                GpanelCtrls2[i].Invalidate();
                GpanelCtrls2[i].RefreshAllGraph();
            }


        }

        /// <summary>
        /// The page is added first because CreateGpanelControl sizes its panels from
        /// TabPages[0].ClientRectangle.
        /// </summary>
        private void CreateGraphCtrlToTab()
        {
            TabPage page = new TabPage(clsDataset.Datasets[DsHandle].Title);
            tabControl1.TabPages.Add(page);

            CreateGpanelControl();

            AddGPanelControlToTab();
            UpdateGPanelControl();

        }


        /// <summary>
        /// Builds both panel groups. k runs on across both loops, so with WinGPanelNum 2 and
        /// WinGPanelNum2 3, the first group takes WinGpanelHandle[0] and [1] and the second takes
        /// [2], [3] and [4].
        /// </summary>
        private void CreateGpanelControl()
        {
            int i, j, k;
            Rectangle mainRect = new Rectangle();

            mainRect = tabControl1.TabPages[0].ClientRectangle;
            k = 0;

            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i)
            {
                j = clsDataset.Datasets[DsHandle].WinGpanelHandle[k];
                GpanelCtrls[i] = new GPanelCtrl(DsHandle, j);
                Rectangle rect = clsDataset.GetGPanelCtrlRectangleWin(DsHandle, 0, i, mainRect);
                GpanelCtrls[i].BorderStyle = BorderStyle.None;
                GpanelCtrls[i].Location = new Point(rect.X, rect.Y);
                // The "00" format pads the index to two digits, so i = 3 gives "gpaneCtrl03".
                GpanelCtrls[i].Name = "gpaneCtrl" + i.ToString("00");
                GpanelCtrls[i].Size = new Size(rect.Width, rect.Height);
                ++k;

            }

            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
            {
                j = clsDataset.Datasets[DsHandle].WinGpanelHandle[k];
                GpanelCtrls2[i] = new GPanelCtrl2(DsHandle, j);
                Rectangle rect = clsDataset.GetGPanelCtrlRectangleWin(DsHandle, 1, i, mainRect);
                GpanelCtrls2[i].BorderStyle = BorderStyle.None;
                GpanelCtrls2[i].Location = new Point(rect.X, rect.Y);
                GpanelCtrls2[i].Name = "gpaneCtrl2" + i.ToString("00");
                GpanelCtrls2[i].Size = new Size(rect.Width, rect.Height);
                ++k;
            }

        }

        private void AddGPanelControlToTab()
        {
            int i;

            tabControl1.TabPages[0].Text = clsDataset.Datasets[DsHandle].Title;
            // The back color comes from the shared clsComBase configuration rather than from this
            // dataset.
            tabControl1.TabPages[0].BackColor = clsComBase.ComBaseConfig.MainTabBackColor;

            // First-group panels are added before second-group ones.
            for ( i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i)
            {
                this.tabControl1.TabPages[0].Controls.Add(GpanelCtrls[i]);
            }
            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
            {
                this.tabControl1.TabPages[0].Controls.Add(GpanelCtrls2[i]);
            }

        }

        /// <summary>
        /// UpdateGrCtrl runs only after every panel has been placed on the tab page.
        /// </summary>
        private void UpdateGPanelControl()
        {
            int i;

            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum; ++i)
            {
                GpanelCtrls[i].UpdateGrCtrl();
            }
            for (i = 0; i < clsDataset.Datasets[DsHandle].WinGPanelNum2; ++i)
            {
                GpanelCtrls2[i].UpdateGrCtrl();
            }

        }


    }
}
