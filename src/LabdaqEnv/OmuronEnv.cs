/*
 * Drives environment-sensor boards over COM ports: it finds the boards, keeps a per-board
 * configuration, sends read and write commands, parses their replies into static structs, and runs
 * a background sampling loop that feeds converted readings into measurement channels. Every
 * command method resets the shared cursors CommandBuffIndex and ReceiveBuffIndex, packs its
 * payload into CommandBuff with the ...ToCommandBuff helpers, and calls
 * ComDevice.SendCommandBytesToEnv. On success it reads ComDevice.ReceiveData field by field with
 * the ...FromReceiveBuff helpers. InitialConfig must run first; GetSensorDeviceList fills the
 * board list, and OpenDevice, CheckSamplingStart and StartSampling then open, validate and start
 * SamplingProc.
 */
using System;
using System.Text;
using Labdaq7;
using static Labdaq7.DaqControl;

namespace LabdaqEnv
{
    /// <summary>
    /// Holds only static state and static methods, so every caller shares one CommandBuff, one pair
    /// of cursors and one reply struct per command. Two commands running at once on different
    /// threads would interleave writes to CommandBuffIndex and ReceiveBuffIndex, so command calls
    /// must not overlap; the sampling thread issues ReadLatestDataShort while a run is active.
    /// </summary>
    class OmuronEnv
    {
        //***** Omuron 環境センサー拡張基板OHDM-04のI/F ***********

        //***** Omuron 需要家PC I/F ********************************
        //☆★プロトコルバージョン1.5版

        public const int LONG_DATA = 0;
        public const int SHORT_DATA = 1;

        //Get,Setコマンド
        public const int CMD_READ = 0;
        public const int CMD_WRITE = 1;

        //加速度保存領域
        public const int AREA_SENSE = 1;
        public const int AREA_ACCEL = 2;

        //モード
        public const int MODE_NORMAL = 0;
        public const int MODE_ACCEL = 1;

        //ロガーコンディション(RW)
        public const int ACCEL_LOG_CONDITION_STOP = 0;
        public const int ACCEL_LOG_CONDITION_START = 2;

        //ODR設定(RW)
        public const int ACCEL_LOG_ODR_1HZ = 0;
        public const int ACCEL_LOG_ODR_10HZ = 1;
        public const int ACCEL_LOG_ODR_25HZ = 2;
        public const int ACCEL_LOG_ODR_100HZ = 3;
        public const int ACCEL_LOG_ODR_200HZ = 4;
        public const int ACCEL_LOG_ODR_400HZ = 5;

        //ロガーステータス(R)
        public const int ACCEL_LOG_WAIT = 0;
        public const int ACCEL_LOG_RUNNING = 1;

        //LED表示パターン
        public enum enumLedDisplayRule
        {
            /// <summary>
            /// ReadWriteLedSettingNormalData casts these values to UInt16 and sends them as the
            /// two-byte display rule, so each value selects one pattern. They are not bit flags;
            /// the event-display setter builds its own bit mask from booleans instead.
            /// </summary>
            Off = 0,    //消灯
            On = 1,     //点灯
            Tempe = 2,  //温度
            Rhum = 3,   //相対湿度
            Alight = 4, //照度
            Bpress = 5, //気圧
            Snoise = 6, //騒音
            Etvoc = 7,  //eTVOC
            Si = 8,     //SI値
            Pga = 9,    //PGA
        }

        //LED表示文字列
        public const string TEMPE_STRING = "温度";
        public const string RHUM_STRING = "相対湿度";
        public const string ALIGHT_STRING = "照度";
        public const string BPRESS_STRING = "気圧";
        public const string SNOISE_STRING = "騒音";
        public const string ACCEL_STRING = "加速度";
        public const string ETVOC_STRING = "eTVOC";
        public const string ECO2_STRING = "eCO2";
        public const string DISCOM_STRING = "不快指数";
        public const string HSTROKE_STRING = "熱中症危険度";
        public const string SI_STRING = "SI値";
        public const string PGA_STRING = "PGA";
        public const string SEIINT_STRING = "計測震度相当値";
        public const string CPU_STRING = "CPU";

        //表示単位
        public const string TEMPE_UNIT = "degC";
        public const string RHUM_UNIT = "%RH";
        public const string ALIGHT_UNIT = "lx";
        public const string BPRESS_UNIT = "hPa";
        public const string SNOISE_UNIT = "dB";
        public const string ETVOC_UNIT = "ppb";
        public const string ECO2_UNIT = "ppm";
        public const string DISCOM_UNIT = "";
        public const string HSTROKE_UNIT = "degC";


        //<<履歴データ読み込みのサブコマンドで使用するコマンド>>
        public struct stReadMemoryCommand
        {
            public UInt32 MemoryIndexStart;     //メモリインデックス開始
            public UInt32 MemoryIndexEnd;       //メモリインデックス終了
        }
        /// <summary>
        /// Staging copy of the start and end memory indexes. ReadMemoryData stores its int
        /// arguments here as UInt32 and then packs both, start first, as four bytes each, which
        /// gives an eight-byte request.
        /// </summary>
        public static stReadMemoryCommand ReadMemoryCommandBuff;

        /// <summary>
        /// Sizes every per-record array: ReadMemoryDataBuff, ReadMemoryDataShortBuff and the
        /// ...Data, ...Value and ...Text arrays. A ReadMemoryData range must therefore span at most
        /// 8 records; start 0 with end 7 is the largest range that fits.
        /// </summary>
        public const int READ_MEMORY_MAX = 8;          //同時最大読み込みデータ数8個

        //<<履歴最新データ(SHORT仕様)サブコマンドで使用するコマンド>> 
        //<<加速度履歴データ読み出し(ヘッダー情報)サブコマンドで使用するコマンド>>
        public struct stReadAccelMemoryDataHeaderCommand
        {
            public byte AccelData;              //加速度データ領域
            public byte AccelMemoryIndex;       //メモリインデックス
        }

        //<<加速度履歴データ読み出し(通常モードデータ指定)サブコマンドで使用するコマンド>>
        public struct stReadAccelMemoryDataNormalCommand
        {
            public byte AccelDataType;          //加速度データ
            public byte RequestAccelMemoryIndex;//メモリインデックス
            public UInt16 RequestPageStart;     //開始ページ番号
            public UInt16 RequestPageEnd;       //終了ページ番号
        }

        //<<加速度履歴データ読み出し(ロガー指定)サブコマンドで使用するコマンド>>
        public struct stReadAccelMemoryDataLoggerCommand
        {
            public byte AccelDataType;          //加速度データ
            public byte RequestAccelMemoryIndex;//メモリインデックス
            public UInt16 RequestPageStart;     //開始ページ番号
            public UInt16 RequestPageEnd;       //終了ページ番号
        }


        //*** CommandBuff,ReceiveData関係 ***
        public static int CommandBuffIndex = 0;         //CommandBuffの挿入番地
        /// <summary>
        /// Shared 1024-byte request buffer. Only the first CommandBuffIndex bytes matter for a
        /// send; the largest payload packed here, by ReadWriteInstallationOffset, is 13 bytes.
        /// </summary>
        public static byte[] CommandBuff = new byte[1024];   //送信用コマンドバッファ

        /// <summary>
        /// Read cursor into ComDevice.ReceiveData. Each ...FromReceiveBuff helper reads at the
        /// cursor and advances it by the field size. Command methods therefore reset it to 0 before
        /// sending, then read fields in the exact reply order.
        /// </summary>
        public static int ReceiveBuffIndex = 0;   //ReceiveBuffの番地

        //*** 履歴データ読み込みから送られるデータ ***
        //read_memory_data 
        public struct stReadMemoryData
        {
            public UInt32 MemoryIndex;      //メモリインデックス
            public UInt64 TimeCounter;      //計測年月日時分秒
            public Int16 Tempe;             //温度    [1/100 degC]
            public Int16 Rhum;              //相対湿度   [1/100 %RH]
            public Int16 Alight;            //照度      [1 lx]
            public Int32 Bpress;            //気圧      [1/1000 hPa]
            public Int16 Snoise;            //騒音      [1/100 dB]
            public Int16 Etvoc;             //eTVOC     [1 ppb]
            public Int16 Eco2;              //eCO2      [1 ppm]
            public Int16 Discom;            //不快指数    [1/100]
            public Int16 Hstroke;           //熱中症危険度  [1/100 degC]
            public byte Vabration;          //地震・振動情報
            public UInt16 Si;               //SI値
            public UInt16 Pga;              //PGA
            public UInt16 Seiint;           //計測震度相当値
            public UInt16 TempeFlag;        //温度クラス
            public UInt16 RhumFlag;         //相対湿度クラス
            public UInt16 AlightFlag;       //照度クラス
            public UInt16 BpressFlag;       //気圧クラス
            public UInt16 SnoiseFlag;       //騒音クラス
            public UInt16 ETvocFlag;        //eTVOCクラス
            public UInt16 Eco2Flag;         //eCO2クラス
            public UInt16 DiscomFlag;       //不快指数クラス
            public UInt16 HstrokeFlag;      //熱中症危険度クラス
            public byte SiFlag;             //SI値クラス
            public byte PgaFlag;            //PGAクラス
            public byte SeiintFlag;         //計測震度相当値クラス
        }
        /// <summary>
        /// One long-format history record, 58 bytes on the wire in the order ReadMemoryData reads
        /// it: 4 bytes of index and 8 of time, 20 bytes of readings (Bpress takes 4, the other
        /// eight take 2 each), a 1-byte Vabration, three UInt16 values, eight UInt16 flags and
        /// three one-byte flags. A long read fills this array from index 0 upward, and entries past
        /// the last requested record keep values from earlier reads.
        /// </summary>
        public static stReadMemoryData[] ReadMemoryDataBuff = new stReadMemoryData[READ_MEMORY_MAX];

        //read_memory_data_short
        public struct stReadMemoryDataShort
        {
            public UInt32 MemoryIndex;      //メモリインデックス
            public UInt64 TimeCounter;      //計測年月日時分秒
            public Int16 Tempe;             //温度    [1/100 degC]
            public Int16 Rhum;              //相対湿度   [1/100 %RH]
            public Int16 Alight;            //照度      [1 lx]
            public Int32 Bpress;            //気圧      [1/1000 hPa]
            public Int16 Snoise;            //騒音      [1/100 dB]
            public Int16 Etvoc;             //eTVOC     [1 ppb]
            public Int16 Eco2;              //eCO2      [1 ppm]
            public Int16 Discom;            //不快指数    [1/100]
            public Int16 Hstroke;           //熱中症危険度  [1/100 degC]
        }
        /// <summary>
        /// Short-format records are the first 32 bytes of the long layout, ending at Hstroke. A
        /// short ReadMemoryData fills this array from index 0 upward.
        /// </summary>
        public static stReadMemoryDataShort[] ReadMemoryDataShortBuff = new stReadMemoryDataShort[READ_MEMORY_MAX];

        //*** 最新データ(SHORT仕様)から送られるデータ ***
        //read_latest_data_short 
        public struct stReadLatestDataShort
        {
            public byte SequenceNum;        //シーケンス番号
            public Int16 Tempe;             //温度    [1/100 degC]
            public Int16 Rhum;              //相対湿度   [1/100 %RH]
            public Int16 Alight;            //照度      [1 lx]
            public Int32 Bpress;            //気圧      [1/1000 hPa]
            public Int16 Snoise;            //騒音      [1/100 dB]
            public Int16 Etvoc;             //eTVOC     [1 ppb]
            public Int16 Eco2;              //eCO2      [1 ppm]
            public Int16 Discom;            //不快指数    [1/100]
            public Int16 Hstroke;           //熱中症危険度  [1/100 degC]
        }
        /// <summary>
        /// Holds the 21-byte reply of ReadLatestDataShort: a one-byte sequence number, then the
        /// same nine readings as a short history record, with no index or time. GetSamplingData
        /// refreshes it once per used board on every sample.
        /// </summary>
        public static stReadLatestDataShort ReadLatestDataShortBuff;

        //*** 履歴データ(標準)サブコマンドから送られるデータ ***
        //read_memory_information
        public struct stReadLatestMemoryInformation
        {
            public UInt32 MemoryIndexLatest;        //メモリインデックス(最新)
            public UInt32 MemoryIndexLast;          //メモリインデックス(全体)
        }
        /// <summary>
        /// Holds two UInt32 values, 8 bytes, which ReadLatestMemoryInformation reads with the
        /// latest index first and the overall index second.
        /// </summary>
        public static stReadLatestMemoryInformation ReadLatestMemoryInformationBuff;

        //*** 最新データ(標準)サブコマンドから送られるデータ ***
        //read_latest_data    
        public struct stReadLatestData
        {
            public byte SequenceNum;        //シーケンス番号
            public Int16 Tempe;             //温度    [1/100 degC]
            public Int16 Rhum;              //相対湿度   [1/100 %RH]
            public Int16 Alight;            //照度      [1 lx]
            public Int32 Bpress;            //気圧      [1/1000 hPa]
            public Int16 Snoise;            //騒音      [1/100 dB]
            public Int16 Etvoc;             //eTVOC     [1 ppb]
            public Int16 Eco2;              //eCO2      [1 ppm]
            public Int16 Discom;            //不快指数    [1/100]
            public Int16 Hstroke;           //熱中症危険度  [1/100 degC]
            public byte Vabration;          //地震・振動情報
            public UInt16 Si;               //SI値
            public UInt16 Pga;              //PGA
            public UInt16 Seiint;           //計測震度相当値
            public UInt16 TempeFlag;        //温度クラス
            public UInt16 RhumFlag;         //相対湿度クラス
            public UInt16 AlightFlag;       //照度クラス
            public UInt16 BpressFlag;       //気圧クラス
            public UInt16 SnoiseFlag;       //騒音クラス
            public UInt16 ETvocFlag;        //eTVOCクラス
            public UInt16 Eco2Flag;         //eCO2クラス
            public UInt16 DiscomFlag;       //不快指数クラス
            public UInt16 HstrokeFlag;      //熱中症危険度クラス
            public byte SiFlag;             //SI値クラス
            public byte PgaFlag;            //PGAクラス
            public byte SeiintFlag;         //計測震度相当値クラス
        }
        /// <summary>
        /// Holds the 47-byte reply of ReadLatestData: a sequence byte, the nine readings (20
        /// bytes), a vibration byte, three UInt16 values, eight UInt16 flags and three one-byte
        /// flags.
        /// </summary>
        public static stReadLatestData ReadLatestDataBuff;

