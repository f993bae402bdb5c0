/*
 * Configures the shared static settings in clsComBase for the evaluation edition of the
 * environment-sensor measuring application. SelectModel only assigns values: model number,
 * evaluation flag, title, name and version strings, startup file names, panel colours and the
 * header switch. It therefore takes effect only if it runs before code that reads these fields.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;

using Labdaq7;

namespace LabdaqEnv
{
    internal class clsMain
    {
        // LabdaqLoggerEnv標準モデル
        public static void SelectModel()
        {
            // 標準モデルはインタフェースコンポーネントのモデルを指定する
            clsComBase.ModelNumber = 7;

            // 評価版フラグをオンに指定する
            clsComBase.EvaluationMode = 1;

            // アプリケーション固有定数を指定する
            clsComBase.APP_TITLE = "環境センサー計測LabdaqLoggerEnv評価版";
            clsComBase.APP_NAME = "LabdaqLoggerEnvEval";
            clsComBase.APP_VER =  "Ver1.1.2-2021/08/31";

            // File names that clsComBase code uses to find its startup configuration for
            // measurement and for the graph panel.
            clsComBase.MSR_STARTUP_FNAME =  "LaBDAQ7Startup.lbd";
            clsComBase.MSR_STARTUP_FNAME2 = "LogdasStartup2.lbd";

            clsComBase.GPANEL_STARTUP_FNAME =  "LogdasStartup3.lbd";
            clsComBase.GPANEL_STARTUP_FNAME2 = "LogdasStartup4.lbd";

            // カスタマイズ指定する
            clsComBase.TitlePanelBackColor = Color.PaleTurquoise;
            clsComBase.MsrContorlPanelBackColor = Color.SkyBlue;

            // ヘッダ表示を無効にする
            clsComBase.ComBaseConfig.TitleHeaderOn = false;


        }

    }
}
