using Labdaq7;

// データセットとパネル構成の共通定義
namespace LabdaqDef
{
    // データセットの種類 (clsDataset.DSTYPE_* と名前の重なるものは同じ値)
    // 計測データセット (DSTYPE_AD) は NetJicaLogger: チャンネルグループのデータセットに
    // GPanelSlot 毎のパネル (Model007 は 9ch のグラフとデジタル表示) を設定する
    public enum enumDsDataType
    {
        Filter = clsDataset.DSTYPE_FILTER,
        FFT = clsDataset.DSTYPE_FFT,
        NetJicaLogger = clsDataset.DSTYPE_AD,
        SimWav = 20,
        Nature,
        Recorder,
        Oscilloscope,
        Logger,
        LoggerDual,
        Omuron,
        NetMonitor,
    }

    public enum DataSetSlot { DsChannelGroup = clsDataset.HandleNumber.ChannelGroup, DsIsh01 }

    // データセットのパネルハンドル (GpanelHandle の順: 主パネル、続いて副パネル)
    public enum GPanelSlot { GPanNetJica1H = 0, GPanNetJica1L = 1, GPanNetJicaD = 2, GPanIta1H = 0, GPanIta1L = 1, GpanMailLogger = 0 }

    public enum MsrChDef
    {
        InOutLivingWbgtIndex, InOutLivingWindSpeed, InOutLivingTaTc,
        OutAttmWetBulb, OutAttmHumRl, OutAttmHumAb, OutAttmPressureRl,
        RoadSurfTemperature, SnowDepth,
        TempInOutLiving, TemMinuteIn, TemMinuteOut, TemMinuteOutShicho,
    }

    public enum MsrChMailLoggerDef { Temperature, LoggerNumOutput }

    // 単位グループ (MsrUnit.UnitConfig の第1添字)
    public enum enumUnitCategory { temperature = 0 }

    // 単位 (MsrUnit の UT_ 番号)
    public enum enumUnitSymbol { degC = MsrUnit.UT_TEMP }
}

// データの種類 (Dt_time/Dt_freq は MsrUnit の単位番号、Dt_str は文字列データで MsrChannel.enumDataType のどれとも一致しない)
namespace DataDef
{
    public enum enumDatatypeClass { Dt_freq = MsrUnit.UT_FREQ, Dt_time = MsrUnit.UT_TIME, Dt_str = -1 }
}