        //※温湿度気圧拡張基板用(送信専用)
        //read_latest_sensing_data
        public struct stReadLatestSensingData
        {
            public byte SequenceNumber;     //シーケンス番号
            public Int16 Tempe;             //温度      [1/100 degC]
            public Int16 Rhum;              //相対湿度     [1/100 %RH]
            public Int16 Alight;            //照度        [1 lx]
            public Int32 Bpress;            //気圧        [1/1000 hPa]
            public Int16 Snoise;            //騒音        [1/100 dB]
            public Int16 Etvoc;             //eTVOC       [1 ppb]
            public Int16 Eco2;              //eCO2        [1 ppm]
        }
        /// <summary>
        /// Holds the 17-byte sensing reply: a sequence byte, then seven readings, with Bpress as
        /// the only four-byte field.
        /// </summary>
        public static stReadLatestSensingData ReadLatestSensingDataBuff;

        //※温湿度気圧拡張基板用(送信専用)
        //read_latest_calcdata
        public struct stReadLatestCalcdata
        {
            public Int16 SequenceNumber;    //シーケンス番号（未使用）
            public Int16 Discom;            //不快指数       [1/100] 
            public Int16 Hstroke;           //熱中症危険度     [1/100 degC]    
            public Int16 VibInformation;    //地震・振動情報    -
            public Int16 SiValue;           //SI値         [1/100 cm/sec] 
            public Int16 Pga;               //PGA値        [1/10 cm/sec/sec]  
            public Int16 SeismicIntensity;  //計測震度相当値   [1/100]  
            public Int16 AccelX;            //X軸加速度      [0-0xFFFF]  
            public Int16 AccelY;            //y軸加速度      [0-0xFFFF] 
            public Int16 AccelZ;            //z軸加速度      [0-0xFFFF] 
        }
        /// <summary>
        /// ReadLatestCalcdata reads the sequence number here as Int16, so this reply is ten
        /// consecutive two-byte values, 20 bytes, and has no one-byte field.
        /// </summary>
        public static stReadLatestCalcdata ReadLatestCalcdataBuff;

        //※温湿度気圧拡張基板用(送信専用)
        //read_latest_sensing_flag
        public struct stReadLatestSensingFlag
        {
            public byte SequenceNumber;     //シーケンス番号（未使用）
            public UInt16 TempeFlag;        //温度クラス      
            public UInt16 RhumFlag;         //相対湿度クラス    
            public UInt16 AlightFlag;       //照度クラス       
            public UInt16 BpressFlag;       //気圧クラス       
            public UInt16 SnoiseFlag;       //騒音クラス       
            public UInt16 EtvocFlag;        //eTVOCクラス    
            public UInt16 Eco2Flag;         //eCO2クラス   
        }
        /// <summary>
        /// Holds a one-byte sequence number followed by seven UInt16 class values, 15 bytes.
        /// </summary>
        public static stReadLatestSensingFlag ReadLatestSensingFlagBuff;

        //※温湿度気圧拡張基板用(送信専用)
        //read_latest_calc_flag
        public struct stReadLatestCalcFlag
        {
            public byte SequenceNumber;     //シーケンス番号（未使用）
            public UInt16 DiscomFlag;       //不快指数クラス
            public UInt16 HstrokeFlag;      //熱中症危険度クラス    
            public byte SiFlag;             //SI値クラス  
            public byte PgaFlag;            //PGAクラス
            public byte SeismicFlag;        //地震動情報クラス   
        }
        /// <summary>
        /// Holds a one-byte sequence number, then two UInt16 classes, then three one-byte classes,
        /// 8 bytes in that order.
        /// </summary>
        public static stReadLatestCalcFlag ReadLatestCalcFlagBuff;

        //read_latest_accel_status
        public struct stReadLatestAccelStatus
        {
            public byte SequenceNumber;     //シーケンス番号　（未使用）
            public byte VibInformation;     //地震・振動情報
            public Int16 MaxAccelX;         //X軸最大加速度
            public Int16 MaxAccelY;         //Y軸最大加速度
            public Int16 MaxAccelZ;         //Z軸最大加速度
            public byte SiValueCalcAxis;    //SI値計算軸
            public Int16 AccelOffsetX;      //X軸加速度オフセット
            public Int16 AccelOffsetY;      //Y軸加速度オフセット
            public Int16 AccelOffsetZ;      //Z軸加速度オフセット
        }
        public static stReadLatestAccelStatus ReadLatestAccelStatusBuff;

        //※温湿度気圧拡張基板用(送信専用)
        //read_latest_time_counter
        public struct stReadLatestTimeCounter
        {
            public UInt64 TimeCounter;      //現在時刻（計測年月日時分秒）
        }
        public static stReadLatestTimeCounter ReadLatestTimeCounterBuff;

        //read_vib_count
        public struct stReadVibCount
        {
            public UInt32 EarthqCount;      //地震検出回数
            public UInt32 VibCount;         //振動検出回数
        }
        /// <summary>
        /// Holds two UInt32 counts, 8 bytes, read with the earthquake count first and the vibration
        /// count second.
        /// </summary>
        public static stReadVibCount ReadVibCountBuff;

        //***(Get/Setコマンド)LED表示設定-通常表示切り替え設定***
        //read_write_led_setting_normal_data   
        public struct stReadWriteLedSettingNormalData
        {
            public UInt16 DisplayRule;          //表示切替ルール設定項目
            public byte IntensityLedRed;        //LEDの光度(Red)
            public byte IntensityLedGreen;      //LEDの光度(Green)
            public byte IntensityLedBlue;       //LEDの光度(Blue)
        }
        /// <summary>
        /// Holds five bytes on the wire: a UInt16 DisplayRule, then one byte each for red, green
        /// and blue. Both the read and the write of this setting parse the reply into it.
        /// </summary>
        public static stReadWriteLedSettingNormalData ReadWriteLedSettingNormalDataBuff;


        //***(Get/Setコマンド)LED表示設定-イベント表示設定***
        //read_write_led_setting_event_data 
        public struct stReadWriteLedSettingEventData
        {
            public UInt16 DisplayRule;          //表示切替ルール設定項目
            public byte IntensityLedRed;        //LEDの光度(Red)
            public byte IntensityLedGreen;      //LEDの光度(Green)
            public byte IntensityLedBlue;       //LEDの光度(Blue)
        }
        /// <summary>
        /// Uses the same five-byte layout as the normal LED setting, but here DisplayRule is the
        /// bit mask that ReadWriteLedSettingEventData builds.
        /// </summary>
        public static stReadWriteLedSettingEventData ReadWriteLedSettingEventDataBuff;

        //***(Get/Setコマンド)LED表示設定-動作状態表示設定***
        //read_write_led_setting_operation_data    
        public struct stReadWriteLedSettingOperationData
        {
            public byte Startup;                //起動
            public byte Error;                  //エラー
            public byte Connection;             //接続 	
        }
        /// <summary>
        /// Holds three one-byte settings, kept in the order startup, error, connection, which is
        /// the order in which they are sent and read.
        /// </summary>
        public static stReadWriteLedSettingOperationData ReadWriteLedSettingOperationDataBuff;


        //***(Get/Setコマンド)設置オフセット***
        //read_write_installation_offset 
        public struct stReadWriteInstallationOffset
        {
            public byte InstallationOffset;     //オフセット設定
            public Int16 TempeInstallationOffset;//温度オフセット   [1/100 degC]
            public Int16 RhumInstallationOffset;//相対湿度オフセット [1/100 %RH]
            public Int16 AlightInstallationOffset;//照度ゲイン    [1 倍]
            public Int32 BpressInstallationOffset;//気圧オフセット   [1/1000 hPa]
            public Int16 SnoiseInstallationOffset;//騒音オフセット   [1/100 dB]
        }
        /// <summary>
        /// Holds a 13-byte layout: a one-byte enable mask, three Int16 offsets, an Int32 pressure
        /// offset and a final Int16 noise offset.
        /// </summary>
        public static stReadWriteInstallationOffset ReadWriteInstallationOffsetBuff;


        //***(Get/Setコマンド)広告設定(Set未定義,readのみ可)***
        //read_write_advertise_setting               
        public struct stReadWriteAdvertiseSetting
        {
            public Int16 AdvertisingInterval;   //広告間隔[1/16 msec]
            public byte AdvertisingMode;        //広告モード 
        }
        public static stReadWriteAdvertiseSetting ReadWriteAdvertiseSettingBuff;


        //***(Setコマンド)メモリリセット ***
        //write_memory_reset
        public struct stReadWriteMemoryReset
        {
            public byte MemoryReset;            //メモリリセット (未定義)
        }
        /// <summary>
        /// Holds the single byte returned by WriteMemoryReset.
        /// </summary>
        public static stReadWriteMemoryReset ReadWriteMemoryResetBuff;


        //***(Get/Setコマンド)モード切替:通常モード/加速度ロガーモード ***
        //read_write_mode_change
        public struct stReadWriteModeChange
        {
            public byte ModeChange;             //モード
        }
        /// <summary>
        /// Holds the one-byte mode returned by ReadWriteModeChange. ReadDeviceStatus and
        /// CheckSamplingStart copy it into MsrStatus.ModeChange.
        /// </summary>
        public static stReadWriteModeChange ReadWriteModeChangeBuff;


        //***(Get/Setコマンド)加速度ロガー制御:通常/加速度モード ***
        //read_write_accel_logger_control
        public struct stReadWriteAccelLoggerControl
        {
            public byte LoggerCondition;        //ロガーコンディション
            public byte RangeOfDetection;       //加速度検出レンジ(未定義)
            public byte OdrSetting;             //ODR設定
            public UInt16 StartPage;            //ロガー取得開始page番号
            public UInt16 EndPage;              //ロガー取得終了page番号
        }
        /// <summary>
        /// Holds a 7-byte layout: three one-byte fields, then two UInt16 page numbers.
        /// </summary>
        public static stReadWriteAccelLoggerControl ReadWriteAccelLoggerControlBuff;


        //***(Get/Setコマンド)加速度ロガーステータス:通常/加速度モード ***
        //read_write_accel_logger_status
        public struct stReadWriteAccelLoggerStatus
        {
            public byte LoggerStatus;           //ロガーステータス
            public UInt16 RunningPage;          //現在取得中のpage番号 
        }
        /// <summary>
        /// Holds a one-byte status and a UInt16 page number, 3 bytes.
        /// </summary>
        public static stReadWriteAccelLoggerStatus ReadWriteAccelLoggerStatusBuff;


        //***(Get/Setコマンド)時刻設定(NTP SERVER時刻を設定する) ***
        //read_write_time_setting
        public struct stReadWriteTimeSetting
        {
            public UInt64 TimeSetting;        //現在時刻（計測年月日時分秒）
        }
        /// <summary>
        /// Holds the eight-byte value returned by both the read and the write of
        /// ReadWriteTimeSetting.
        /// </summary>
        public static stReadWriteTimeSetting ReadWriteTimeSettingBuff;


        //***(Get/Setコマンド)メモリ保存間隔(1秒ごとには設定不可) ***
        //read_write_memory_storage_interval
        public struct stReadWriteMemoryStorageInterval
        {
            public UInt16 MemoryStorageInterval;//履歴保存間隔 (1～300秒)
        }
        /// <summary>
        /// Holds a two-byte interval in seconds. CheckSamplingStart requires it to read back as
        /// exactly 1.
        /// </summary>
        public static stReadWriteMemoryStorageInterval ReadWriteMemoryStorageIntervalBuff;


        //***(Get,Set)イベントパターン設定(センサー系統1):通常モード(温度,湿度,照度,気圧,騒音) ***
        public struct stReadWriteEventPatternSensor1
        {
            public UInt16 EventEnable;                  //イベント有効設定
            public Int16 SimpleThresholdUpper1;         //定値上限値1
            public Int16 SimpleThresholdUpper2;         //定値上限値２
            public Int16 SimpleThresholdLower1;         //定値下限値１
            public Int16 SimpleThresholdLower2;         //定値下限値２
            public Int16 ChangeThresholdRise1;          //変動値上昇値１	
            public Int16 ChangeThresholdRise2;          //変動値上昇値２
            public Int16 ChangeThresholdDecline1;       //変動値下降値１
            public Int16 ChangeThresholdDecline2;       //変動値下降値２
            public byte Reserve1;                       //予備       1 byte 	
            public byte REserve2;                       //予備       1 byte
        }
        public static stReadWriteEventPatternSensor1 ReadWriteEventPatternSensor1Buff;


        //***(Get,Set)イベントパターン設定(センサー系統2):通常モード(eTVOC) ***
        public struct stReadWriteEventPatternSensor2
        {
            public Int16 AverageValueThresholdUpper;        //平均値上限
            public Int16 AverageValueThresholdLower;        //平均値下限
            public Int16 PeakToPeakThresholdUpper;          //ピーク上限
            public Int16 PeakTPeakThresholdLower;           //ピーク下限
            public Int16 IntervalDifferenceThresholdUpper;  //間隔差分上限
            public Int16 IntervalDifferenceThresholdLower;  //間隔差分下限
            public Int16 BaseDifferenceThresholdUpper;      //ベース差分上限
            public Int16 BaseDifferenceThresholdLower;      //ベース差分下限
            public byte AverageValueCount;                  //平均値　N回
            public byte PeakToPeakCount;                    //ピーク　T回
            public byte IntervalDifferenceCount;            //間隔差分　S回
            public byte BaseDifferenceCount;                //ベース差分　D回
        }
        public static stReadWriteEventPatternSensor2 ReadWriteEventPatternSensor2Buff;


        //***(Get,Set)イベントパターン設定:加速度ロガーモード(加速度) ***
        public struct stReadWriteEventPatternAccel
        {
            public byte EventEnable;                        //イベント有効設定
            public UInt16 SimpleThresholdUpperLimit1;       //定値上限値１
            public UInt16 SimpleThresholdUpperLimit2;       //定値上限値２
            public UInt16 ChangeThresholdRise1;             //変動値上昇値１
            public UInt16 ChangeThresholdRise2;             //変動値上昇値２
        }
        public static stReadWriteEventPatternAccel ReadWriteEventPatternAccelBuff;


