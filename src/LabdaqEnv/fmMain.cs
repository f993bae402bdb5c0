/*
 * Main window that shows each dataset on its own tab, with main graph panels (GPanelCtrl) and sub
 * panels (GPanelCtrl2) laid out from clsDataset rectangles. Each tab's TabPage.Tag holds the
 * dataset handle, which is also the first index into both control arrays. The acquisition dataset
 * (clsDataset.CurAdDsHandle) is driven by the start and stop buttons. A timer polls the device
 * status, redraws that dataset's panels while MsrRunning is set, and handles the end of a run
 * once: it closes the device and may autosave a CSV. The static helpers open files or build
 * derived datasets and return a handle or -1; ShowNewDataset then fits the graphs and adds the
 * tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Labdaq7;
using Talrabex;

namespace LabdaqEnv
{
    /// <summary>
    /// メインウインドウ (データセット毎のタブにグラフパネルとデジタルパネルを置く)
    /// </summary>
    public partial class fmMain : Form
    {
        /// <summary>
        /// Message log, created in fmMain_Load; every handler that calls DrawMessage depends on
        /// Load having run first.
        /// </summary>
        private MsrMessage Message;

        // データセット毎、パネル毎のコントロール
        private GPanelCtrl[,] GpanelCtrls = new GPanelCtrl[clsDataset.DATASET_MAX, clsDataset.GPANEL_SUB_MAX];
        /// <summary>
        /// Sub panel i of a dataset is built from GpanelHandle[GPanelNum + i], because the main
        /// panels occupy the first GPanelNum handles.
        /// </summary>
        private GPanelCtrl2[,] GpanelCtrls2 = new GPanelCtrl2[clsDataset.DATASET_MAX, clsDataset.GPANEL_SUB_MAX];

        /// <summary>
        /// Set only after StartButton has started sampling successfully, and cleared by the timer
        /// when the device stops. It gates the redraw and makes the end-of-run handling run once
        /// per run.
        /// </summary>
        private bool MsrRunning = false;

        public fmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Message object is created before the first DrawMessage call, and the timer is
        /// enabled last, so no tick runs before the window is set up.
        /// </summary>
        private void fmMain_Load(object sender, EventArgs e)
        {
            this.Text = clsComBase.APP_TITLE + " " + clsComBase.APP_VER;
            TitleLabel.Text = clsComBase.APP_TITLE;
            TitlePanel.BackColor = clsComBase.TitlePanelBackColor;
            TitlePanel.Visible = clsComBase.ComBaseConfig.TitleHeaderOn;
            MsrControlPanel.BackColor = clsComBase.MsrContorlPanelBackColor;

            Message = new MsrMessage(MessageTextBox, MessagePanel,
                clsComBase.ComBaseConfig.LogMessageLinenum, clsComBase.ComBaseConfig.LogMessageSaveOn);
            MessagePanel.Visible = clsComBase.ComBaseConfig.LogMessageBoxOn;

            AddDatasetTab(clsDataset.CurAdDsHandle);
            Message.DrawMessage("センサーデバイス " + OmuronEnv.BoardConfig.PortNumber.ToString() + " 台");
            StatusLabel.Text = DaqControl.MsrStatusString();
            UpdateTimer.Enabled = true;
        }

        /// <summary>
        /// The timer is stopped first so that a tick cannot redraw or close the device during
        /// shutdown.
        /// </summary>
        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateTimer.Enabled = false;
            if (DaqControl.IsDeviceMsrOn())
            {
                // Requests the stop, then polls every 10 ms on the form's thread until the device
                // reports that it is off. Only then is the device closed and the program shut
                // down.
                DaqControl.SamplingStop = true;
                while (DaqControl.IsDeviceMsrOn())
                {
                    System.Threading.Thread.Sleep(10);
                }
            }
            OmuronEnv.CloseDevice();
            Program.Shutdown();
        }

        private void fmMain_Resize(object sender, EventArgs e)
        {
            // Lays out every tab, not only the visible one. The cast requires each page's Tag to
            // be an int handle, which AddDatasetTab sets.
            foreach (TabPage page in tabControl1.TabPages)
            {
                PlaceGPanelControl((int)page.Tag, page);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// データセットのタブを作り、パネルを置く
        /// </summary>
        public void AddDatasetTab(int ds)
        {
            int i;
            // The handle in Tag is what RemoveDatasetTab, CurrentDsHandle and the resize handler
            // use to find the dataset of a page.
            TabPage page = new TabPage(clsDataset.Datasets[ds].Title);
            page.Tag = ds;
            page.BackColor = clsComBase.ComBaseConfig.MainTabBackColor;
            tabControl1.TabPages.Add(page);

            // GpanelHandle は主パネル、続いて副パネルの順
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
                GpanelCtrls[ds, i] = new GPanelCtrl(ds, clsDataset.Datasets[ds].GpanelHandle[i]);
                GpanelCtrls[ds, i].Name = "gpaneCtrl" + i.ToString("00");
                page.Controls.Add(GpanelCtrls[ds, i]);
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                // Example: with GPanelNum = 2 and GPanelNum2 = 3, the sub panels 0, 1 and 2 take
                // GpanelHandle[2], [3] and [4].
                GpanelCtrls2[ds, i] = new GPanelCtrl2(ds, clsDataset.Datasets[ds].GpanelHandle[clsDataset.Datasets[ds].GPanelNum + i]);
                GpanelCtrls2[ds, i].Name = "gpaneCtrl2" + i.ToString("00");
                // Only sub panels raise the menu event that opens a separate window.
                GpanelCtrls2[ds, i].GPanel2Menu1Click += new GraphDef.GPanel2Menu1ClickHandler(GPanel2Menu1Click);
                page.Controls.Add(GpanelCtrls2[ds, i]);
            }
            // Placement runs after all controls are added and before UpdateGrCtrl, so each control
            // already has its laid-out size when it is updated.
            PlaceGPanelControl(ds, page);
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
                GpanelCtrls[ds, i].UpdateGrCtrl();
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GpanelCtrls2[ds, i].UpdateGrCtrl();
            }
            // Selecting the new tab makes CurrentDsHandle return this dataset.
            tabControl1.SelectedTab = page;
        }

        /// <summary>
        /// データセットのタブを閉じる
        /// </summary>
        public void RemoveDatasetTab(int ds)
        {
            // Only the first tab whose Tag matches is removed. The loop breaks right after Remove,
            // so it never continues over the changed collection. If no tab matches, nothing
            // happens.
            foreach (TabPage page in tabControl1.TabPages)
            {
                if ((int)page.Tag == ds)
                {
                    tabControl1.TabPages.Remove(page);
                    page.Dispose();
                    break;
                }
            }
        }

        private void PlaceGPanelControl(int ds, TabPage page)
        {
            int i;
            Rectangle rect;
            // Rectangles are derived from the page's current client area, which is why the resize
            // handler calls this method again.
            Rectangle mainRect = page.ClientRectangle;

            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
                // The second argument selects the panel group: 0 for main panels and 1 for sub
                // panels. It uses the current GPanelNum2, so a smaller count after the graph-only
                // toggle places fewer sub panels.
                rect = clsDataset.GetGPanelCtrlRectangle(ds, 0, i, mainRect);
                GpanelCtrls[ds, i].Location = new Point(rect.X, rect.Y);
                GpanelCtrls[ds, i].Size = new Size(rect.Width, rect.Height);
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                rect = clsDataset.GetGPanelCtrlRectangle(ds, 1, i, mainRect);
                GpanelCtrls2[ds, i].Location = new Point(rect.X, rect.Y);
                GpanelCtrls2[ds, i].Size = new Size(rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// デジタルパネルの「別ウインドウにする」
        /// </summary>
        private void GPanel2Menu1Click(object sender, GraphDef.GPanel2Menu1ClickArgs e)
        {
            // Panel, graph and channel come from the clicked sub panel's event args.
            fmShowSubPanel fm = new fmShowSubPanel(e.DsHandle, e.GPanelNo, e.GraphNo, e.GChannelNo, 0);
            // 別ウインドウの中のデジタルパネルは「別ウインドウにする」を出さない (その GPanelCtrl2_Load が見るので表示の前に設定する)
            clsDataset.Datasets[e.DsHandle].SubWindowIndex = fm.WinHandle;
            // When the window closes, the index is set back to -1, so it no longer refers to the
            // closed window.
            fm.FormClosed += (s, a) => clsDataset.Datasets[e.DsHandle].SubWindowIndex = -1;
            fm.Show();
        }

        /// <summary>
        /// 表示中のタブのデータセット
        /// </summary>
        private int CurrentDsHandle()
        {
            // Assumes a tab is selected; SelectedTab is null when the tab control has no pages.
            return (int)tabControl1.SelectedTab.Tag;
        }

        /// <summary>
        /// データ一覧のウインドウ
        /// </summary>
        private SheetCtrl ShowDataListWindow(string title)
        {
            Form fm = new Form();
            // The sheet is bound to the current tab's channel group, even when it is used to show
            // a CSV file from disk.
            SheetCtrl sheet = new SheetCtrl(clsDataset.Datasets[CurrentDsHandle()].ChannelGroupHandle);
            fm.Text = title;
            fm.Size = new Size(900, 600);
            sheet.Dock = DockStyle.Fill;
            fm.Controls.Add(sheet);
            // The window is shown before any content is loaded; callers fill the returned sheet
            // afterwards.
            fm.Show();
            return sheet;
        }

        /// <summary>
        /// 表示中データセットのデータ一覧
        /// </summary>
        internal SheetCtrl ShowDataList()
        {
            SheetCtrl sheet = ShowDataListWindow(clsDataset.Datasets[CurrentDsHandle()].Title);
            // Loads the measured data after the window is open.
            sheet.LoadMsrDataList();
            return sheet;
        }

        private void DataListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDataList();
        }

        private void CsvListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = clsComBase.DataSaveFolder;
            dlg.Filter = "CSV (*.csv)|*.csv|すべてのファイル|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The file path doubles as the window title.
                ShowDataListWindow(dlg.FileName).LoadTextFile(dlg.FileName, SheetCtrl.enumTextFileDelimiter.Csv, 0, 0);
            }
        }

        /// <summary>
        /// 表示中データセットのグラフの印刷 (1ページずつ clsPrintGraph が描く)
        /// </summary>
        internal System.Drawing.Printing.PrintDocument CreatePrintDocument()
        {
            // The handle is captured once, so the document keeps printing this dataset even if
            // another tab is selected later.
            int ds = CurrentDsHandle();
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            doc.DocumentName = clsDataset.Datasets[ds].Title;
            // ページ数は1ページ目で求め直す
            doc.BeginPrint += (s, a) => clsPrintGraph.PageInitial = false;
            doc.PrintPage += (s, a) =>
            {
                clsPrintGraph.PrintGraph(ds, a);
                // Example: if PageCurrent becomes 3 after a page is drawn and PageMax is 3,
                // HasMorePages is false and the run ends.
                clsPrintGraph.PageCurrent++;
                a.HasMorePages = clsPrintGraph.PageCurrent < clsPrintGraph.PageMax;
            };
            return doc;
        }

        private void PrintPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = CreatePrintDocument();
            dlg.ShowDialog();
        }

        /// <summary>
        /// 計測データセットをグラフだけの表示にする / 元に戻す
        /// </summary>
        private void GraphOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Always acts on the acquisition dataset, whichever tab is selected. The Checked state
            // of the menu item chooses which clsComBase call applies.
            int ds = clsDataset.CurAdDsHandle;
            if (GraphOnlyToolStripMenuItem.Checked)
            {
                clsComBase.ChangeDatasetMainWindowView(ds);
            }
            else
            {
                clsComBase.BackupDatasetMainWindowView(ds);
            }
            // 表示しなくなったパネルを隠し、残りを置き直す
            for (int i = 0; i < clsDataset.GPANEL_SUB_MAX; i++)
            {
                if (GpanelCtrls2[ds, i] != null)
                {
                    GpanelCtrls2[ds, i].Visible = i < clsDataset.Datasets[ds].GPanelNum2;
                }
            }
            foreach (TabPage page in tabControl1.TabPages)
            {
                // Re-lays out only the acquisition tab with the updated panel counts.
                if ((int)page.Tag == ds)
                {
                    PlaceGPanelControl(ds, page);
                }
            }
        }

        /// <summary>
        /// 計測データセットのパネルを最新データで描き直す
        /// </summary>
        private void RefreshAdPanels()
        {
            int ds = clsDataset.CurAdDsHandle;
            int cg = clsDataset.Datasets[ds].ChannelGroupHandle;
            int i, j, gp;

            // Updates the shared GraphConfig before the controls read it. Graph j of each panel
            // handle is paired with channel j. Because AutoXScrollOn is part of the inner loop
            // condition, the inner loop runs zero times when auto scroll is off.
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                gp = clsDataset.Datasets[ds].GpanelHandle[i];
                for (j = 0; DaqControl.AutoXScrollOn && j < MsrChannel.GDataChannel[cg].ChannelNum; j++)
                {
                    // Order matters: the bottom grid's range is set from the channel data, then
                    // grid controls are derived from the divisions, then X is scrolled, and
                    // finally the grid is moved to the new position.
                    GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref GraphCom.GraphConfig[gp, j], cg,
                        GraphDef.enumGridClass.Bottom);
                    GraphCom.SetGraphGridControlItemByDiv(ref GraphCom.GraphConfig[gp, j], cg, GraphDef.enumGridClass.Bottom);
                    GraphCom.AutoScrollGraphXpos(ref GraphCom.GraphConfig[gp, j], cg);
                    GraphCom.MoveGraphGridByPosition(ref GraphCom.GraphConfig[gp, j], cg,
                        GraphDef.enumGridClass.Bottom);
                }
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
                // Each control copies the updated GraphConfig values before redrawing.
                GpanelCtrls[ds, i].MoveGrconFromGraphCom();
                GpanelCtrls[ds, i].RefreshAllGraph();
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GpanelCtrls2[ds, i].MoveGrconFromGraphCom();
                GpanelCtrls2[ds, i].RefreshAllGraph();
            }
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // The status text is refreshed on every tick, even when no run is active.
            StatusLabel.Text = DaqControl.MsrStatusString();
            if (!MsrRunning)
            {
                return;
            }
            // The panels are redrawn before the stop check, so the last samples of a run are still
            // drawn.
            RefreshAdPanels();
            if (!DaqControl.IsDeviceMsrOn())
            {
                // 計測終了
                MsrRunning = false;
                OmuronEnv.CloseDevice();
                Message.DrawMessage(DaqControl.MsrStatusString());
                if (clsSaveDataFile.AutoSaveConfig.SaveOn)
                {
                    // The name is folder, backslash, AutoSaveFile prefix, a 14-digit timestamp
                    // from year down to second, then .csv. Saves made in different seconds
                    // therefore get different names.
                    string fname = clsComBase.DataSaveFolder + "\\" + DaqControl.MsrToolBase.AutoSaveFile
                        + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                    SaveAdData(fname, true);
                }
            }
        }

        /// <summary>
        /// 計測データをCSVで保存する
        /// </summary>
        internal void SaveAdData(string fname, bool autosave)
        {
            // Always saves the acquisition dataset's channel group, whatever tab is shown.
            int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;
            bool res;

            // Selects channels 0 to ChannelNum - 1 for saving. Example: 8 channels gives the range
            // 0 to 7.
            MsrFile.SetSaveChannelInfo(0, MsrChannel.GDataChannel[cg].ChannelNum - 1);
            if (autosave)
            {
                res = DaqControl.AutoSaveDataTextFile(fname, false, cg);
            }
            else
            {
                res = DaqControl.SaveDataTextFile(fname, false, cg);
            }
            // The result and the file name are logged for both the manual and the automatic save.
            Message.DrawMessage((res ? "保存しました >" : "保存できませんでした >") + fname);
        }

        /// <summary>
        /// センサーボードを検索し、計測データセットを作り直す
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            // Ignored while measuring.
            if (DaqControl.IsDeviceMsrOn())
            {
                return;
            }
            OmuronEnv.GetSensorDeviceList();
            Message.DrawMessage("センサーデバイス " + OmuronEnv.BoardConfig.PortNumber.ToString() + " 台");
            // The device count may have changed, so the acquisition dataset and its tab are
            // rebuilt.
            RebuildAdDataset();
        }

        private void RebuildAdDataset()
        {
            // The tab is removed while CurAdDsHandle still names the old dataset. The new handle
            // is stored before AddDatasetTab, so the timer and buttons from then on use the new
            // dataset.
            RemoveDatasetTab(clsDataset.CurAdDsHandle);
            clsDataset.DeleteDataSet(clsDataset.CurAdDsHandle);
            int ds = clsDataset.CreateDataSet(clsComBase.APP_TITLE, "", clsDataset.DSTYPE_AD, 0, 0, 0);
            clsDataset.CurAdDsHandle = ds;
            Program.SetupDatasetPanels(ds);
            AddDatasetTab(ds);
        }

        private void DeviceConfigButton_Click(object sender, EventArgs e)
        {
            if (DaqControl.IsDeviceMsrOn())
            {
                return;
            }
            fmDeviceConfig fm = new fmDeviceConfig();
            // Rebuilds only if the dialog is confirmed with OK.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                RebuildAdDataset();
            }
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            // A second start while the device is measuring is ignored.
            if (DaqControl.IsDeviceMsrOn())
            {
                return;
            }
            int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;

            if (OmuronEnv.OpenDevice() == false)
            {
                Message.DrawMessage("使用計測センサーデバイスが設定されていません、またはありません");
                return;
            }
            // If this check fails, the device opened above is closed and the method returns
            // without a message.
            if (OmuronEnv.CheckSamplingStart() == false)
            {
                OmuronEnv.CloseDevice();
                return;
            }
            // The channel group is reset and the start time is recorded before sampling begins.
            MsrChannel.InitialChannelGroupAD(cg);
            MsrChannel.InitialChannelGroupArOperation(cg);
            DaqControl.SetupDataChannelStartTime(DateTime.Now);
            if (OmuronEnv.StartSampling() == false)
            {
                OmuronEnv.CloseDevice();
                return;
            }
            // Set only after a successful start, so the timer begins redrawing and can later
            // detect the end of the run.
            MsrRunning = true;
            Message.DrawMessage("計測開始");
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            // Only raises the stop flag. The timer sees the device go off and then closes it and
            // autosaves.
            DaqControl.SamplingStop = true;
        }

        private void SaveCsvButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = clsComBase.DataSaveFolder;
            dlg.Filter = "CSV (*.csv)|*.csv";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SaveAdData(dlg.FileName, false);
            }
        }

        private void ZeroBaseOnButton_Click(object sender, EventArgs e)
        {
            // Applies to the acquisition channel group; the off call below takes no group.
            DaqControl.SetZeroBaseScaling(clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle);
            Message.DrawMessage("ゼロベースをオンにしました");
        }

        private void ZeroBaseOffButton_Click(object sender, EventArgs e)
        {
            DaqControl.ResetZeroBaseScaling();
            Message.DrawMessage("ゼロベースをオフにしました");
        }

        // ---- データセットとデータファイル (ファイル、データセット メニュー) ----

        /// <summary>
        /// データファイルを開いてデータセットを作る。種類は拡張子で決める。開けなければ -1
        /// </summary>
        internal static int OpenDataFile(string fname)
        {
            // The dataset title is the file name without its folder; the full path is passed
            // separately to CreateDataSet.
            string title = System.IO.Path.GetFileName(fname);
            int h;

            if (!System.IO.File.Exists(fname))
            {
                return -1;
            }
            // The extension is lowercased, so ".CSV" and ".csv" take the same branch. Any
            // extension not listed returns -1.
            switch (System.IO.Path.GetExtension(fname).ToLower())
            {
                case ".dat":
                    h = MsrFile.AddLabHandle(fname);
                    // Each branch follows the same pattern: get a file handle, load the header,
                    // and remove the handle again if the header fails to load, so a failed open
                    // does not keep the handle.
                    if (h == -1)
                    {
                        return -1;
                    }
                    if (!MsrFile.LoadHeaderLabdaqFile(h))
                    {
                        MsrFile.RemoveLabHandle(h);
                        return -1;
                    }
                    return clsDataset.CreateDataSet(title, fname, clsDataset.DSTYPE_LABDAQ, h, 0, 0);
                case ".csv":
                case ".txt":
                    h = MsrFile.AddTextHandle(fname);
                    if (h == -1)
                    {
                        return -1;
                    }
                    // 区切りはファイルから判定する (タブでなければコンマ)
                    MsrFile.LoadTextConfig[h].FileType = MyCsBase.CheckTextFileDelimiter(fname) == 1 ?
                        MsrFile.enumTextFileType.Tab : MsrFile.enumTextFileType.Csv;
                    if (!MsrFile.LoadHeaderLabdaqTextFile(fname, h))
                    {
                        MsrFile.RemoveTextHandle(h);
                        return -1;
                    }
                    return clsDataset.CreateDataSet(title, fname, clsDataset.DSTYPE_TEXT, h, 0, 0);
                case ".mat":
                    h = MsrFile.AddMatHandle(fname);
                    if (h == -1)
                    {
                        return -1;
                    }
                    if (!MsrFile.LoadHeaderMatlabFile(h))
                    {
                        MsrFile.RemoveMatHandle(h);
                        return -1;
                    }
                    return clsDataset.CreateDataSet(title, fname, clsDataset.DSTYPE_MATLAB, h, 0, 0);
                case ".bin":
                    h = MsrFile.AddChartHandle(fname);
                    if (h == -1)
                    {
                        return -1;
                    }
                    if (!MsrFile.LoadHeaderLabChartFile(h))
                    {
                        MsrFile.RemoveChartHandle(h);
                        return -1;
                    }
                    return clsDataset.CreateDataSet(title, fname, clsDataset.DSTYPE_LABCHART, h, 0, 0);
                case ".edf":
                case ".bdf":
                    // EDF and BDF load in one call that already returns the handle.
                    h = MsrFile.LoadDataEdfFile(fname);
                    if (h == -1)
                    {
                        return -1;
                    }
                    return clsDataset.CreateDataSet(title, fname, clsDataset.DSTYPE_EDF, h, 0, 0);
            }
            return -1;
        }

        /// <summary>
        /// データセットを拡張子の形式 (.csv .dat .mat .bin) で保存する
        /// </summary>
        internal static bool SaveDatasetFile(int ds, string fname)
        {
            int cg = clsDataset.Datasets[ds].ChannelGroupHandle;
            int type;

            // Only .csv, .dat, .mat and .bin map to a type; .txt, although accepted when opening,
            // returns false here.
            switch (System.IO.Path.GetExtension(fname).ToLower())
            {
                case ".csv": type = clsDataset.DSTYPE_TEXT; break;
                case ".dat": type = clsDataset.DSTYPE_LABDAQ; break;
                case ".mat": type = clsDataset.DSTYPE_MATLAB; break;
                case ".bin": type = clsDataset.DSTYPE_LABCHART; break;
                default: return false;
            }
            // 保存設定を作らない種類 (サンプル波形、EDF、FFT) はチャンネル数 0 のまま
            MsrFile.SaveTextConfig.ChannelNum = 0;
            MsrFile.SetupSaveFileConfig(ds, type);
            // A count still at 0 after the setup call means this dataset type cannot be saved.
            if (MsrFile.SaveTextConfig.ChannelNum == 0)
            {
                return false;
            }
            try
            {
                switch (type)
                {
                    case clsDataset.DSTYPE_TEXT:
                        return MsrFile.SaveDataTextFile(fname, false, cg);
                    case clsDataset.DSTYPE_LABDAQ:
                        return MsrFile.SaveLaBDAQDataFile(fname, cg);
                    case clsDataset.DSTYPE_MATLAB:
                        return MsrFile.SaveDataMatlabFile(fname, MsrFile.SaveTextConfig.MatDatatype, cg);
                    default:
                        // Only .bin can reach the default case, because the first switch admits
                        // just four types.
                        return MsrFile.SaveDataLabChartFile(fname, MsrFile.SaveTextConfig.ChartDataType, cg);
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// データセットを閉じる (計測データセットは閉じない)
        /// </summary>
        internal static bool CloseDataset(int ds)
        {
            // Returns false for the acquisition dataset; the caller reports this and keeps the
            // tab.
            if (ds == clsDataset.CurAdDsHandle)
            {
                return false;
            }
            // EDFは同じファイルを開き直せるようにファイル名も解放する
            if (clsDataset.Datasets[ds].DataType == clsDataset.DSTYPE_EDF)
            {
                MsrFile.RemoveEdfHandle(clsDataset.Datasets[ds].DataTypeHandle);
            }
            // パネルの設定は次に作るデータセットに持ち越さない
            for (int i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GraphCom.InitialGPanel(clsDataset.Datasets[ds].GpanelHandle[i]);
            }
            clsDataset.DeleteDataSet(ds);
            // The caller removes the tab only after this returns true.
            return true;
        }

        /// <summary>
        /// データセットを作る: サンプル波形、信号生成、または srcDs の入力チャンネルからフィルタ、積分、FFT
        /// (設定はコードの初期値、サンプリング周波数は入力データセットの間隔から)。作れなければ -1
        /// </summary>
        internal static int CreateDerivedDataset(int dsType, int srcDs)
        {
            string title;
            int ch;
            int cg = clsDataset.Datasets[srcDs].ChannelGroupHandle;
            // Sampling frequency is the reciprocal of the source interval. Example: an interval of
            // 0.001 s gives 1000 Hz.
            double sfreq = 1d / MsrChannel.GDataChannel[cg].Interval;

            switch (dsType)
            {
                case clsDataset.DSTYPE_FILTER:
                    DspFiler.MainConfig.InputDsHandle = srcDs;
                    // Only the filter receives the frequency directly; the integral takes none.
                    DspFiler.SetMainConfigSamplingFreq(sfreq);
                    ch = DspFiler.MainConfig.InputChannel;
                    title = DspFiler.MainConfig.OutputDsTitle;
                    break;
                case clsDataset.DSTYPE_INTEGRAL:
                    DspFiler.IntegralConfig.InputDsHandle = srcDs;
                    ch = DspFiler.IntegralConfig.InputChannel;
                    title = DspFiler.IntegralConfig.OutputDsTitle;
                    break;
                case clsDataset.DSTYPE_FFT:
                    FftAnalyze.FftAnalyzeConfig.InputDsHandle = srcDs;
                    // The FFT's maximum frequency is derived from the sampling frequency; the
                    // setup call then fills the remaining FFT settings from that value and the
                    // frame size.
                    FftAnalyze.FftAnalyzeConfig.MaxFreq = FftAnalyze.GetMaxFreqFromSampleFreq(sfreq);
                    FftAnalyze.SetupSamplingConfig(FftAnalyze.FftAnalyzeConfig.MaxFreq, FftAnalyze.FftAnalyzeConfig.FrameSize,
                        out FftAnalyze.FftAnalyzeConfig.SamplingFreq, out FftAnalyze.FftAnalyzeConfig.SamplingTime,
                        out FftAnalyze.FftAnalyzeConfig.FrameTime, out FftAnalyze.FftAnalyzeConfig.FreqResolution, out FftAnalyze.FftAnalyzeConfig.LineNum);
                    ch = FftAnalyze.FftAnalyzeConfig.InputChannel;
                    title = FftAnalyze.FftAnalyzeConfig.OutputDsTitle;
                    break;
                case clsDataset.DSTYPE_FUNCGEN:
                    // Signal generation, and any type not listed (which makes a sample waveform),
                    // return at once without checking the source data.
                    return clsDataset.CreateDataSet(clsDataset.CurFuncGen.FuncGenConfig.OutputDsTitle, "", dsType, 0, 0, 0);
                default:
                    return clsDataset.CreateDataSet("サンプル波形", "", clsDataset.DSTYPE_SAMPLE, 0, 0, 0);
            }
            // 入力チャンネルにデータがなければ作らない
            if (MsrChannel.DataChannel[cg, ch].DataNum <= 0)
            {
                return -1;
            }
            // The source dataset's title is passed in place of a file name.
            return clsDataset.CreateDataSet(title, clsDataset.Datasets[srcDs].Title, dsType, 0, 0, 0);
        }

        /// <summary>
        /// 作ったデータセットをパネル付きのタブで表示する
        /// </summary>
        private void ShowNewDataset(int ds, string what)
        {
            // -1 comes from OpenDataFile or CreateDerivedDataset on failure, and what is logged
            // with the message.
            if (ds == -1)
            {
                Message.DrawMessage("データセットを作れませんでした >" + what);
                return;
            }
            Program.SetupDatasetPanels(ds);
            // チャンネルを表示するグラフは表示範囲をデータに合わせる
            // (パネル設定のないデータセットのグラフは型25でチャンネルなし: グラフjにチャンネルjを選ぶ)
            int cg = clsDataset.Datasets[ds].ChannelGroupHandle;
            // Only graph indexes below the channel count are visited. A graph with no Y channel
            // gets the channel of the same index, with its unit. Example: with 4 channels and
            // graph 2 empty, graph 2 shows channel 2.
            for (int i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                int gp = clsDataset.Datasets[ds].GpanelHandle[i];
                for (int j = 0; j < MsrChannel.GDataChannel[cg].ChannelNum; j++)
                {
                    if (GraphCom.GraphConfig[gp, j].LgYChannelNum == 0)
                    {
                        GraphCom.GraphConfig[gp, j].LgYChannelNum = 1;
                        GraphCom.GraphConfig[gp, j].LgYChannel[0] = j;
                        GraphCom.GraphConfig[gp, j].LgUnit = MsrChannel.DataChannel[cg, j].Unit;
                        GraphCom.GraphConfig[gp, j].LgUnitSymbol = MsrChannel.DataChannel[cg, j].UnitSymbol;
                    }
                    // Any graph that now has a channel gets its grid fitted to the data.
                    if (GraphCom.GraphConfig[gp, j].LgYChannelNum > 0)
                    {
                        GraphCom.SetupGraphGridAutoByDataChannel(ref GraphCom.GraphConfig[gp, j], cg);
                    }
                }
            }
            AddDatasetTab(ds);
            Message.DrawMessage("データセットを作りました >" + clsDataset.Datasets[ds].Title);
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = clsComBase.DataSaveFolder;
            dlg.Filter = "データファイル|*.dat;*.csv;*.txt;*.mat;*.bin;*.edf;*.bdf|すべてのファイル|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A failed open goes to ShowNewDataset as -1 and is logged with the chosen path.
                ShowNewDataset(OpenDataFile(dlg.FileName), dlg.FileName);
            }
        }

        private void SaveDatasetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = clsComBase.DataSaveFolder;
            dlg.Filter = "CSV (*.csv)|*.csv|LaBDAQ (*.dat)|*.dat|MATLAB (*.mat)|*.mat|LabChart (*.bin)|*.bin";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Saves the dataset of the selected tab in the format given by the file's
                // extension.
                bool res = SaveDatasetFile(CurrentDsHandle(), dlg.FileName);
                Message.DrawMessage((res ? "保存しました >" : "保存できませんでした >") + dlg.FileName);
            }
        }

        private void CloseDatasetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ds = CurrentDsHandle();
            if (!CloseDataset(ds))
            {
                Message.DrawMessage("計測データセットは閉じられません");
                return;
            }
            // The tab is removed only once CloseDataset has succeeded.
            RemoveDatasetTab(ds);
        }

        private void DatasetMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by the derived-dataset menu items. Each item's Tag holds the dataset type,
            // its text labels a failure message, and the selected tab supplies the source.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ShowNewDataset(CreateDerivedDataset((int)item.Tag, CurrentDsHandle()), item.Text);
        }
    }
}
