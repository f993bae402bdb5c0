using System;

namespace Labdaq7
{
    /// <summary>
    /// 計測終了時の自動保存の設定
    /// </summary>
    class clsSaveDataFile
    {
        public struct stAutoSaveConfig
        {
            public bool SaveOn;             // 計測終了時に自動保存する
            public int SaveTextPrecision;   // テキスト保存の桁 (MsrChannel.GetChannelYDataTextAtAutoSave の precision)
        }

        // precision 12 は double をそのまま書き出す
        public static stAutoSaveConfig AutoSaveConfig = new stAutoSaveConfig { SaveOn = false, SaveTextPrecision = 12 };
    }
}