        //***(Get)センサーエラー情報 ***
        //read_error_status 
        public struct stReadErrorStatus
        {
            public byte TempeSensorError;       //温度センサエラー
            public byte RhumSensorError;        //湿度センサエラー
            public byte AlightSensorError;      //照度センサエラー
            public byte BpressSensorError;      //気圧センサエラー
            public byte SnoiseSensorError;      //騒音センサエラー
            public byte AccelSensorError;       //加速度エラー
            public byte EtvocSensorError;       //eTVOCセンサエラー
            public byte Eco2SensorError;        //eCO2センサエラー
            public byte CpuError;               //CPUエラー
            public byte Reserved1;              //予備
            public byte Reserved2;              //予備
        }
        /// <summary>
        /// ReadErrorStatus fills these eleven bytes from fixed offsets 0 to 10 of
        /// ComDevice.ReceiveData, in field order.
        /// </summary>
        public static stReadErrorStatus ReadErrorStatusBuff;


        //***(Get)センサ設置姿勢判定処理で決定された設置姿勢 ***
        //read_Mounting_orientation
        public struct stReadMountingOrientation
        {
            public byte MountingOrientation;
        }
        /// <summary>
        /// ReadMountingOrientation fills this from offset 0 of ComDevice.ReceiveData, and
        /// ReadDeviceStatus copies it per board into MsrStatus.MountingOrientation.
        /// </summary>
        public static stReadMountingOrientation ReadMountingOrientationBuff;


        //***(Get)製造番号応答(デバイスインフォメーション) ***
        //read_device_information
        public struct stReadDeviceInformation
        {
            public byte[] ModelNumber;          //型番
            public byte[] SerialNumber;         //シリアルナンバー 
            public byte[] FirmwareRevision;     //ファームウェアリビジョン
            public byte[] HardwareRevision;     //ハードウェアリビジョン
            public byte[] ManufactureName;      //メーカー名
            public string strModelNumber;       //型番
            public string strSerialNumber;      //シリアルナンバー
            public string strFirmwareRevision;  //ファームウェアリビジョン
            public string strHardwareRevision;  //ハードウェアリビジョン
            public string strManufactureName;   //メーカー名
        }
        /// <summary>
        /// Holds five fixed-width byte fields (10, 10, 5, 5 and 5 bytes, 35 in all) together with
        /// their Shift_JIS decodings. ReadDeviceInformation allocates fresh arrays and empty
        /// strings for them on every call.
        /// </summary>
        public static stReadDeviceInformation ReadDeviceInformationBuff;

        //***(Get)履歴データ読み出し(ヘッダー情報) ***
        //read_accel_memory_data_header    
        public struct stReadAccelMemoryDataHeader
        {
            public UInt16 StorageTotalPage;     //総ページ数
            public UInt32 EarthqVibCount;       //地震検出回数/振動検出回数
            public UInt64 TimerCounter;         //計測年月日時分秒
            public byte EarthqFlag;             //地震・振動情報
            public byte SiValueCalcAxis;        //SI値計算時の対象とした軸
            public byte Reserved1;              //予備
            public UInt16 PageNumber;           //ページ番号
            public UInt16 SiValue;              //SI値
            public UInt16 Pga;                  //PGA値
            public UInt16 SeismicIntensity;     //計測震度相当値
            public UInt16 MaxAccelX;            //X軸最大加速度
            public UInt16 MaxAccelY;            //Y軸最大加速度
            public UInt16 MaxAccelZ;            //Z軸最大加速度
            public Int16 Tempe;                 //温度        [1/100 degC]
            public Int16 Rhumu;                 //相対湿度       [1/100 %RH]
            public Int16 Alight;                //照度          [1 lx]
            public Int32 Bpress;                //気圧          [1/1000 hPa]
            public Int16 SNoise;                //騒音          [1/100 dB]
            public Int16 Etvoc;                 //eTVOC         [1 ppb]
            public Int16 Eco2;                  //eCO2          [1 ppm]
            public Int16 Discom;                //不快指数        [1/100]
            public Int16 Hstroke;               //熱中症危険度      [1/100 degC]
            public byte Reserved2;              //予備
            public byte Reserved3;              //予備
            public Int16 AccelOffsetX;          //X軸加速度オフセット
            public Int16 AccelOffsetY;          //Y軸加速度オフセット
            public Int16 AccelOffsetZ;          //Z軸加速度オフセット
        }
        public static stReadAccelMemoryDataHeader ReadAccelMemoryDataHeaderBuff;
        public static stReadAccelMemoryDataHeaderCommand ReadAccelMemoryDataHeaderCommandBuff;


        //***(Get)履歴データ読み出し(ロガーモード加速度ページ番号指定) ***
        //read_accel_memory_data   
        public struct stReadAccelMemoryData
        {
            public UInt16 PageNumber;           //ページ番号
            public UInt16 SiValue;              //SI値
            public UInt16 Pga;                  //PGA値
            public UInt16 SeismicIntensity;     //計測震度相当値
            public UInt16 MaxAccelX;            //X軸最大加速度
            public UInt16 MaxAccelY;            //Y軸最大加速度
            public UInt16 MaxAccelZ;            //Z軸最大加速度
            public Int16 Tempe;                 //温度        [1/100 degC]
            public Int16 Rhum;                  //相対湿度    [1/100 %RH]
            public Int16 Alight;                //照度        [1 lx]
            public Int32 Bpress;                //気圧        [1/1000 hPa]
            public Int16 Snoise;                //騒音        [1/100 dB]
            public Int16 Etvoc;                 //eTVOC       [1 ppb]
            public Int16 Eco2;                  //eCO2        [1 ppm]
            public Int16 Discom;                //不快指数    [1/100]
            public Int16 Hstroke;               //熱中症危険度 [1/100 degC]
            public byte Reserved1;              //予備領域
            public byte Reserved2;              //予備領域
            public Int16[] AccelX;              //加速度計測データX軸
            public Int16[] AccelY;              //加速度計測データY軸
            public Int16[] AccelZ;              //加速度計測データZ軸
        }
        public static stReadAccelMemoryData ReadAccelMemoryDataBuff;
        public static stReadAccelMemoryDataNormalCommand ReadAccelMemoryDataNormalCommandBuff;
        public static stReadAccelMemoryDataLoggerCommand ReadAccelMemoryDataLoggerCommandBuff;

        //***************************

        //*** 計測部のDaqControlとデータ共有する場合はDaqControlの方で定義したデータを使うように設定する***
        //*** LabdaqDrvStructAPI.hの定義を使用 ***

        //** 温湿度気圧拡張基板関係 **
        public static int INSTALL_BD_MAX = 18;              //最大デバイス接続数
        /// <summary>
        /// Number of channels GetSamplingData produces per board. Its switch maps j values 0 to 8
        /// onto the nine readings, and any j past 8 would append the default value 0.
        /// </summary>
        public static int CHANNEL_MAX = 9;                 //チャネル最大値    ※温湿度気圧拡張基板付きの場合

        /// <summary>
        /// Keeps two index spaces. Slots 0..PortNumber-1 list every board that answered
        /// ReadDeviceInformation, and PortIndexList gives each slot's COM list index. Slots
        /// 0..UsePortNumber-1 of UseIndexList and UsePortIndexList list only the Enabled boards, as
        /// a board slot and a COM index respectively.
        /// </summary>
        public struct structBoardConfig                     //ボード構成設定
        {
            public int PortNumber;                          //検出COMポート数
            public int[] PortIndexList;                     //検出COMポート番号 [InstallBdMax]
            public bool[] Enabled;                          //計測有効フラグ    [InstallBdMax]
            public string[] ModelNumber;                    //型番              [InstallBdMax]
            public string[] SerialNumber;                   //シリアルナンバー  [InstallBdMax]
            public string[] FirmwareRevision;               //ファームウェアリビジョン [InstallBdMax]
            public string[] HardwareRevision;               //ハードウェアリビジョン   [InstallBdMax]
            public string[] ManufactureName;                //メーカー名        [InstallBdMax]
            public int UsePortNumber;                       //計測有効のデバイス数
            public int[] UseIndexList;                      //計測有効ボード番号 [0]～　実際に使用するBD名称用
            public int[] UsePortIndexList;                  //計測有効COMポート番号[0]～ 実際に使用するCOMポート番号
        }
        /// <summary>
        /// Filled by InitialConfig and GetSensorDeviceList, then compacted by UpdateBoardUseConfig
        /// or OpenDevice. When indexing it, the board slot, use slot and COM index must not be
        /// mixed up.
        /// </summary>
        public static structBoardConfig BoardConfig;

        /// <summary>
        /// InitialConfig sets IntervalSec to 1 and SamplingNumber to 86400, so a default run takes
        /// 86400 samples 1 s apart, 24 hours in all. GetSamplingData compares SampleCount against
        /// SamplingNumber, and GetMsrStatusString multiplies both by IntervalSec.
        /// </summary>
        public struct structMsrConfig                       //計測時判定用のボード設定
        {
            public int IntervalSec;                         //計測インターバル[sec]
            public int StartTimeCounter;                    //計測実時間[counter]
            public int SamplingNumber;                      //計測点数
        }
        public static structMsrConfig MsrConfig;

        /// <summary>
        /// The per-board arrays here are indexed by use slot (0..UsePortNumber-1), matching
        /// UsePortIndexList, not by BoardConfig's board slot. InitialConfig allocates them with
        /// INSTALL_BD_MAX entries each.
        /// </summary>
        public struct structMsrStatus                       //計測時のデバイスステータス
        {
            public enumMsrStatus Status;                    //計測ステータス
            public string ErrorMessage;                     //エラーメッセージ
            public DateTime StartTime;                      //計測開始時刻
            public int SampleCount;                         //計測回数    [0]～
            public byte[] ModeChange;                       //モード       [UsePortNumber]
            public int[] IntervalSec;                       //計測インターバル[sec][UsePortNumber]
            public UInt64[] TimeSetting;                    //時刻         [UsePortNumber]
            public UInt64[] TimeCounter;                    //実時刻       [UsePortNumber]
            public byte[] MountingOrientation;              //設置方向     [UsePortNumber]
            public byte[] TempeSensorError;                 //温度センサエラー[UsePortNumber]
            public byte[] RhumSensorError;                  //湿度センサエラー[UsePortNumber]
            public byte[] AlightSensorError;                //照度センサエラー[UsePortNumber]
            public byte[] BpressSensorError;                //気圧センサエラー[UsePortNumber]
            public byte[] SnoiseSensorError;                //騒音センサエラー[UsePortNumber]
            public byte[] AccelSensorError;                 //加速度エラー  [UsePortNumber]
            public byte[] EtvocSensorError;                 //eTVOCセンサエラー[UsePortNumber]
            public byte[] Eco2SensorError;                  //eCO2センサエラー[UsePortNumber]
            public byte[] CpuError;                         //CPUエラー     [UsePortNumber]
        }
        /// <summary>
        /// Written by ReadDeviceStatus, CheckSamplingStart and StartSampling, and on the sampling
        /// thread by SamplingProc and GetSamplingData through Status and SampleCount.
        /// GetMsrStatusString reads it to build its text.
        /// </summary>
        public static structMsrStatus MsrStatus;

        /// <summary>
        /// Set together with StartDatetime when the first sample is taken. GetSamplingData compares
        /// the current clock second with its second before it checks the elapsed time.
        /// </summary>
        public static DateTime PreDatetime;                 //前回計測時刻
        /// <summary>
        /// Origin for sample timing: sample n becomes due once n × IntervalSec seconds have passed
        /// since this time.
        /// </summary>
        public static DateTime StartDatetime;               //計測開始時刻
        /// <summary>
        /// Created by StartSampling to run SamplingProc. SamplingProc aborts it itself once its
        /// loop ends.
        /// </summary>
        private static System.Threading.Thread SamplingThread;  //計測スレッド

        /// <summary>
        /// Engineering-unit values that ConvertToUnitValueText produces from the raw ...Data arrays
        /// at the same index. GetSamplingData reads only index 0.
        /// </summary>
        public static double[] TempeValue = new double[READ_MEMORY_MAX];    //温度             [degC]
        public static double[] RhumValue = new double[READ_MEMORY_MAX];     //相対湿度         [%RH]
        public static double[] AlightValue = new double[READ_MEMORY_MAX];   //照度             [lx]
        public static double[] BpressValue = new double[READ_MEMORY_MAX];   //気圧             [hPa]
        public static double[] SnoiseValue = new double[READ_MEMORY_MAX];   //騒音             [dB]
        public static double[] EtvocValue = new double[READ_MEMORY_MAX];    //eTVOC            [ppb]
        public static double[] Eco2Value = new double[READ_MEMORY_MAX];     //eCO2             [ppm]
        public static double[] DiscomValue = new double[READ_MEMORY_MAX];   //不快指数           
        public static double[] HstrokeValue = new double[READ_MEMORY_MAX];  //熱中症危険度      [degC]

        /// <summary>
        /// Raw device integers, copied out of the reply structs by ReadMemoryData,
        /// ReadLatestDataShort and ReadLatestSensingData. ConvertToUnitValueText scales them into
        /// the ...Value arrays.
        /// </summary>
        public static short[] TempeData = new short[READ_MEMORY_MAX];       //温度            [1/100 degC]
        public static short[] RhumData = new short[READ_MEMORY_MAX];        //相対湿度        [1/100 %RH]
        public static short[] AlightData = new short[READ_MEMORY_MAX];      //照度            [1 lx]
        public static int[] BpressData = new int[READ_MEMORY_MAX];          //気圧            [1/1000 hPa]
        public static short[] SnoiseData = new short[READ_MEMORY_MAX];      //騒音            [1/100 dB]
        public static short[] EtvocData = new short[READ_MEMORY_MAX];       //eTVOC           [1 ppb]
        public static short[] Eco2Data = new short[READ_MEMORY_MAX];        //eCO2            [1 ppm]
        public static short[] DiscomData = new short[READ_MEMORY_MAX];      //不快指数          [1/100]
        public static short[] HstrokeData = new short[READ_MEMORY_MAX];     //熱中症危険度      [1/100 degC]

