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
        private MsrMessage Message;

        // データセット毎、パネル毎のコントロール
        private GPanelCtrl[,] GpanelCtrls = new GPanelCtrl[clsDataset.DATASET_MAX, clsDataset.GPANEL_SUB_MAX];
        private GPanelCtrl2[,] GpanelCtrls2 = new GPanelCtrl2[clsDataset.DATASET_MAX, clsDataset.GPANEL_SUB_MAX];

        private bool MsrRunning = false;

        public fmMain()
        {
            InitializeComponent();
        }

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

        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            UpdateTimer.Enabled = false;
            if (DaqControl.IsDeviceMsrOn())
            {
                DaqControl.SamplingStop = true;
                while (DaqControl.IsDeviceMsrOn()) System.Threading.Thread.Sleep(10);
            }
            OmuronEnv.CloseDevice();
            Program.Shutdown();
        }

        private void fmMain_Resize(object sender, EventArgs e)
        {
            foreach (TabPage page in tabControl1.TabPages)
            {
                PlaceGPanelControl((int)page.Tag, page);
            }
        }

        private void ExitMenu_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// データセットのタブを作り、パネルを置く
        /// </summary>
        public void AddDatasetTab(int ds)
        {
            int i;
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
                GpanelCtrls2[ds, i] = new GPanelCtrl2(ds, clsDataset.Datasets[ds].GpanelHandle[clsDataset.Datasets[ds].GPanelNum + i]);
                GpanelCtrls2[ds, i].Name = "gpaneCtrl2" + i.ToString("00");
                GpanelCtrls2[ds, i].GPanel2Menu1Click += new GraphDef.GPanel2Menu1ClickHandler(GPanel2Menu1Click);
                page.Controls.Add(GpanelCtrls2[ds, i]);
            }
            PlaceGPanelControl(ds, page);
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
                GpanelCtrls[ds, i].UpdateGrCtrl();
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GpanelCtrls2[ds, i].UpdateGrCtrl();
            }
            tabControl1.SelectedTab = page;
        }

        /// <summary>
        /// データセットのタブを閉じる
        /// </summary>
        public void RemoveDatasetTab(int ds)
        {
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
            Rectangle mainRect = page.ClientRectangle;

            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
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
            fmShowSubPanel fm = new fmShowSubPanel(e.DsHandle, e.GPanelNo, e.GraphNo, e.GChannelNo, 0);
            fm.Show();
        }

        /// <summary>
        /// 計測データセットのパネルを最新データで描き直す
        /// </summary>
        private void RefreshAdPanels()
        {
            int ds = clsDataset.CurAdDsHandle;
            int cg = clsDataset.Datasets[ds].ChannelGroupHandle;
            int i, j, gp;

            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                gp = clsDataset.Datasets[ds].GpanelHandle[i];
                for (j = 0; DaqControl.AutoXScrollOn && j < MsrChannel.GDataChannel[cg].ChannelNum; j++)
                {
                    GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref GraphCom.GraphConfig[gp, j], cg,
                        GraphDef.enumGridClass.Bottom);
                    GraphCom.AutoScrollGraphXpos(ref GraphCom.GraphConfig[gp, j], cg);
                    GraphCom.MoveGraphGridByPosition(ref GraphCom.GraphConfig[gp, j], cg,
                        GraphDef.enumGridClass.Bottom);
                }
            }
            for (i = 0; i < clsDataset.Datasets[ds].GPanelNum; i++)
            {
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
            StatusLabel.Text = DaqControl.MsrStatusString();
            if (!MsrRunning)
            {
                return;
            }
            RefreshAdPanels();
            if (!DaqControl.IsDeviceMsrOn())
            {
                // 計測終了
                MsrRunning = false;
                OmuronEnv.CloseDevice();
                Message.DrawMessage(DaqControl.MsrStatusString());
                if (clsSaveDataFile.AutoSaveConfig.SaveOn)
                {
                    string fname = clsComBase.DataSaveFolder + "\\" + DaqControl.MsrToolBase.AutoSaveFile
                        + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
                    SaveAdData(fname, true);
                }
            }
        }

        /// <summary>
        /// 計測データをCSVで保存する
        /// </summary>
        private void SaveAdData(string fname, bool autosave)
        {
            int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;
            bool res;

            MsrFile.SetSaveChannelInfo(0, MsrChannel.GDataChannel[cg].ChannelNum - 1);
            if (autosave)
            {
                res = DaqControl.AutoSaveDataTextFile(fname, false, cg);
            }
            else
            {
                res = DaqControl.SaveDataTextFile(fname, false, cg);
            }
            Message.DrawMessage((res ? "保存しました >" : "保存できませんでした >") + fname);
        }

        /// <summary>
        /// センサーボードを検索し、計測データセットを作り直す
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            if (DaqControl.IsDeviceMsrOn()) return;
            OmuronEnv.GetSensorDeviceList();
            Message.DrawMessage("センサーデバイス " + OmuronEnv.BoardConfig.PortNumber.ToString() + " 台");
            RebuildAdDataset();
        }

        private void RebuildAdDataset()
        {
            RemoveDatasetTab(clsDataset.CurAdDsHandle);
            clsDataset.DeleteDataSet(clsDataset.CurAdDsHandle);
            int ds = clsDataset.CreateDataSet(clsComBase.APP_TITLE, "", clsDataset.DSTYPE_AD, 0, 0, 0);
            clsDataset.CurAdDsHandle = ds;
            Program.SetupDatasetPanels(ds);
            AddDatasetTab(ds);
        }

        private void DeviceConfigButton_Click(object sender, EventArgs e)
        {
            if (DaqControl.IsDeviceMsrOn()) return;
            fmDeviceConfig fm = new fmDeviceConfig();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                RebuildAdDataset();
            }
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            if (DaqControl.IsDeviceMsrOn()) return;
            int cg = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;

            if (OmuronEnv.OpenDevice() == false)
            {
                Message.DrawMessage("使用計測センサーデバイスが設定されていません、またはありません");
                return;
            }
            if (OmuronEnv.CheckSamplingStart() == false)
            {
                OmuronEnv.CloseDevice();
                return;
            }
            MsrChannel.InitialChannelGroupAD(cg);
            MsrChannel.InitialChannelGroupArOperation(cg);
            DaqControl.SetupDataChannelStartTime(DateTime.Now);
            if (OmuronEnv.StartSampling() == false)
            {
                OmuronEnv.CloseDevice();
                return;
            }
            MsrRunning = true;
            Message.DrawMessage("計測開始");
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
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
            DaqControl.SetZeroBaseScaling(clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle);
            Message.DrawMessage("ゼロベースをオンにしました");
        }

        private void ZeroBaseOffButton_Click(object sender, EventArgs e)
        {
            DaqControl.ResetZeroBaseScaling();
            Message.DrawMessage("ゼロベースをオフにしました");
        }
    }
}
