/*
 * Runs one-time initialisation, then opens the main form. Startup calls each module's initialiser
 * in a fixed order and creates the measurement dataset. It stores that dataset's handle in
 * clsDataset.CurAdDsHandle, applies the model layout to the dataset's panels, and loads each
 * panel's saved configuration. Shutdown reads the same handle to save the base configuration and
 * each panel's configuration.
 */
using System;
using System.Windows.Forms;
using Labdaq7;

namespace LabdaqEnv
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Startup finishes before fmMain is constructed, so the form is created after the
            // settings and the dataset exist.
            Startup();
            Application.Run(new fmMain());
        }

        /// <summary>
        /// 起動時の初期化 (モデル選択、フォルダ、設定の読込み、計測データセットの作成)
        /// </summary>
        public static void Startup()
        {
            string fname;

            clsMain.SelectModel();
            clsComBase.Initial();
            clsComBase.SetupAllFolder();
            clsComBase.LoadComBaseConfig();

            MsrUnit.Initial();
            MsrChannel.Initial();
            MsrFile.Initial();
            GraphCom.Initial();
            clsDataset.InitialDatasets();
            FftAnalyze.Initial();
            DspFiler.InitialLabFilter();

            DaqControl.Initial();
            DaqControl.InitialDevice();
            // 評価版の計測上限はデバイス初期化の後に設定する
            clsComBase.SetupdaqControlCustom();
            clsComBase.LoadFileAllConfigInit(out fname);

            // 計測チャンネル数はセンサーボード数で決まるので、データセットを作る前に検索する
            OmuronEnv.GetSensorDeviceList();
            int ds = clsDataset.CreateDataSet(clsComBase.APP_TITLE, "", clsDataset.DSTYPE_AD, 0, 0, 0);
            // This handle is shared state. Shutdown reads it back to find which dataset's panels
            // to save.
            clsDataset.CurAdDsHandle = ds;
            // Panel setup for the model runs before the per-panel load loop below.
            SetupDatasetPanels(ds);
            // Panels are indexed across both counts. For example, with GPanelNum 4 and GPanelNum2
            // 2, the loop reads GpanelHandle[0] through [5].
            for (int i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GraphCom.LoadGPanelConfigInitByHandle(clsDataset.Datasets[ds].GpanelHandle[i]);
            }
        }

        /// <summary>
        /// データセットの全パネルをモデルの構成にする
        /// </summary>
        public static void SetupDatasetPanels(int ds)
        {
            for (int i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                clsComBase.SetupGpanelConfigCustom(ds, clsDataset.Datasets[ds].GpanelHandle[i]);
            }
        }

        /// <summary>
        /// 終了時の保存 (次の起動で読み込む)
        /// </summary>
        public static void Shutdown()
        {
            string fname;
            // This relies on Startup having stored the handle.
            int ds = clsDataset.CurAdDsHandle;

            clsComBase.SaveComBaseConfig();
            clsComBase.SaveFileAllConfigInit(out fname);
            for (int i = 0; i < clsDataset.Datasets[ds].GPanelNum + clsDataset.Datasets[ds].GPanelNum2; i++)
            {
                GraphCom.SaveGPanelConfigInitByHandle(clsDataset.Datasets[ds].GpanelHandle[i]);
            }
        }
    }
}