        /// <summary>
        /// Display strings, each either a formatted value with its unit or "-over-" when the value
        /// falls outside the range that ConvertToUnitValueText checks.
        /// </summary>
        public static string[] TempeText = new string[READ_MEMORY_MAX];    //温度表示文字列
        public static string[] RhumText = new string[READ_MEMORY_MAX];     //相対湿度表示文字列
        public static string[] AlightText = new string[READ_MEMORY_MAX];   //照度表示文字列
        public static string[] BpressText = new string[READ_MEMORY_MAX];   //気圧表示文字列
        public static string[] SnoiseText = new string[READ_MEMORY_MAX];   //騒音表示文字列
        public static string[] EtvocText = new string[READ_MEMORY_MAX];    //eTVOC表示文字列
        public static string[] Eco2Text = new string[READ_MEMORY_MAX];     //eCO2表示文字列
        public static string[] DiscomText = new string[READ_MEMORY_MAX];   //不快指数表示文字列
        public static string[] HstrokeText = new string[READ_MEMORY_MAX];  //熱中症危険度表示文字列



        //**********************************

        //*** UInt64値をコマンドバッファに入れる ***
        public static void UInt64ToCommandBuff(UInt64 value)
        {
            // Appends value as eight bytes at CommandBuffIndex and advances the cursor by 8.
            // BitConverter.GetBytes returns the bytes in host order, which on a little-endian host
            // puts the lowest byte first, so 0x0102030405060708 goes out as 08 07 06 05 04 03 02
            // 01. ReadWriteTimeSetting is the caller.
            byte[] CommonBuff = new byte[128]; // for check もっと小さな値でもよい

            int i;

            CommonBuff = BitConverter.GetBytes(value);

            for (i = 0; i < 8; ++i)
            {
                CommandBuff[CommandBuffIndex] = CommonBuff[i];
                ++CommandBuffIndex;
            }
        }

        //***  Int32値をコマンドバッファに入れる ***
        public static void Int32ToCommandBuff(Int32 value)
        {
            // Packs four bytes in the same way. A negative value is written in two's complement,
            // so -1 becomes FF FF FF FF. ReadWriteInstallationOffset uses it for the pressure
            // offset.
            byte[] CommonBuff = new byte[128]; // for check もっと小さな値でもよい

            int i;

            CommonBuff = BitConverter.GetBytes(value);

            for (i = 0; i < 4; ++i)
            {
                CommandBuff[CommandBuffIndex] = CommonBuff[i];
                ++CommandBuffIndex;
            }
        }

        //*** UInt32値をコマンドバッファに入れる ***
        public static void UInt32ToCommandBuff(UInt32 value)
        {
            // Four-byte packing used by ReadMemoryData for both memory indexes. On a little-endian
            // host, index 300 (0x12C) is written as 2C 01 00 00.
            byte[] CommonBuff = new byte[128]; // for check もっと小さな値でもよい

            int i;

            CommonBuff = BitConverter.GetBytes(value);

            for (i = 0; i < 4; ++i)
            {
                CommandBuff[CommandBuffIndex] = CommonBuff[i];
                ++CommandBuffIndex;
            }
        }

        //*** Int16値をコマンドバッファに入れる ***
        public static void Int16ToCommandBuff(Int16 value)
        {
            // Two-byte signed packing. Callers first cast their int arguments with (Int16), which
            // keeps only the low 16 bits, so 40000 would be sent as -25536.
            byte[] CommonBuff = new byte[128]; // for check もっと小さな値でもよい

            int i;

            CommonBuff = BitConverter.GetBytes(value);

            for (i = 0; i < 2; ++i)
            {
                CommandBuff[CommandBuffIndex] = CommonBuff[i];
                ++CommandBuffIndex;
            }
        }

        //*** UInt値をコマンドバッファに入れる ***
        public static void UInt16ToCommandBuff(UInt16 value)
        {
            // Two-byte packing used for display rules, page numbers and the storage interval. On a
            // little-endian host, a rule of 0x0009 goes out as 09 00.
            byte[] CommonBuff = new byte[128]; // for check もっと小さな値でもよい

            int i;

            CommonBuff = BitConverter.GetBytes(value);

            for (i = 0; i < 2; ++i)
            {
                CommandBuff[CommandBuffIndex] = CommonBuff[i];
                ++CommandBuffIndex;
            }
        }

        //*** Byte値をコマンドバッファに入れる***
        public static void ByteToCommandBuff(byte value)
        {
            // Appends a single byte and moves the cursor by one. Callers cast their ints with
            // (byte), which keeps the low eight bits, so 300 is sent as 44.
            CommandBuff[CommandBuffIndex] = (byte)value;
            ++CommandBuffIndex;
        }


        //*** 変数値を単位系付きの値に変換する ***
        public static void ConvertToUnitValueText(int datalen)
        {
            // Converts the first datalen entries of the raw ...Data arrays into the ...Value and
            // ...Text arrays; datalen must not exceed READ_MEMORY_MAX. Each quantity is scaled by
            // its device unit and formatted only if it lies inside a fixed range. Otherwise its
            // text becomes "-over-", although the scaled numeric value is still stored, and
            // GetSamplingData uses that number.
            int i;
            //温度        [1/100 degC]
            //相対湿度       [1/100 %RH]
            //照度          [1 lx]
            //気圧          [1/1000 hPa]
            //騒音          [1/100 dB]
            //eTVOC         [1 ppb]
            //eCO2          [1 ppm]
            //不快指数        [1/100]
            //熱中症危険度      [1/100 degC]

            for (i = 0; i < datalen; ++i)
            {
                // A raw 2345 × 0.01 gives 23.45, which is inside -40..125, and "##0.00" formats it
                // as "23.45", so the text is "23.45degC". A raw -4100 gives -41 and the text
                // "-over-".
                TempeValue[i] = (double)(TempeData[i] * 0.01);
                if ((-40 <= TempeValue[i]) && (TempeValue[i] <= 125))
                {
                    TempeText[i] = TempeValue[i].ToString("##0.00") + TEMPE_UNIT;
                }
                else
                {
                    TempeText[i] = "-over-";
                }

                // Humidity must lie within 0..100 %RH; a raw 5012 becomes 50.12 and the text
                // "50.12%RH".
                RhumValue[i] = (double)(RhumData[i] * 0.01);
                if ((0 <= RhumValue[i]) && (RhumValue[i] <= 100))
                {
                    RhumText[i] = RhumValue[i].ToString("##0.00") + RHUM_UNIT;
                }
                else
                {
                    RhumText[i] = "-over-";
                }

                // Illuminance needs no scaling, and "####0" prints no decimals, so a raw 350
                // becomes "350lx". Negative values, or values above 30000, show "-over-".
                AlightValue[i] = (double)(AlightData[i]);
                if ((0 <= AlightValue[i]) && (AlightValue[i] <= 30000))
                {
                    AlightText[i] = AlightValue[i].ToString("####0") + ALIGHT_UNIT;
                }
                else
                {
                    AlightText[i] = "-over-";
                }

                // Pressure comes in thousandths of a hectopascal as a 32-bit raw value. A raw
                // 1013250 × 0.001 gives 1013.25, which lies within 300..1100 and is formatted with
                // three decimals as "1013.250hPa".
                BpressValue[i] = (double)(BpressData[i] * 0.001);
                if ((300 <= BpressValue[i]) && (BpressValue[i] <= 1100))
                {
                    BpressText[i] = BpressValue[i].ToString("###0.000") + BPRESS_UNIT;
                }
                else
                {
                    BpressText[i] = "-over-";
                }

                // Noise has a lower bound of 33 dB, so a raw 3000 (30.00 dB) shows "-over-" even
                // though its numeric value is stored normally.
                SnoiseValue[i] = (double)(SnoiseData[i] * 0.01);
                if ((33 <= SnoiseValue[i]) && (SnoiseValue[i] <= 120))
                {
                    SnoiseText[i] = SnoiseValue[i].ToString("##0.00") + SNOISE_UNIT;
                }
                else
                {
                    SnoiseText[i] = "-over-";
                }

                // The upper bound equals Int16.MaxValue, so for a short raw value only a negative
                // reading fails this check.
                EtvocValue[i] = (double)(EtvocData[i]);
                if ((0 <= EtvocValue[i]) && (EtvocValue[i] <= 32767))
                {
                    EtvocText[i] = EtvocValue[i].ToString("####0") + ETVOC_UNIT;
                }
                else
                {
                    EtvocText[i] = "-over-";
                }

                // eCO2 readings below 400 ppm show "-over-"; a reading of exactly 400 passes and
                // prints "400ppm".
                Eco2Value[i] = (double)(Eco2Data[i]);
                if ((400 <= Eco2Value[i]) && (Eco2Value[i] <= 32767))
                {
                    Eco2Text[i] = Eco2Value[i].ToString("####0") + ECO2_UNIT;
                }
                else
                {
                    Eco2Text[i] = "-over-";
                }

                // The discomfort-index text gets no unit suffix; a raw 7512 gives 75.12 and the
                // text "75.12".
                DiscomValue[i] = (double)(DiscomData[i] * 0.01);
                if ((0 <= DiscomValue[i]) && (DiscomValue[i] <= 100))
                {
                    DiscomText[i] = DiscomValue[i].ToString("##0.00");
                }
                else
                {
                    DiscomText[i] = "-over-";
                }

                // The heat-stroke value uses the 0..100 range and the same degC suffix as
                // temperature; a raw 2850 gives "28.50degC".
                HstrokeValue[i] = (double)(HstrokeData[i] * 0.01);
                if ((0 <= HstrokeValue[i]) && (HstrokeValue[i] <= 100))
                {
                    HstrokeText[i] = HstrokeValue[i].ToString("##0.00") + HSTROKE_UNIT;
                }
                else
                {
                    HstrokeText[i] = "-over-";
                }
            }
        }

        /// <summary>
        /// Reads eight bytes at ReceiveBuffIndex in host byte order and advances the cursor by 8.
        /// BitConverter throws if fewer than eight bytes remain in ComDevice.ReceiveData.
        /// </summary>
        public static UInt64 UInt64FromReceiveBuff()
        {
            UInt64 val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = BitConverter.ToUInt64(ComDevice.ReceiveData, ReceiveBuffIndex);
            ReceiveBuffIndex += 8;
            return val;
        }

        /// <summary>
        /// Four-byte signed read, used for every Bpress field and for the pressure installation
        /// offset. The cursor moves by 4 whether or not the caller keeps the value.
        /// </summary>
        public static Int32 Int32FromReceiveBuff()
        {
            Int32 val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = BitConverter.ToInt32(ComDevice.ReceiveData, ReceiveBuffIndex);
            ReceiveBuffIndex += 4;
            return val;
        }

        /// <summary>
        /// Four-byte unsigned read, used for memory indexes and the vibration counts.
        /// </summary>
        public static UInt32 UInt32FromReceiveBuff()
        {
            UInt32 val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = BitConverter.ToUInt32(ComDevice.ReceiveData, ReceiveBuffIndex);
            ReceiveBuffIndex += 4;
            return val;
        }

        /// <summary>
        /// Two-byte signed read, used by most readings and offsets. Reading a field with the wrong
        /// width would shift every field that follows it.
        /// </summary>
        public static Int16 Int16FromReceiveBuff()
        {
            Int16 val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = BitConverter.ToInt16(ComDevice.ReceiveData, ReceiveBuffIndex);
            ReceiveBuffIndex += 2;
            return val;
        }

        /// <summary>
        /// Two-byte unsigned read, used for the class flags, display rules, page numbers and the
        /// storage interval.
        /// </summary>
        public static UInt16 UInt16FromReceiveBuff()
        {
            UInt16 val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = BitConverter.ToUInt16(ComDevice.ReceiveData, ReceiveBuffIndex);
            ReceiveBuffIndex += 2;
            return val;
        }

        /// <summary>
        /// Reads one byte and advances the cursor. The array indexer throws
        /// IndexOutOfRangeException if the cursor is already past the end of ReceiveData.
        /// </summary>
        public static byte ByteFromReceiveBuff()
        {
            byte val;

            //*** COMデバイスドライバからの受信データバッファから取得する ***
            val = (byte)(ComDevice.ReceiveData[ReceiveBuffIndex]);
            ReceiveBuffIndex++;
            return val;
        }

        //*** (config機能)履歴データ読み込みから送られるデータ
        public static bool ReadMemoryData(int pt, int longShort, int start, int end)
        {
            // Requests history records start..end inclusive from the board at COM index pt and
            // parses them. num = end - start + 1 records are read back in order, so start 10 and
            // end 13 gives num 4 and, in long mode, 4 × 58 = 232 bytes. num must be at most
            // READ_MEMORY_MAX, because records land at indexes 0..num-1 of eight-entry arrays. The
            // return value is the send result; on false no reply buffer is touched.
            bool res;
            int i;
            int num;

            ReadMemoryCommandBuff.MemoryIndexStart = (UInt32)start;
            ReadMemoryCommandBuff.MemoryIndexEnd = (UInt32)end;

            // Both cursors are reset so the payload starts at byte 0 and the reply is read from
            // byte 0. Without this reset, bytes left from the previous command would be sent and
            // parsed.
            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;
            // Number of records expected, which also bounds both parse loops; an end below start
            // gives num ≤ 0, and the loops read nothing.
            num = end - start + 1;

            //<<送信コマンドエントリー処理 メモリインデックス開始>>
            //引数：メモリインデックス開始
            UInt32ToCommandBuff(ReadMemoryCommandBuff.MemoryIndexStart);

            //<<送信コマンドエントリー処理 メモリインデックス終了>>
            //引数：メモリインデックス終了
            UInt32ToCommandBuff(ReadMemoryCommandBuff.MemoryIndexEnd);
            // The eight-byte payload is the same in both modes; only the command code chooses the
            // reply format.
            if (longShort == LONG_DATA)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x500E, CommandBuffIndex, CommandBuff);
            }
            else
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x500F, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                if (longShort == LONG_DATA)
                {
                    for (i = 0; i < num; ++i)
                    {
                        // Fields are read in wire order. Each long record consumes 58 bytes, and
                        // the next record starts right after it with no padding. The nine readings
                        // are then copied into the raw arrays at the same index.
                        ReadMemoryDataBuff[i].MemoryIndex = UInt32FromReceiveBuff();
                        ReadMemoryDataBuff[i].TimeCounter = UInt64FromReceiveBuff();
                        ReadMemoryDataBuff[i].Tempe = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Rhum = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Alight = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Bpress = Int32FromReceiveBuff();
                        ReadMemoryDataBuff[i].Snoise = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Etvoc = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Eco2 = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Discom = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Hstroke = Int16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Vabration = ByteFromReceiveBuff();
                        ReadMemoryDataBuff[i].Si = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Pga = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Seiint = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].TempeFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].RhumFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].AlightFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].BpressFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].SnoiseFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].ETvocFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].Eco2Flag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].DiscomFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].HstrokeFlag = UInt16FromReceiveBuff();
                        ReadMemoryDataBuff[i].SiFlag = ByteFromReceiveBuff();
                        ReadMemoryDataBuff[i].PgaFlag = ByteFromReceiveBuff();
                        ReadMemoryDataBuff[i].SeiintFlag = ByteFromReceiveBuff();

                        //BoardData
                        TempeData[i] = ReadMemoryDataBuff[i].Tempe;
                        RhumData[i] = ReadMemoryDataBuff[i].Rhum;
                        AlightData[i] = ReadMemoryDataBuff[i].Alight;
                        BpressData[i] = ReadMemoryDataBuff[i].Bpress;
                        SnoiseData[i] = ReadMemoryDataBuff[i].Snoise;
                        EtvocData[i] = ReadMemoryDataBuff[i].Etvoc;
                        Eco2Data[i] = ReadMemoryDataBuff[i].Eco2;
                        DiscomData[i] = ReadMemoryDataBuff[i].Discom;
                        HstrokeData[i] = ReadMemoryDataBuff[i].Hstroke;
                    }
                }
                else
                {
                    for (i = 0; i < num; ++i)
                    {
                        // Short records are 32 bytes, the long layout cut off after Hstroke.
                        ReadMemoryDataShortBuff[i].MemoryIndex = UInt32FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].TimeCounter = UInt64FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Tempe = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Rhum = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Alight = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Bpress = Int32FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Snoise = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Etvoc = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Eco2 = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Discom = Int16FromReceiveBuff();
                        ReadMemoryDataShortBuff[i].Hstroke = Int16FromReceiveBuff();

                        // Copies the readings into the raw arrays at record index i, so
                        // ConvertToUnitValueText(num) can then convert every record. The long
                        // branch does the same, while vibration data and flags stay only in the
                        // record buffers.
                        TempeData[i] = ReadMemoryDataShortBuff[i].Tempe;
                        RhumData[i] = ReadMemoryDataShortBuff[i].Rhum;
                        AlightData[i] = ReadMemoryDataShortBuff[i].Alight;
                        BpressData[i] = ReadMemoryDataShortBuff[i].Bpress;
                        SnoiseData[i] = ReadMemoryDataShortBuff[i].Snoise;
                        EtvocData[i] = ReadMemoryDataShortBuff[i].Etvoc;
                        Eco2Data[i] = ReadMemoryDataShortBuff[i].Eco2;
                        DiscomData[i] = ReadMemoryDataShortBuff[i].Discom;
                        HstrokeData[i] = ReadMemoryDataShortBuff[i].Hstroke;
                    }
                }
            }
            return res;
        }

        //*** (config機能)履歴データ(標準)サブコマンドから送られるデータ ***
        public static bool ReadLatestMemoryInformation(int pt)
        {
            // Sends no payload (length 0) to COM index pt. On success it reads two UInt32 values,
            // 8 bytes, into ReadLatestMemoryInformationBuff, latest index first.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5004, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestMemoryInformationBuff.MemoryIndexLatest = UInt32FromReceiveBuff();
                ReadLatestMemoryInformationBuff.MemoryIndexLast = UInt32FromReceiveBuff();
            }

            return res;
        }

        //*** 最新データ(標準)サブコマンドから送られるデータ ***
        public static bool ReadLatestData(int pt)
        {
            // Reads the 47-byte full latest-data reply into ReadLatestDataBuff. Unlike
            // ReadLatestDataShort, it does not copy the readings into the raw ...Data arrays, so
            // ConvertToUnitValueText does not see them.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5021, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestDataBuff.SequenceNum = ByteFromReceiveBuff();
                ReadLatestDataBuff.Tempe = Int16FromReceiveBuff();
                ReadLatestDataBuff.Rhum = Int16FromReceiveBuff();
                ReadLatestDataBuff.Alight = Int16FromReceiveBuff();
                ReadLatestDataBuff.Bpress = Int32FromReceiveBuff();
                ReadLatestDataBuff.Snoise = Int16FromReceiveBuff();
                ReadLatestDataBuff.Etvoc = Int16FromReceiveBuff();
                ReadLatestDataBuff.Eco2 = Int16FromReceiveBuff();
                ReadLatestDataBuff.Discom = Int16FromReceiveBuff();
                ReadLatestDataBuff.Hstroke = Int16FromReceiveBuff();
                ReadLatestDataBuff.Vabration = ByteFromReceiveBuff();
                ReadLatestDataBuff.Si = UInt16FromReceiveBuff();
                ReadLatestDataBuff.Pga = UInt16FromReceiveBuff();
                ReadLatestDataBuff.Seiint = UInt16FromReceiveBuff();
                ReadLatestDataBuff.TempeFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.RhumFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.AlightFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.BpressFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.SnoiseFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.ETvocFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.Eco2Flag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.DiscomFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.HstrokeFlag = UInt16FromReceiveBuff();
                ReadLatestDataBuff.SiFlag = ByteFromReceiveBuff();
                ReadLatestDataBuff.PgaFlag = ByteFromReceiveBuff();
                ReadLatestDataBuff.SeiintFlag = ByteFromReceiveBuff();
            }

            return res;
        }

        //*** 最新データ(SHORT仕様)サブコマンドから送られるデータ ***
        public static bool ReadLatestDataShort(int pt)
        {
            // Reads the 21-byte short latest-data reply and copies its nine readings into index 0
            // of the raw arrays. GetSamplingData then converts them with
            // ConvertToUnitValueText(1). It runs on the sampling thread once per used board for
            // each sample.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5022, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestDataShortBuff.SequenceNum = ByteFromReceiveBuff();
                ReadLatestDataShortBuff.Tempe = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Rhum = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Alight = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Bpress = Int32FromReceiveBuff();
                ReadLatestDataShortBuff.Snoise = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Etvoc = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Eco2 = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Discom = Int16FromReceiveBuff();
                ReadLatestDataShortBuff.Hstroke = Int16FromReceiveBuff();

                // Only index 0 is written, so with several boards each call overwrites the
                // previous board's readings. GetSamplingData converts and appends each board's
                // values before it reads the next board.
                TempeData[0] = ReadLatestDataShortBuff.Tempe;
                RhumData[0] = ReadLatestDataShortBuff.Rhum;
                AlightData[0] = ReadLatestDataShortBuff.Alight;
                BpressData[0] = ReadLatestDataShortBuff.Bpress;
                SnoiseData[0] = ReadLatestDataShortBuff.Snoise;
                EtvocData[0] = ReadLatestDataShortBuff.Etvoc;
                Eco2Data[0] = ReadLatestDataShortBuff.Eco2;
                DiscomData[0] = ReadLatestDataShortBuff.Discom;
                HstrokeData[0] = ReadLatestDataShortBuff.Hstroke;
            }

            return res;
        }

        //*** (※温湿度気圧拡張基板用)最新のセンサ計測データ ***
        public static bool ReadLatestSensingData(int pt)
        {
            // Reads the 17-byte sensing reply. It fills seven raw arrays at index 0 and leaves
            // DiscomData[0] and HstrokeData[0] untouched, so a later ConvertToUnitValueText(1)
            // shows those two values from an earlier read.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5012, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestSensingDataBuff.SequenceNumber = ByteFromReceiveBuff();
                ReadLatestSensingDataBuff.Tempe = Int16FromReceiveBuff();
                ReadLatestSensingDataBuff.Rhum = Int16FromReceiveBuff();
                ReadLatestSensingDataBuff.Alight = Int16FromReceiveBuff();
                ReadLatestSensingDataBuff.Bpress = Int32FromReceiveBuff();
                ReadLatestSensingDataBuff.Snoise = Int16FromReceiveBuff();
                ReadLatestSensingDataBuff.Etvoc = Int16FromReceiveBuff();
                ReadLatestSensingDataBuff.Eco2 = Int16FromReceiveBuff();

                TempeData[0] = ReadLatestSensingDataBuff.Tempe;
                RhumData[0] = ReadLatestSensingDataBuff.Rhum;
                AlightData[0] = ReadLatestSensingDataBuff.Alight;
                BpressData[0] = ReadLatestSensingDataBuff.Bpress;
                SnoiseData[0] = ReadLatestSensingDataBuff.Snoise;
                EtvocData[0] = ReadLatestSensingDataBuff.Etvoc;
                Eco2Data[0] = ReadLatestSensingDataBuff.Eco2;
            }

            return res;
        }

        //*** (※温湿度気圧拡張基板用)最新の計算データ ***
        public static bool ReadLatestCalcdata(int pt)
        {
            // Parses ten two-byte values, 20 bytes, starting with the sequence number read as
            // Int16. Nothing is copied into the raw arrays.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5013, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestCalcdataBuff.SequenceNumber = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.Discom = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.Hstroke = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.VibInformation = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.SiValue = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.Pga = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.SeismicIntensity = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.AccelX = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.AccelY = Int16FromReceiveBuff();
                ReadLatestCalcdataBuff.AccelZ = Int16FromReceiveBuff();
            }

            return res;
        }

        //*** (※温湿度気圧拡張基板用)最新のセンシングフラグ ***
        public static bool ReadLatestSensingFlag(int pt)
        {
            // Reads 1 + 7 × 2 = 15 bytes into ReadLatestSensingFlagBuff; the one-byte sequence
            // number comes first.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5014, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestSensingFlagBuff.SequenceNumber = ByteFromReceiveBuff();
                ReadLatestSensingFlagBuff.TempeFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.RhumFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.AlightFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.BpressFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.SnoiseFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.EtvocFlag = UInt16FromReceiveBuff();
                ReadLatestSensingFlagBuff.Eco2Flag = UInt16FromReceiveBuff();
            }

            return res;
        }

        //*** (※温湿度気圧拡張基板用)最新の計算フラグ ***
        public static bool ReadLatestCalcFlag(int pt)
        {
            // Reads 1 + 2 × 2 + 3 = 8 bytes. The two UInt16 flags come before the three one-byte
            // flags, so their order here must follow the reply.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5015, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestCalcFlagBuff.SequenceNumber = ByteFromReceiveBuff();
                ReadLatestCalcFlagBuff.DiscomFlag = UInt16FromReceiveBuff();
                ReadLatestCalcFlagBuff.HstrokeFlag = UInt16FromReceiveBuff();
                ReadLatestCalcFlagBuff.SiFlag = ByteFromReceiveBuff();
                ReadLatestCalcFlagBuff.PgaFlag = ByteFromReceiveBuff();
                ReadLatestCalcFlagBuff.SeismicFlag = ByteFromReceiveBuff();
            }

            return res;
        }

        //*** (※温湿度気圧拡張基板用)現在時間 ***
        public static bool ReadLatestTimeCounter(int pt)
        {
            // Reads one eight-byte counter. ReadDeviceStatus stores it per use slot in
            // MsrStatus.TimeCounter.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5201, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadLatestTimeCounterBuff.TimeCounter = UInt64FromReceiveBuff();
            }

            return res;
        }

        //*** 地震検出回数/振動検出回数 ***
        public static bool ReadVibCount(int pt)
        {
            // Reads two UInt32 counts, 8 bytes, earthquake count first and vibration count second.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5031, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadVibCountBuff.EarthqCount = UInt32FromReceiveBuff();
                ReadVibCountBuff.VibCount = UInt32FromReceiveBuff();
            }

            return res;
        }

        //*** (Get/Setコマンド)LED表示設定-通常表示切り替え設定 ***
        public static bool ReadWriteLedSettingNormalData(int pt, int readWrite,
                enumLedDisplayRule dispRule, int redRange, int greenRange, int blueRange)
        {
            // Reads or writes the normal LED display setting with one command code. A read sends
            // no payload; a write sends dispRule as a UInt16, then red, green and blue as one byte
            // each, 5 bytes. Both paths parse the reply with the same 5-byte layout, so
            // ReadWriteLedSettingNormalDataBuff holds what the board sent back. Colour values are
            // cast to byte, so 300 is sent as 44.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5111, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 表示切替ルール設定項目>>
                //引数：表示切替ルール設定項目
                UInt16ToCommandBuff((UInt16)dispRule);

                //<<送信コマンドエントリー処理 LEDの光度(Red)>>
                //引数：LEDの光度(Red)
                ByteToCommandBuff((byte)redRange);

                //<<送信コマンドエントリー処理 LEDの光度(Green)>>
                //引数：LEDの光度(Green)
                ByteToCommandBuff((byte)greenRange);

                //<<送信コマンドエントリー処理 LEDの光度(Blue)>>
                //引数：LEDの光度(Blue)
                ByteToCommandBuff((byte)blueRange);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5111, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteLedSettingNormalDataBuff.DisplayRule = UInt16FromReceiveBuff();
                ReadWriteLedSettingNormalDataBuff.IntensityLedRed = ByteFromReceiveBuff();
                ReadWriteLedSettingNormalDataBuff.IntensityLedGreen = ByteFromReceiveBuff();
                ReadWriteLedSettingNormalDataBuff.IntensityLedBlue = ByteFromReceiveBuff();
            }

            return res;
        }

        //***(Get/Setコマンド)LED表示設定-イベント表示設定 ***
        public static bool ReadWriteLedSettingEventData(int pt, int readWrite, bool tempe, bool rhum, bool alight,
                                bool bpress, bool sound, bool etvoc, bool si, bool Pga, int redRange, int greenRange, int blueRange)
        {
            // Has the same command shape as the normal LED setting but its own command code. Here
            // the two-byte rule is a bit mask built from eight booleans, one bit each from 0x01
            // for tempe to 0x80 for Pga, so the upper byte of the UInt16 is always zero. The reply
            // is parsed with the same 5-byte layout for both read and write.
            bool res;
            // rule starts at 0 so that only the flags passed as true are set; with just tempe and
            // bpress true it becomes 0x01 | 0x08 = 0x09.
            UInt16 rule = 0;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5112, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 表示切替ルール設定項目>>
                //引数：表示切替ルール設定項目
                if (tempe)
                    rule |= 0x01;
                if (rhum)
                    rule |= 0x02;
                if (alight)
                    rule |= 0x04;
                if (bpress)
                    rule |= 0x08;
                if (sound)
                    rule |= 0x10;
                if (etvoc)
                    rule |= 0x20;
                if (si)
                    rule |= 0x40;
                if (Pga)
                    rule |= 0x80;
                // Sent as two bytes even though only the low eight bits can be set.
                UInt16ToCommandBuff(rule);

                //<<送信コマンドエントリー処理 LEDの光度(Red)>>
                //引数：LEDの光度(Red)
                ByteToCommandBuff((byte)redRange);

                //<<送信コマンドエントリー処理 LEDの光度(Green)>>
                //引数：LEDの光度(Green)
                ByteToCommandBuff((byte)greenRange);

                //<<送信コマンドエントリー処理 LEDの光度(Blue)>>
                //引数：LEDの光度(Blue)
                ByteToCommandBuff((byte)blueRange);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5112, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteLedSettingEventDataBuff.DisplayRule = UInt16FromReceiveBuff();
                ReadWriteLedSettingEventDataBuff.IntensityLedRed = ByteFromReceiveBuff();
                ReadWriteLedSettingEventDataBuff.IntensityLedGreen = ByteFromReceiveBuff();
                ReadWriteLedSettingEventDataBuff.IntensityLedBlue = ByteFromReceiveBuff();
            }

            return res;
        }

        //***(Get/Setコマンド)LED表示設定-動作状態表示設定 ***
        public static bool ReadWriteLedSettingOperationData(int pt, int readWrite, int startup, int error, int connection)
        {
            // Sends three one-byte settings, startup, error and connection, in that order on a
            // write; a read sends nothing. Both directions read the three reply bytes back in the
            // same order.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5113, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 起動>>
                //引数：起動
                ByteToCommandBuff((byte)startup);

                //<<送信コマンドエントリー処理 エラー>>
                //引数：エラー
                ByteToCommandBuff((byte)error);

                //<<送信コマンドエントリー処理 接続>>
                //引数：接続
                ByteToCommandBuff((byte)connection);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5113, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteLedSettingOperationDataBuff.Startup = ByteFromReceiveBuff();
                ReadWriteLedSettingOperationDataBuff.Error = ByteFromReceiveBuff();
                ReadWriteLedSettingOperationDataBuff.Connection = ByteFromReceiveBuff();
            }

            return res;
        }

        //*** (Get/Setコマンド)設置オフセット***
        public static bool ReadWriteInstallationOffset(int pt, int readWrite,
            bool tempeOffsetOn, bool rhumOffsetOn, bool alightGainOn, bool bpressOffsetOn, bool snoiseOffsetOn,
            int tempeOffset, int rhumOffset, int alightGain, int bpressOffset, int snoiseOffset)
        {
            // A write sends a one-byte enable mask followed by five offsets, 13 bytes in all; a
            // read sends nothing. Every offset is sent even when its enable bit is clear, so the
            // board receives whatever values the caller passes. The int arguments are truncated by
            // the Int16 and Int32 casts.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5114, CommandBuffIndex, CommandBuff);
            }
            else
            {
                // Bit 0x01 enables the temperature offset, 0x02 humidity, 0x04 illuminance gain,
                // 0x08 pressure and 0x10 noise. For example, humidity plus noise gives 0x12.
                byte cal = 0x00;
                //<<送信コマンドエントリー処理 オフセット設定>>
                //引数：オフセット設定
                //<<オフセットビット計算>>
                if (tempeOffsetOn)
                    cal |= 0x01;
                if (rhumOffsetOn)
                    cal |= 0x02;
                if (alightGainOn)
                    cal |= 0x04;
                if (bpressOffsetOn)
                    cal |= 0x08;
                if (snoiseOffsetOn)
                    cal |= 0x10;
                ByteToCommandBuff((byte)cal);

                //<<送信コマンドエントリー処理 温度オフセット>>
                //引数：温度オフセット
                Int16ToCommandBuff((Int16)tempeOffset);

                //<<送信コマンドエントリー処理 相対湿度オフセット>>
                //引数：相対湿度オフセット
                Int16ToCommandBuff((Int16)rhumOffset);

                //<<送信コマンドエントリー処理 照度オフセット>>
                //引数：照度オフセット
                Int16ToCommandBuff((Int16)alightGain);

                //<<送信コマンドエントリー処理 気圧オフセット>>
                //引数：気圧オフセット
                Int32ToCommandBuff((Int32)bpressOffset);

                //<<送信コマンドエントリー処理 騒音オフセット>>
                //引数：騒音オフセット
                Int16ToCommandBuff((Int16)snoiseOffset);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5114, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                // The reply is read with the same 13-byte layout for both read and write; the
                // Int32 pressure field sits fourth among the values.
                ReadWriteInstallationOffsetBuff.InstallationOffset = ByteFromReceiveBuff();
                ReadWriteInstallationOffsetBuff.TempeInstallationOffset = Int16FromReceiveBuff();
                ReadWriteInstallationOffsetBuff.RhumInstallationOffset = Int16FromReceiveBuff();
                ReadWriteInstallationOffsetBuff.AlightInstallationOffset = Int16FromReceiveBuff();
                ReadWriteInstallationOffsetBuff.BpressInstallationOffset = Int32FromReceiveBuff();
                ReadWriteInstallationOffsetBuff.SnoiseInstallationOffset = Int16FromReceiveBuff();
            }

            return res;
        }

        //*** (Setコマンド)メモリリセット ***
        public static bool WriteMemoryReset(int pt, int resetArea)
        {
            // Write-only command. It sends resetArea as a single byte, keeping only its low eight
            // bits, and reads one byte back into ReadWriteMemoryResetBuff.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;
            ByteToCommandBuff((byte)resetArea);

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5116, CommandBuffIndex, CommandBuff);
            if (res)
            {
                ReadWriteMemoryResetBuff.MemoryReset = ByteFromReceiveBuff();
            }

            return res;
        }

        //*** (Get/Setコマンド)モード切替:通常モード/加速度ロガーモード ***
        public static bool ReadWriteModeChange(int pt, int readWrite, int normAccelMode)
        {
            // A read sends nothing; a write sends normAccelMode as one byte. Both parse a
            // single-byte reply, and CheckSamplingStart requires that byte to be 0 before sampling
            // may start.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5117, CommandBuffIndex, CommandBuff);
            }
            else
            {
                ByteToCommandBuff((byte)normAccelMode);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5117, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteModeChangeBuff.ModeChange = ByteFromReceiveBuff();
            }

            return res;
        }

        //*** (Get/Setコマンド)加速度ロガー制御:通常/加速度モード ***
        public static bool ReadWriteAccelLoggerControl(int pt, int readWrite, int startStop, int odr, int startPage, int endPage)
        {
            // A write sends 7 bytes: startStop, a detection-range byte fixed at 0 (there is no
            // argument for it), odr, then the start and end pages as UInt16. The reply is parsed
            // with the same 7-byte layout, so RangeOfDetection shows what the board returns.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5118, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 ロガーコンディション>>
                //引数：ロガーコンディション
                ByteToCommandBuff((byte)startStop);
                //<<送信コマンドエントリー処理 加速度検出レンジ(未定義)>>
                //引数：加速度検出レンジ(未定義)
                //引数：ゼロ固定
                ByteToCommandBuff((byte)0x00);

                //<<送信コマンドエントリー処理 ODR設定>>
                //引数：ODR設定
                ByteToCommandBuff((byte)odr);

                //<<送信コマンドエントリー処理 ロガー取得開始page番号>>
                //引数：ロガー取得開始page番号
                UInt16ToCommandBuff((UInt16)startPage);

                //<<送信コマンドエントリー処理 ロガー取得終了page番号>> 
                //引数：ロガー取得終了page番号
                UInt16ToCommandBuff((UInt16)endPage);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5118, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteAccelLoggerControlBuff.LoggerCondition = ByteFromReceiveBuff();
                ReadWriteAccelLoggerControlBuff.RangeOfDetection = ByteFromReceiveBuff();
                ReadWriteAccelLoggerControlBuff.OdrSetting = ByteFromReceiveBuff();
                ReadWriteAccelLoggerControlBuff.StartPage = UInt16FromReceiveBuff();
                ReadWriteAccelLoggerControlBuff.EndPage = UInt16FromReceiveBuff();
            }

            return res;
        }

        //***(Get/Setコマンド)加速度ロガーステータス:通常/加速度モード ***
        public static bool ReadWriteAccelLoggerStatus(int pt, int readWrite, int loggerStatus, int runningPage)
        {
            // A write sends loggerStatus as a byte and runningPage as a UInt16, 3 bytes; a read
            // sends nothing. Both directions parse the same 3-byte reply.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5119, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 ロガーステータス>>
                //引数：ロガーステータス
                ByteToCommandBuff((byte)loggerStatus);
                //<<送信コマンドエントリー処理 現在取得中のpage番号>>    
                //引数：現在取得中のpage番号 							
                UInt16ToCommandBuff((UInt16)runningPage);

                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5119, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteAccelLoggerStatusBuff.LoggerStatus = ByteFromReceiveBuff();
                ReadWriteAccelLoggerStatusBuff.RunningPage = UInt16FromReceiveBuff();
            }

            return res;
        }

        //***(Get/Setコマンド)時刻設定(NTP SERVER時刻を設定する) ***
        public static bool ReadWriteTimeSetting(int pt, int readWrite, UInt64 timeSetting)
        {
            // A read sends nothing; a write sends timeSetting as eight bytes. Either way the
            // eight-byte reply goes into ReadWriteTimeSettingBuff.TimeSetting. ReadDeviceStatus
            // calls it with readWrite 0, and StartSampling calls it with readWrite 1.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5202, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 現在時刻（計測年月日時分秒）>>
                UInt64ToCommandBuff(timeSetting);
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5202, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteTimeSettingBuff.TimeSetting = UInt64FromReceiveBuff();
            }

            return res;
        }

        //*** (Get/Setコマンド)メモリ保存間隔(1秒ごとには設定不可) ***
        public static bool ReadWriteMemoryStorageInterval(int pt, int readWrite, int interval)
        {
            // The interval travels as a UInt16 number of seconds. The int argument is cast without
            // a range check, so values outside 0..65535 wrap. CheckSamplingStart refuses to start
            // unless the value read back is exactly 1.
            bool res;

            CommandBuffIndex = 0;
            ReceiveBuffIndex = 0;

            if (readWrite == CMD_READ)
            {
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5203, CommandBuffIndex, CommandBuff);
            }
            else
            {
                //<<送信コマンドエントリー処理 履歴保存間隔>> 
                //引数：履歴保存間隔 (1～300秒)
                UInt16ToCommandBuff((UInt16)interval);
                res = ComDevice.SendCommandBytesToEnv(pt, CMD_WRITE, 0x5203, CommandBuffIndex, CommandBuff);
            }

            if (res)
            {
                ReadWriteMemoryStorageIntervalBuff.MemoryStorageInterval = UInt16FromReceiveBuff();
            }

            return res;
        }

        //*** エラー情報 ***
        public static bool ReadErrorStatus(int pt)
        {
            // Sends no payload, from a local 1024-byte buffer instead of CommandBuff, and reads
            // the eleven reply bytes from fixed offsets 0 to 10. It therefore neither uses nor
            // resets CommandBuffIndex or ReceiveBuffIndex.
            byte[] buff = new byte[1024];
            bool res;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5401, 0, buff);
            if (res)
            {
                ReadErrorStatusBuff.TempeSensorError = ComDevice.ReceiveData[0];
                ReadErrorStatusBuff.RhumSensorError = ComDevice.ReceiveData[1];
                ReadErrorStatusBuff.AlightSensorError = ComDevice.ReceiveData[2];
                ReadErrorStatusBuff.BpressSensorError = ComDevice.ReceiveData[3];
                ReadErrorStatusBuff.SnoiseSensorError = ComDevice.ReceiveData[4];
                ReadErrorStatusBuff.AccelSensorError = ComDevice.ReceiveData[5];
                ReadErrorStatusBuff.EtvocSensorError = ComDevice.ReceiveData[6];
                ReadErrorStatusBuff.Eco2SensorError = ComDevice.ReceiveData[7];
                ReadErrorStatusBuff.CpuError = ComDevice.ReceiveData[8];
                ReadErrorStatusBuff.Reserved1 = ComDevice.ReceiveData[9];
                ReadErrorStatusBuff.Reserved2 = ComDevice.ReceiveData[10];
            }

            return res;

        }

        //*** センサ設置姿勢情報 ***
        public static bool ReadMountingOrientation(int pt)
        {
            // Uses the same fixed-offset pattern as ReadErrorStatus: it stores the single reply
            // byte found at offset 0, and the shared cursors stay as they were.
            byte[] buff = new byte[1024];
            bool res;

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x5402, 0, buff);
            if (res)
            {
                ReadMountingOrientationBuff.MountingOrientation = ComDevice.ReceiveData[0];
            }

            return res;

        }

        //*** デバイスインフォメーション情報 ***
        public static bool ReadDeviceInformation(int pt)
        {
            // GetSensorDeviceList calls it once per open COM port to identify a board. The reply
            // is split at fixed offsets into model (bytes 0–9), serial (10–19), firmware (20–24),
            // hardware (25–29) and maker name (30–34), and each part is decoded as Shift_JIS.
            int i;
            int j;
            bool res;
            byte[] buff = new byte[1024];

            res = ComDevice.SendCommandBytesToEnv(pt, CMD_READ, 0x180A, 0, buff);

            // The arrays and strings are reset before res is checked, so after a failed call every
            // string field is empty rather than holding the previous board's values.
            ReadDeviceInformationBuff.ModelNumber = new byte[10];
            ReadDeviceInformationBuff.SerialNumber = new byte[10];
            ReadDeviceInformationBuff.FirmwareRevision = new byte[5];
            ReadDeviceInformationBuff.HardwareRevision = new byte[5];
            ReadDeviceInformationBuff.ManufactureName = new byte[5];
            ReadDeviceInformationBuff.strModelNumber = "";
            ReadDeviceInformationBuff.strSerialNumber = "";
            ReadDeviceInformationBuff.strFirmwareRevision = "";
            ReadDeviceInformationBuff.strHardwareRevision = "";
            ReadDeviceInformationBuff.strManufactureName = "";

            if (res)
            {
                // j is a running offset into the reply that carries over from one field loop to
                // the next, so each field starts where the previous one ended: 10 + 10 + 5 + 5 + 5
                // = 35 bytes.
                j = 0;
                for (i = 0; i < 10; ++i)
                {
                    ReadDeviceInformationBuff.ModelNumber[i] = ComDevice.ReceiveData[j];
                    ++j;
                }
                for (i = 0; i < 10; ++i)
                {
                    ReadDeviceInformationBuff.SerialNumber[i] = ComDevice.ReceiveData[j];
                    ++j;
                }
                for (i = 0; i < 5; ++i)
                {
                    ReadDeviceInformationBuff.FirmwareRevision[i] = ComDevice.ReceiveData[j];
                    ++j;
                }
                for (i = 0; i < 5; ++i)
                {
                    ReadDeviceInformationBuff.HardwareRevision[i] = ComDevice.ReceiveData[j];
                    ++j;
                }
                for (i = 0; i < 5; ++i)
                {
                    ReadDeviceInformationBuff.ManufactureName[i] = ComDevice.ReceiveData[j];
                    ++j;
                }
                // Decoding keeps every byte, so padding bytes inside a field, such as zero bytes,
                // become characters in the strings; nothing is trimmed.
                ReadDeviceInformationBuff.strModelNumber = Encoding.GetEncoding("shift_jis").GetString(ReadDeviceInformationBuff.ModelNumber);
                ReadDeviceInformationBuff.strSerialNumber = Encoding.GetEncoding("shift_jis").GetString(ReadDeviceInformationBuff.SerialNumber);
                ReadDeviceInformationBuff.strFirmwareRevision = Encoding.GetEncoding("shift_jis").GetString(ReadDeviceInformationBuff.FirmwareRevision);
                ReadDeviceInformationBuff.strHardwareRevision = Encoding.GetEncoding("shift_jis").GetString(ReadDeviceInformationBuff.HardwareRevision);
                ReadDeviceInformationBuff.strManufactureName = Encoding.GetEncoding("shift_jis").GetString(ReadDeviceInformationBuff.ManufactureName);
            }

            return res;
        }


        //*** ボード設定の初期設定 ***
        public static void InitialConfig()
        {
            // Allocates every per-board array with INSTALL_BD_MAX entries, then resets the board
            // list, the run settings and, through ClearMsrStatus, the device status. It must run
            // before ClearMsrStatus, GetSensorDeviceList, ReadDeviceStatus or any sampling,
            // because those index into these arrays.
            int i;

            //*** ボード構成設定 ***
            BoardConfig.PortNumber = 0;
            BoardConfig.PortIndexList = new int[INSTALL_BD_MAX];
            BoardConfig.Enabled = new bool[INSTALL_BD_MAX];
            BoardConfig.ModelNumber = new string[INSTALL_BD_MAX];
            BoardConfig.SerialNumber = new string[INSTALL_BD_MAX];
            BoardConfig.FirmwareRevision = new string[INSTALL_BD_MAX];
            BoardConfig.HardwareRevision = new string[INSTALL_BD_MAX];
            BoardConfig.ManufactureName = new string[INSTALL_BD_MAX];

            BoardConfig.UsePortNumber = 0;
            BoardConfig.UseIndexList = new int[INSTALL_BD_MAX];
            BoardConfig.UsePortIndexList = new int[INSTALL_BD_MAX];

            i = 0;
            // new already fills the arrays with zero and false; this loop also makes the string
            // arrays hold empty strings instead of null, so building a model:serial label never
            // meets null.
            while (i < INSTALL_BD_MAX)
            {
                BoardConfig.PortIndexList[i] = 0;
                BoardConfig.Enabled[i] = false;
                BoardConfig.ModelNumber[i] = "";
                BoardConfig.SerialNumber[i] = "";
                BoardConfig.FirmwareRevision[i] = "";
                BoardConfig.HardwareRevision[i] = "";
                BoardConfig.ManufactureName[i] = "";

                BoardConfig.UseIndexList[i] = 0;
                BoardConfig.UsePortIndexList[i] = 0;
                ++i;
            }

            //***計測時判定用のボードの設定値***
            MsrConfig.IntervalSec = 1;
            MsrConfig.SamplingNumber = 86400;
            MsrConfig.StartTimeCounter = 1;

            //***計測時のデバイスステータス***
            MsrStatus.ModeChange = new byte[INSTALL_BD_MAX];
            MsrStatus.IntervalSec = new int[INSTALL_BD_MAX];
            MsrStatus.TimeSetting = new UInt64[INSTALL_BD_MAX];
            MsrStatus.TimeCounter = new UInt64[INSTALL_BD_MAX];
            MsrStatus.MountingOrientation = new byte[INSTALL_BD_MAX];
            MsrStatus.TempeSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.RhumSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.AlightSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.BpressSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.SnoiseSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.AccelSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.EtvocSensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.Eco2SensorError = new byte[INSTALL_BD_MAX];
            MsrStatus.CpuError = new byte[INSTALL_BD_MAX];

            ClearMsrStatus();
        }

        //*** 計測時のデバイスステータス設定値を初期化する***
        public static void ClearMsrStatus()
        {
            // Returns the run state to Idle, with no error text, no start time and a zero sample
            // count, and zeroes every per-board entry. It assumes InitialConfig has already
            // allocated the arrays. StartSampling calls it first, so each run starts at
            // SampleCount 0, and that makes GetSamplingData take its first sample immediately.
            int i;

            MsrStatus.Status = enumMsrStatus.Idle;
            MsrStatus.ErrorMessage = "";
            MsrStatus.StartTime = DateTime.MinValue;
            MsrStatus.SampleCount = 0;
            i = 0;
            while (i < INSTALL_BD_MAX)
            {
                MsrStatus.ModeChange[i] = 0;
                MsrStatus.IntervalSec[i] = 0;
                MsrStatus.TimeCounter[i] = 0;
                MsrStatus.TimeSetting[i] = 0;
                MsrStatus.MountingOrientation[i] = 0;
                MsrStatus.TempeSensorError[i] = 0;
                MsrStatus.RhumSensorError[i] = 0;
                MsrStatus.AlightSensorError[i] = 0;
                MsrStatus.BpressSensorError[i] = 0;
                MsrStatus.SnoiseSensorError[i] = 0;
                MsrStatus.AccelSensorError[i] = 0;
                MsrStatus.EtvocSensorError[i] = 0;
                MsrStatus.Eco2SensorError[i] = 0;
                MsrStatus.CpuError[i] = 0;
                ++i;
            }
        }

        //*** センサーデバイス情報の取得 デバイスリストを作る***
        public static bool GetSensorDeviceList()
        {
            // Refreshes the COM port list, then opens each port in turn, asks for device
            // information, records the boards that answer and closes the port again. Answering
            // boards are packed into slots 0..j-1, so a port that fails to open or answer leaves
            // no gap. Afterwards only the first found board is enabled and in use. It returns true
            // even when no board is found; callers see that case as PortNumber 0.
            int i;
            int j;
            bool res;

            //** PCのCOMリストの取得 ***

            ComDevice.GetComportList();                 //*** COMポート一覧の更新
            ComDevice.InitialComport();                 //*** COM port構造体の初期化

            //***使用可能か確認、型番等の取得
            j = 0;

            // For example, if ports 0 and 2 answer and port 1 does not, slots 0 and 1 receive
            // PortIndexList values 0 and 2, and PortNumber becomes 2.
            for (i = 0; i < ComDevice.ComportNumber; i++)
            {
                //*** オープン
                res = ComDevice.OpenComport(i);
                if (res)
                {
                    //*** 型番等のデバイス情報の確認  ***

                    res = ReadDeviceInformation(i);
                    if (res == true)
                    {
                        // j counts boards that answered and i is the COM list index. PortIndexList maps
                        // one to the other.
                        BoardConfig.PortIndexList[j] = i;
                        // Each newly found board starts disabled; only slot 0 is enabled below.
                        BoardConfig.Enabled[j] = false;
                        BoardConfig.ModelNumber[j] = ReadDeviceInformationBuff.strModelNumber;
                        BoardConfig.SerialNumber[j] = ReadDeviceInformationBuff.strSerialNumber;
                        BoardConfig.FirmwareRevision[j] = ReadDeviceInformationBuff.strFirmwareRevision;
                        BoardConfig.HardwareRevision[j] = ReadDeviceInformationBuff.strHardwareRevision;
                        BoardConfig.ManufactureName[j] = ReadDeviceInformationBuff.strManufactureName;
                        j = j + 1;
                    }

                    //*** 閉じる ***
                    ComDevice.CloseComport(i);
                }
            }
            BoardConfig.PortNumber = j;

            // The first found board becomes the only use slot. Any other board stays disabled
            // until Enabled changes and the use lists are rebuilt by UpdateBoardUseConfig or
            // OpenDevice.
            if (BoardConfig.PortNumber > 0)
            {
                BoardConfig.Enabled[0] = true;
                BoardConfig.UsePortNumber = 1;
                BoardConfig.UseIndexList[0] = 0;
                BoardConfig.UsePortIndexList[0] = BoardConfig.PortIndexList[0];
            }
            else
            {
                // With no board found, the use lists are zeroed so that no stale COM index
                // remains.
                BoardConfig.UsePortNumber = 0;
                for (i = 0; i < INSTALL_BD_MAX; i++)
                {
                    BoardConfig.UseIndexList[i] = 0;
                    BoardConfig.UsePortIndexList[i] = 0;
                }
            }

            return true;

        }

        //*** 設定で有効になっているデバイスリストをつくる***
        public static void UpdateBoardUseConfig()
        {
            // Compacts the Enabled slots into the use lists, keeping slot order. For example, with
            // PortIndexList [3, 5, 7] and Enabled [true, false, true], UseIndexList becomes [0,
            // 2], UsePortIndexList becomes [3, 7] and UsePortNumber becomes 2. Entries beyond
            // UsePortNumber keep their old values; loops bounded by UsePortNumber never read them.
            int i;
            int j;

            //*** 利用可能なボード数をもとめる***
            j = 0;
            for (i = 0; i < BoardConfig.PortNumber; i++)
            {
                if (BoardConfig.Enabled[i] == true)
                {
                    BoardConfig.UseIndexList[j] = i;
                    BoardConfig.UsePortIndexList[j] = BoardConfig.PortIndexList[i];
                    j = j + 1;
                }
            }
            BoardConfig.UsePortNumber = j;
        }

        //***デバイスのオープン  環境センサー用***
        public static bool OpenDevice()
        {
            // Rebuilds the use lists the same way UpdateBoardUseConfig does, then opens every used
            // port and makes the first used port current. It returns false only when no board is
            // enabled; otherwise it returns true after trying to open each used port.
            int i;
            bool res;

            //*** 利用可能なボード数をもとめる***
            BoardConfig.UsePortNumber = 0;
            for (i = 0; i < BoardConfig.PortNumber; i++)
            {
                if (BoardConfig.Enabled[i] == true)
                {
                    BoardConfig.UseIndexList[BoardConfig.UsePortNumber] = i;
                    BoardConfig.UsePortIndexList[BoardConfig.UsePortNumber] = BoardConfig.PortIndexList[i];
                    BoardConfig.UsePortNumber++;
                }
            }
            // No port is opened and CurrentComportIndex is left alone when the use list is empty.
            if (BoardConfig.UsePortNumber <= 0) return false;

            //*** 指定のボードをOPENする***
            for (i = 0; i < BoardConfig.UsePortNumber; i++)
            {
                res = ComDevice.OpenComport(BoardConfig.UsePortIndexList[i]);
            }

            //*** カレントを最初のインデックスに合わせる***
            ComDevice.CurrentComportIndex = BoardConfig.UsePortIndexList[0];
            return true;
        }

        //***デバイスのクローズ  環境センサー用***
        public static void CloseDevice()
        {
            // Closes the ports in the current use list. These are the ports OpenDevice opened only
            // if Enabled has not changed, and the lists have not been rebuilt, in the meantime.
            int i;

            if (BoardConfig.UsePortNumber <= 0) return;
            for (i = 0; i < BoardConfig.UsePortNumber; i++)
            {
                ComDevice.CloseComport(BoardConfig.UsePortIndexList[i]);
            }
        }

        //***デバイスのステータスリード  環境センサー用***
        public static void ReadDeviceStatus()
        {
            // For each used board, reads the mode, storage interval, time setting, time counter,
            // mounting orientation and error flags, and stores each one in MsrStatus at use slot
            // i. The reads are independent: a failed read leaves that entry at its previous value
            // and the loop carries on.
            int i;
            int k;
            bool res;

            for (i = 0; i < BoardConfig.UsePortNumber; i++)
            {
                // k is the COM index passed to every command, and i indexes the MsrStatus arrays.
                // The literal 0 readWrite arguments select CMD_READ, so nothing is written to the
                // boards.
                k = BoardConfig.UsePortIndexList[i];
                //*** モード　（ロガー or 通常)***
                res = ReadWriteModeChange(k, 0, 0);
                if (res) MsrStatus.ModeChange[i] = ReadWriteModeChangeBuff.ModeChange;

                //*** 計測インターバル***
                res = ReadWriteMemoryStorageInterval(k, 0, 0);
                if (res) MsrStatus.IntervalSec[i] = (int)ReadWriteMemoryStorageIntervalBuff.MemoryStorageInterval;

                //*** 時刻***
                res = ReadWriteTimeSetting(k, 0, 0);
                if (res) MsrStatus.TimeSetting[i] = (UInt64)ReadWriteTimeSettingBuff.TimeSetting;

                //*** 実時刻***
                res = ReadLatestTimeCounter(k);
                if (res) MsrStatus.TimeCounter[i] = (UInt64)ReadLatestTimeCounterBuff.TimeCounter;

                //*** センサー設置方向***
                res = ReadMountingOrientation(k);
                if (res) MsrStatus.MountingOrientation[i] = ReadMountingOrientationBuff.MountingOrientation;

                //*** エラーフラグ***
                res = ReadErrorStatus(k);
                if (res)
                {
                    MsrStatus.TempeSensorError[i] = ReadErrorStatusBuff.TempeSensorError;
                    MsrStatus.RhumSensorError[i] = ReadErrorStatusBuff.RhumSensorError;
                    MsrStatus.AlightSensorError[i] = ReadErrorStatusBuff.AlightSensorError;
                    MsrStatus.BpressSensorError[i] = ReadErrorStatusBuff.BpressSensorError;
                    MsrStatus.SnoiseSensorError[i] = ReadErrorStatusBuff.SnoiseSensorError;
                    MsrStatus.AccelSensorError[i] = ReadErrorStatusBuff.AccelSensorError;
                    MsrStatus.EtvocSensorError[i] = ReadErrorStatusBuff.EtvocSensorError;
                    MsrStatus.Eco2SensorError[i] = ReadErrorStatusBuff.Eco2SensorError;
                    MsrStatus.CpuError[i] = ReadErrorStatusBuff.CpuError;
                }
            }
        }

        //***計測開始可能か判定する***
        public static bool CheckSamplingStart()
        {
            // Decides whether a run may start. It needs at least one used board. It first reads
            // the mode and storage interval of every used board, then requires mode 0 and interval
            // 1 on each. At the first failure it shows a message box naming model:serial and
            // returns false. Because the reads form a separate first pass, a read failure on any
            // board is reported before any board's wrong mode.
            int i, j;
            int k;
            bool res;
            string s;

            if (BoardConfig.UsePortNumber <= 0)
            {
                System.Windows.Forms.MessageBox.Show("使用計測センサーデバイスが設定されていません、またはありません");
                return false;
            }

            //***全基板のモードとインターバルと時刻をチェックし、表示する***
            for (j = 0; j < BoardConfig.UsePortNumber; j++)
            {
                // i is the COM index used for commands, k is the board slot used only to build the
                // model:serial label, and j is the use slot into MsrStatus.
                i = BoardConfig.UsePortIndexList[j];
                k = BoardConfig.UseIndexList[j];
                s = BoardConfig.ModelNumber[k] + ":" + BoardConfig.SerialNumber[k];

                res = ReadWriteModeChange(i, 0, 0);
                if (res == false)
                {
                    System.Windows.Forms.MessageBox.Show("Read mode change error >" + s);
                    return false;
                }
                MsrStatus.ModeChange[j] = ReadWriteModeChangeBuff.ModeChange;

                res = ReadWriteMemoryStorageInterval(i, 0, 0);
                if (res == false)
                {
                    System.Windows.Forms.MessageBox.Show("Read memory storage interval error >" + s);
                    return false;
                }
                MsrStatus.IntervalSec[j] = (int)ReadWriteMemoryStorageIntervalBuff.MemoryStorageInterval;
            }

            //***計測モードのチェック***
            for (j = 0; j < BoardConfig.UsePortNumber; j++)
            {
                k = BoardConfig.UseIndexList[j];
                s = BoardConfig.ModelNumber[k] + ":" + BoardConfig.SerialNumber[k];

                // ModeChange 0 equals MODE_NORMAL; MODE_ACCEL (1), or any other value, blocks the
                // start.
                if (MsrStatus.ModeChange[j] != 0)
                {
                    System.Windows.Forms.MessageBox.Show("センサーモードが不正です、収録機器構成設定の画面で初期化してください >" + s);
                    return false;
                }

                // The interval must be exactly 1 s, the same value InitialConfig gives
                // MsrConfig.IntervalSec.
                if (MsrStatus.IntervalSec[j] != 1)
                {
                    System.Windows.Forms.MessageBox.Show("計測インターバルが1secになっていません、収録機器構成設定の画面で初期化してください >" + s);
                    return false;
                }
            }

            return true;
        }


        //***計測開始する  時刻設定のみ行う ***

        public static bool StartSampling()
        {
            // Resets the status, marks the run TriggerOn and clears DaqControl.SamplingStop, then
            // writes the time setting on every used board and starts SamplingProc on a new thread.
            // A failed time write shows a message box naming the board and returns false before
            // the thread exists; the status then stays TriggerOn with SampleCount 0.
            int pindex;         //: //*** ポートNo ***
            int index;          //: //*** インデックスNo ***
            bool res;
            UInt64 preserttime;
            string s;

            if (BoardConfig.UsePortNumber <= 0)
            {
                System.Windows.Forms.MessageBox.Show("使用計測センサーデバイスが設定されていません、またはありません");
                return false;
            }

            // ClearMsrStatus zeroes SampleCount, which makes the first GetSamplingData call sample
            // at once and set the start time.
            ClearMsrStatus();
            MsrStatus.Status = enumMsrStatus.TriggerOn;
            // Cleared before the thread starts so that SamplingProc does not stop on a flag left
            // from a previous run.
            DaqControl.SamplingStop = false;

            //***全ボードの現在時刻を設定する***
            for (int j = 0; j < BoardConfig.UsePortNumber; j++)
            {
                pindex = BoardConfig.UsePortIndexList[j];
                index = BoardConfig.UseIndexList[j];

                // The same value, 1, is written to every board through readWrite 1, that is, as a
                // write.
                preserttime = 1;
                res = ReadWriteTimeSetting(pindex, 1, preserttime);
                if (res == false)
                {
                    s = BoardConfig.ModelNumber[index] + ":" + BoardConfig.SerialNumber[index];
                    System.Windows.Forms.MessageBox.Show("計測開始エラー >" + s);
                    return false;
                }
            }

            //***計測スレッドタスクを作って実行させます***
            SamplingThread = new System.Threading.Thread(SamplingProc);
            try
            {
                SamplingThread.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //***環境センサー計測処理タスク***
        public static void SamplingProc()
        {
            // Polls GetSamplingData in a tight loop; each call returns at once unless a sample is
            // due, so the loop spins between samples. The loop ends with SampleStop when
            // DaqControl.SamplingStop becomes true, when GetSamplingData sets SampleError, or with
            // SampleEnd once SampleCount reaches SamplingNumber. The stop flag is checked only
            // between calls, so a stop takes effect after the current sample finishes.
            try
            {
                //****時刻待ち処理はせず、直ちにこのままサンプリングスレッドに突入する***
                while (true)
                {
                    //***計測停止の場合***
                    if (DaqControl.SamplingStop == true)
                    {
                        //***計測ステータスを計測停止にし、***
                        //***スレッドを終了する***
                        MsrStatus.Status = enumMsrStatus.SampleStop;
                        break;
                    }

                    //***サンプリングデータをセットする***
                    GetSamplingData();

                    //***計測ステータスがエラーになったら***
                    if (MsrStatus.Status == enumMsrStatus.SampleError)
                    {
                        //***計測エラーならスレッドを終了する***
                        break;
                    }


                    // With the defaults, the 86400th sample ends the run. This check follows the
                    // call, so SampleCount equals SamplingNumber when SampleEnd is set.
                    if (MsrStatus.SampleCount >= MsrConfig.SamplingNumber)
                    {
                        //***計測終了ならスレッドを終了する***
                        MsrStatus.Status = enumMsrStatus.SampleEnd;
                        break;
                    }
                }

                // The thread aborts itself at the end. The catch below handles the
                // ThreadAbortException of an abort, whether raised here or from another thread, by
                // simply ending.
                SamplingThread.Abort();
            }
            catch (System.Threading.ThreadAbortException)
            {
                //*** 途中停止された場合は何もしないで終わるだけ ***
            }
        }

        //***サンプリングデータをデジタルシステムのバッファから取得***
        public static void GetSamplingData()
        {
            // Takes one sample when one is due. For every used board it reads the short latest
            // data, converts it and appends nine channel values, scaling each channel where that
            // is enabled. It then runs the arithmetic operations once and increments SampleCount.
            // A failed read on any board sets SampleError and ends the board loop, but the
            // operations still run and SampleCount still increments for that call.
            bool sampling;
            DateTime dt;
            TimeSpan ts;
            int chgrp;      //デジシス側でチャンネルグループ数
            int i, j;
            int n, m;
            double value, value2;

            sampling = false;

            //*** 計測時間になっているかのチェック***
            //*** １回目の計測は直ちに行い2回目以降は計測時間のチェックをする ***
            if (MsrStatus.SampleCount == 0)
            {
                // The first sample is taken immediately and fixes StartDatetime, the origin for
                // every later due time.
                sampling = true;
                PreDatetime = DateTime.Now;
                StartDatetime = PreDatetime;
            }
            else
            {
                // Sample n (n = SampleCount) is due when the current second differs from
                // PreDatetime's second and at least n × IntervalSec seconds have passed since
                // StartDatetime. With IntervalSec 1 and SampleCount 3, the fourth sample waits
                // until 3 s have elapsed.
                dt = DateTime.Now;

                //*** 1秒以内は処理しない***
                if (dt.Second != PreDatetime.Second)
                {
                    ts = dt - StartDatetime;
                    if (ts.TotalSeconds >= (double)(MsrStatus.SampleCount * MsrConfig.IntervalSec))
                    {
                        sampling = true;
                    }
                }
            }

            if (sampling == false)
            {
                return;
            }

            //*** データのサンプリングチェック ***
            chgrp = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;

            // chgrp, the channel group handle of the current dataset, receives every value of this
            // sample. The SampleCount check stops appends past SamplingNumber if this is called
            // after the last sample.
            if (MsrStatus.SampleCount < MsrConfig.SamplingNumber)
            {
                // n is the running channel number across all boards, so with CHANNEL_MAX 9 use
                // slot i owns channels 9i to 9i+8. m keeps the last channel written, which is used
                // below to find the newest data index.
                n = 0;
                m = 0;


                for (i = 0; i < BoardConfig.UsePortNumber; i++)
                {
                    int pindex;         //: //*** ポートNo ***

                    // Boards are read in use-slot order, and that order assigns the channel
                    // numbers, so reordering UsePortIndexList changes which board feeds which
                    // channel.
                    pindex = BoardConfig.UsePortIndexList[i];
                    if (ReadLatestDataShort(pindex) == true)
                    {
                        // Only index 0 is converted because ReadLatestDataShort wrote only index
                        // 0. The numeric values are used, not the texts, so out-of-range readings
                        // are still stored as numbers.
                        ConvertToUnitValueText(1);

                        for (j = 0; j < CHANNEL_MAX; j++)
                        {
                            // The switch fixes the channel order within each board: temperature,
                            // humidity, illuminance, pressure, noise, eTVOC, eCO2, discomfort
                            // index, heat-stroke. With two boards, channel 12 is the second
                            // board's pressure.
                            switch (j)
                            {
                                case 0:
                                    value = TempeValue[0];
                                    break;
                                case 1:
                                    value = RhumValue[0];
                                    break;
                                case 2:
                                    value = AlightValue[0];
                                    break;
                                case 3:
                                    value = BpressValue[0];
                                    break;
                                case 4:
                                    value = SnoiseValue[0];
                                    break;
                                case 5:
                                    value = EtvocValue[0];
                                    break;
                                case 6:
                                    value = Eco2Value[0];
                                    break;
                                case 7:
                                    value = DiscomValue[0];
                                    break;
                                case 8:
                                    value = HstrokeValue[0];
                                    break;
                                default:
                                    value = 0;
                                    break;
                            }

                            //*** 演算処理の場合***
                            if (DaqControl.MsrToolChannel[n].ScalingOn == true)
                            {
                                // Scaling is looked up by the global channel number n, so the
                                // scaling settings must follow the same board-by-board channel
                                // layout.
                                value2 = Labdaq7.DaqControl.GetScalingValue(n, value);
                            }
                            else
                            {
                                value2 = value;
                            }

                            //*** 値の格納***
                            Labdaq7.MsrChannel.AppendChannelData(chgrp, n, value2, 0, 0);
                            // m trails n, so after the loops it names the last channel appended in
                            // this sample.
                            m = n;
                            n = n + 1;

                        }
                    }
                    else
                    {
                        // Marks the run as failed; SamplingProc sees SampleError after this call
                        // returns and ends its loop.
                        MsrStatus.Status = enumMsrStatus.SampleError;
                        break;
                    }
                }


                //*** アリスメテック演算処理***
                if (DaqControl.ArOperationOn == true)
                {
                    // DataNum - 1 of channel m is the index of the value just appended, so the
                    // operations work on this sample's row.
                    clsArOperation2.CalcAllOperation(chgrp, Labdaq7.MsrChannel.DataChannel[chgrp, m].DataNum - 1);
                }

                MsrStatus.SampleCount++;

            }
            else
            {
                // Reached only when called after the last sample; it marks the run finished
                // without reading any board.
                MsrStatus.Status = enumMsrStatus.SampleEnd;
            }
        }

        //*** 計測ステータスを文字列にして取得する ***
        public static string GetMsrStatusString()
        {
            // Builds a status line from MsrStatus.Status. Elapsed and total time are computed as
            // counts times IntervalSec, not taken from the clock. For example, SampleCount 120,
            // IntervalSec 1 and SamplingNumber 86400 during TriggerOn give
            // "…120.000sec/86400.000sec(120/86400)". Only SampleError appends the error message,
            // after ">>".
            string s;
            double sec, timesec;
            int sam;

            sam = MsrConfig.SamplingNumber;
            // timesec first holds the interval and is then overwritten with the total time inside
            // each case, so within each case sec must be computed before timesec is reassigned.
            timesec = (double)MsrConfig.IntervalSec;

            switch (MsrStatus.Status)
            {
                case enumMsrStatus.Idle:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測待機中です " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d})", MsrStatus.SampleCount, sam);
                    break;
                case enumMsrStatus.TriggerWait:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測トリガ待ちです " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d})", MsrStatus.SampleCount, sam);
                    break;
                case enumMsrStatus.TriggerOn:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測トリガオン、計測中です " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d})", MsrStatus.SampleCount, sam);
                    break;
                case enumMsrStatus.SampleEnd:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測正常終了しました " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d})", MsrStatus.SampleCount, sam);
                    break;
                case enumMsrStatus.SampleError:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測エラーで中断しました " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d}) >>{2:s}", MsrStatus.SampleCount, sam, MsrStatus.ErrorMessage);
                    break;
                case enumMsrStatus.SampleStop:
                    sec = (double)(MsrStatus.SampleCount) * timesec;
                    timesec = (double)(MsrConfig.SamplingNumber) * timesec;
                    s = "計測、ストップにより中断しました " + sec.ToString("######0.000") + "sec/" + timesec.ToString("######0.000") + "sec";
                    s = s + string.Format("({0:d}/{1:d})", MsrStatus.SampleCount, sam);
                    break;
                default:
                    // Any status value not listed above gets this generic text, with no counts.
                    s = "計測状態は不明です";
                    break;
            }

            return s;
        }

    }
}
