/*
 * Holds the measuring program's shared, all-static settings and state: per-channel scaling and
 * smoothing options, event-marker shortcut names, default channel names, units and limits, and
 * auto-save options. Most device queries are answered by reading LabdaqEnv.OmuronEnv. A flat
 * channel index is split into a sensor block (index divided by CHANNEL_MAX) and a sensor kind
 * (index modulo CHANNEL_MAX), and that kind picks the name, unit, range and graph scale. Initial
 * must run before the tables are read, and it needs clsComBase.DataSaveFolder and
 * OmuronEnv.CHANNEL_MAX already set. The two text savers write the current MsrChannel data of one
 * channel group as comma- or tab-separated Shift_JIS text.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Labdaq7;

namespace Labdaq7
{
    /// <summary>
    /// Every member is static, so all callers share one copy of this state and nothing is created
    /// per instance.
    /// </summary>
    class DaqControl
    {
        // 外部アプリから使うかもしれない定数
        public const int AROP_SUB_MAX = 16;       // 減算演算最大数
        public const int AROP_PRD_MAX = 16;       // 乗算演算最大数
        public const int AROP_ADD_MAX = 16;       // 加算演算最大数
        public const int SCALE_INDEX_MAX = 10;     // スケーリング係数最大数

        // 外部アプリから使うかもしれない構造体
        public enum enumCommandMode       // Command
        {
            /// <summary>
            /// Only Normal has an explicit value, so MsrOn, FreeRunOn and PauseOn take 1, 2 and 3
            /// in declaration order.
            /// </summary>
            Normal = 0,
            MsrOn      ,
            FreeRunOn  ,
            PauseOn    ,
        };

        public enum enumMsrStatus
        {
            Idle = 0,
            /// <summary>
            /// Every member has an explicit value, so RepeatWait stays 6 even though it is listed
            /// second; compare statuses by value, not by position.
            /// </summary>
            RepeatWait = 6,
            TriggerWait = 1,
            TriggerOn = 2,
            SampleEnd = 3,
            SampleStop = 4,
            SampleError = 5,
        };
        /// <summary>
        /// Elapsed-period bookkeeping kept in the shared EvalStatus field.
        /// </summary>
        public struct structEvaStatus
        {
            public bool OverEvalSpan;           // 評価用期間の終了有無
            public int LeftSpan;                // 残り期間
            public bool DateInvalid;            // 期間の有効性：期間で停止する場合にその期間が有効である
            public DateTime StartDate;          // 取得開始日時
            public DateTime PreDate;            // 前回取得時の取得日時
            public DateTime CurDate;            // 今回取得時の取得日時
        };
        /// <summary>
        /// Program-wide auto-save and event-marker options, held once in MsrToolBase and given
        /// defaults by Initial.
        /// </summary>
        public struct structMsrToolBase
        {
            public bool EventMarkerOn;          // イベントマーカ機能
            public int AutoSaveFileMode;        // 自動保存機能のファイル名モード
            public string AutoSaveFile;         // 自動保存するファイル名
            public string AutoSavefolder;       // 自動保存フォルダ
            public string AutoSaveMemo;         // 自動保存メモ
            public bool AutoSaveBackupOn;       // 自動保存バックアップ
            public int AutoSaveBackupInterval;  // 自動保存バックアップインタバル(min)
            public DateTime LastBackupDate;      // バックアップ最終取得日時
        };
        /// <summary>
        /// These flags are shared by the whole program; Initial resets the command mode, the stop
        /// and pause flags and the auto X scroll.
        /// </summary>
        public static enumCommandMode DaqCommandMode;
        public static bool SamplingStop;
        public static bool SamplingPause;
        public static bool AutoXScrollOn;
        public static int SamplingFreeRun;
        public static int BackUpSamplingNum;
        public static int BackUpIntervalSec;
        public static bool SamplingFreeRunOn;  // フリーラン実行中か？
        /// <summary>
        /// This is a static field, not a const, but static initializers run in textual order, so it
        /// is already 256 when the MavrBuff array is sized below.
        /// </summary>
        public static int MOVE_AVR_MAX = 256;   // 移動平均に使用するローリングバッファの個数

        // 定数
        public static int EVENTSHORTCUT_MAX = ('Z' - 'A') + 1;   // イベントマーカショートカットアルファベット数

        // 上位から使用される構造体
        public static bool AutoStatusMessageOn;
        public static structMsrToolBase MsrToolBase;
        public static structEvaStatus EvalStatus;
        public static int EventMarkerCount;

        // EDCのcsIsvEDCAPIから継承した情報
        public struct structMsrToolChannel
        {
            public bool ScalingOn;              // 機能オン／オフ
            public int ScaleInUnit;             // 入力のチャンネルに関連した単位（EUが指定されている）
            public int ScaleOutUnit;            // 出力のチャンネルに関連した単位（EUが指定されている）
            public double ScaleCoeffA;          // 変換係数 A （"EUの値"=(ScaleCoeffA * ("元値" + ScaleCoeffB) + ScaleCoeffC)）
            public double ScaleCoeffB;          // 変換係数 B （同上）
            public double ScaleCoeffC;          // 変換係数 C （同上）
            public double DataMax;              // スケーリング結果のデータの値の上限
            public double DataMin;              // スケーリング結果のデータの値の下限
            public string ScaleOutUnitText;     // ユーザー定義の場合に入力される単位文字列（単位系が"ユーザー定義"の場合のみ使用）
            public double ScaleInMax;           // スケーリング対象のデータの値の上限
            public double ScaleInMin;           // スケーリング対象のデータの値の下限
            public double ScaleOutMax;          // スケーリング対象のデータの値の上限
            public double ScaleOutMin;          // スケーリング対象のデータの値の下限
            public int ScaleIndex;       // スケーリングの係数の番号を保持する
            public double[] ScaleScale;  // スケール
            public double[] ScaleOffset; // オフセット
            public string ArOperation;     // スケーリング演算文字列
            public bool NoiseCutOn;        // ノイズ除去スイッチ
            public int MoveAvrNum;         // 移動平均の平均時間
            public bool AutoSaveOn;        // 自動保存書き込みオン
        };
        /// <summary>
        /// One entry per channel, up to the 96 reported by AdGetChannelNumMax; because the elements
        /// are structs, settings must be written through the array element itself, since a copy in
        /// a local variable would not change the table.
        /// </summary>
        public static structMsrToolChannel[] MsrToolChannel = new structMsrToolChannel[96];
        /// <summary>
        /// EVENTSHORTCUT_MAX is declared earlier in the class and evaluates to 26 ('Z' minus 'A'
        /// plus one), so there is one name slot for each letter A to Z.
        /// </summary>
        public static string[] EventShortCutName = new string[EVENTSHORTCUT_MAX];

        // 計測中の移動平均処理に使用する一時バッファ
        public static double[,] MavrBuff = new double[96, MOVE_AVR_MAX];
        /// <summary>
        /// Rolling-buffer state for each of the 96 channels, laid out to match the MavrBuff rows: a
        /// sample count, a write position and a running total.
        /// </summary>
        public static int[] MavrNum = new int[96];
        public static int[] MavrIndex = new int[96];
        public static double[] MavrTotal = new double[96];

        // ソフトトリガにおいてトリガー結果を取得するため 
        public static int SoftTriggerCh = 0;
        /// <summary>
        /// Holds one trigger value per channel, indexed like MsrToolChannel.
        /// </summary>
        public static double[] SoftTriggerBuff = new double[96];
        public static int UpdateDeviceConfig = 0;

        //
        //　用途特化部分処理
        //
        // ラボデータロガー７関連
        // 初期値計測器チャンネル名称格納
        public static string[] DefChannelName = new string[96];
        /// <summary>
        /// Filled by InitialDefChannel with "Sensor" names and later by UpdateDefChannel with
        /// serial-number names; both store units, limits and decimal places from AdGetUnitInfo.
        /// </summary>
        public static string[] DefChannelUnit = new string[96];
        public static double[] DefChannelDataMax = new double[96];
        public static double[] DefChannelDataMin = new double[96];
        public static int[] DefChannelDecmalPoint = new int[96];

        // 演算指定情報格納
        public static string[] ArOperationName = new string[96];
        /// <summary>
        /// Calculation settings kept per channel, with the same 96 slots as the measured channels.
        /// </summary>
        public static string[] ArOperation = new string[96];
        public static string[] ArOperationUnit = new string[96];
        public static double[] ArOperationDataMax = new double[96];
        public static double[] ArOperationDataMin = new double[96];
        public static int[] ArOperationDecmalPoint = new int[96];
        public static bool ArOperationOn;
        public static int ArOperationChannelNum;

        // 計測状態
        public static bool IntervalChanged = true;  // 計測間隔設定が変更されたか？
        /// <summary>
        /// Both flags start out set this way when the class is first loaded, and Initial does not
        /// reset either of them.
        /// </summary>
        public static bool MeasureStarted = false;  // 計測が開始されたか？

        // ラボデータロガー７共通処理
        public static void Initial()
        {
            // ラボデータロガー７共通管理情報を初期化する
            DaqCommandMode = enumCommandMode.Normal;
            // Resets every shared setting to its default, so any user settings loaded earlier are
            // overwritten if Initial is called afterwards.
            SamplingStop = false;
            SamplingPause = false;
            AutoXScrollOn = true;
            AutoStatusMessageOn = true;
            MsrToolBase.AutoSaveFileMode = 0;
            // Takes clsComBase.DataSaveFolder as it is at this moment, so that folder must be set
            // before Initial runs.
            MsrToolBase.AutoSavefolder = clsComBase.DataSaveFolder;
            MsrToolBase.AutoSaveFile = "LaBDAQ";
            MsrToolBase.AutoSaveMemo = "";
            MsrToolBase.AutoSaveBackupOn = false;
            MsrToolBase.AutoSaveBackupInterval = 10; //10分間隔

            // イベントマーカーのデフォルト名称を設定
            for( int i=0; i<EVENTSHORTCUT_MAX; i++)
            {
                // Index 0 gives 'A', so the default names run from "A_event" to "Z_event".
                char shortcutCh = GetEventShortCutChar( i );
                EventShortCutName[i] = shortcutCh.ToString() + "_event"; 
            }

            // The coefficient arrays are allocated in a loop of their own before the defaults
            // loop, because that loop writes into them element by element.
            for( int i=0; i<96; i++ )
            {
                MsrToolChannel[i].ScaleScale = new double[SCALE_INDEX_MAX];
                MsrToolChannel[i].ScaleOffset = new double[SCALE_INDEX_MAX];
            }
            for (int i = 0; i < 96; i++)
            {
                // Each field is assigned through MsrToolChannel[i], which changes the element
                // stored in the array rather than a copy of the struct.
                MsrToolChannel[i].ScalingOn = false;
                MsrToolChannel[i].ScaleInUnit = 0;
                MsrToolChannel[i].ScaleOutUnit = 0;
                // With A=1, B=0 and C=0, GetScalingValue returns its input unchanged, so a channel
                // behaves as unscaled even if ScalingOn is later turned on.
                MsrToolChannel[i].ScaleCoeffA = 1.0;
                MsrToolChannel[i].ScaleCoeffB = 0.0;
                MsrToolChannel[i].ScaleCoeffC = 0.0;
                MsrToolChannel[i].DataMax = 10.0;
                MsrToolChannel[i].DataMin = -10.0;
                MsrToolChannel[i].ScaleOutUnitText = "";
                MsrToolChannel[i].ScaleInMax = 10.0;
                MsrToolChannel[i].ScaleInMin = -10.0;
                MsrToolChannel[i].ScaleOutMax = 10.0;
                MsrToolChannel[i].ScaleOutMin = -10.0;
                // スケーリングの係数の番号を保持する
                MsrToolChannel[i].ScaleIndex = 0;
                for (int ix = 0; ix < SCALE_INDEX_MAX; ix++)
                {
                    MsrToolChannel[i].ScaleScale[ix] = 1.0;
                    MsrToolChannel[i].ScaleOffset[ix] = 0.0;
                }

                MsrToolChannel[i].NoiseCutOn = false;
                // The default window of 8 samples is well below MOVE_AVR_MAX (256), the length of
                // each channel's MavrBuff row.
                MsrToolChannel[i].MoveAvrNum = 8;

                MsrToolChannel[i].AutoSaveOn = true;
            }
            // Runs last and fills the default channel tables from the sensor-kind switches; it
            // divides by OmuronEnv.CHANNEL_MAX.
            InitialDefChannel();

        }

        /// <summary>
        /// Loads the device configuration first and then clears the measurement status, so no
        /// status from an earlier run is left behind.
        /// </summary>
        public static void InitialDevice()
        {
            LabdaqEnv.OmuronEnv.InitialConfig();
            LabdaqEnv.OmuronEnv.ClearMsrStatus();
        }
        public static void SetupDataChannelStartTime( DateTime dt )
        {
            // Stamps the start time on the channel group of the current AD dataset and on each of
            // its AdGetChannelNum channels; the text savers later add elapsed seconds to this
            // group time to get each row's clock time.
            int changrp = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;
            int channelnum;
            MsrChannel.GDataChannel[changrp].StartTime = dt;
            channelnum = AdGetChannelNum();
            for( int ch=0; ch<channelnum; ch++)
            {
                MsrChannel.DataChannel[changrp, ch].StartTime = dt;
            }
        }

        // アドオンソフトで使用する情報：採用するボードと使用するチャンネル数
        // Dummy or OmuronEnv.MsrStatus.Status
        public static enumMsrStatus MsrStatus()
        {
            // Passes on the device status unchanged; see IsDeviceMsrOn for which values count as
            // measuring.
            return LabdaqEnv.OmuronEnv.MsrStatus.Status;
        }
        public static string MsrStatusString()
        {
            string msg;

            // While a free run is active, the fixed free-run text is shown in place of the
            // device's own status text.
            if (SamplingFreeRunOn)
            {
                msg = "フリーラン中です...";
            }
            else
            {
                msg = LabdaqEnv.OmuronEnv.GetMsrStatusString();
            }
            return msg;
        }
        public static void GetMainDeviceChannelDataNum(ref int channel, ref int datanum)
        {
            // Returns the same values as AdGetChannelNum and AdGetSampleNum, through two ref
            // parameters.
            channel = LabdaqEnv.OmuronEnv.BoardConfig.UsePortNumber * LabdaqEnv.OmuronEnv.CHANNEL_MAX;
            datanum = LabdaqEnv.OmuronEnv.MsrConfig.SamplingNumber;
        }
        public static bool IsDeviceMsrOn()
        {
            // [戻り値] true:計測中, false:非計測中
            bool Master_MsrOn = false;

            // Only TriggerWait and TriggerOn count as measuring; Idle, RepeatWait, SampleEnd,
            // SampleStop and SampleError all return false.
            if( (LabdaqEnv.OmuronEnv.MsrStatus.Status == enumMsrStatus.TriggerWait) ||
                (LabdaqEnv.OmuronEnv.MsrStatus.Status == enumMsrStatus.TriggerOn) )
            {
                Master_MsrOn = true;
            }
            return Master_MsrOn;
        }
        // Dummy or OmuronEnv.MsrStatus.sampleCount
        public static bool IsDeviceSamplingOn( out int cursampno )
        {
            cursampno = 0;

            // cursampno is set to 0 before this check, so a false result leaves it at 0.
            if (LabdaqEnv.OmuronEnv.MsrStatus.Status != enumMsrStatus.TriggerOn)
            {
                return false;
            }

            // A triggered run with no samples yet also returns false, which keeps cursampno from
            // becoming -1.
            if( LabdaqEnv.OmuronEnv.MsrStatus.SampleCount <= 0 )
            {
                return false;
            }
            // Converts the count to the zero-based index of the newest sample; for example, a
            // SampleCount of 5 gives index 4.
            cursampno = LabdaqEnv.OmuronEnv.MsrStatus.SampleCount - 1;
            return true;
        }
        // Dummy or MsrConfig.intervalSec
        public static double GetDeviceSamplingSec()
        {
            // The interval is in seconds; the text savers multiply it by the row index to get each
            // row's elapsed time.
            return LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec;
        }
        // Dummy or MsrConfig.intervalSec
        public static double AdGetSamplingFreq()
        {
            // Frequency in Hz from the interval: an IntervalSec of 0.5 gives 2.0. The numerator is
            // the double 1.0, so this is floating-point division.
            return ( 1.0 / LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec );
        }
        // Dummy
        public static int AdGetChannelNumMax()
        {
            // A fixed upper limit that matches the 96-element per-channel arrays in this class.
            return 96;
        }
        // Dummy or メイン計測器のチャンネル数=boardConfig.board[0].UsePortNumber
        public static int AdGetChannelNum()
        {
            // Each used port adds CHANNEL_MAX channels, so with 3 ports the flat channel indices
            // run from 0 to 3*CHANNEL_MAX-1.
            return ( LabdaqEnv.OmuronEnv.BoardConfig.UsePortNumber * LabdaqEnv.OmuronEnv.CHANNEL_MAX );
        }
        // Dummy or MsrConfig.sampleNum
        public static int AdGetSampleNum()
        {
            return LabdaqEnv.OmuronEnv.MsrConfig.SamplingNumber;
        }
        // Dummy or board[n].UseCh
        public static int AdGetUseBoardTop()
        {
            // Board numbering starts at 0 whatever the configuration is.
            return 0;
        }
        public static int AdGetUseBoardNum()
        {
            return LabdaqEnv.OmuronEnv.BoardConfig.UsePortNumber;
        }
        public static int AdGetChannelLen( int bindex )
        {
            // Every board reports the same length, CHANNEL_MAX, whatever bindex is passed.
            return LabdaqEnv.OmuronEnv.CHANNEL_MAX;
        }
        public static string AdGetChannelName( int bindex, int cindex )
        {
            string Name;
            // Maps the position among the used boards to the board slot whose serial number
            // becomes the name prefix.
            int UseBoardIndex = LabdaqEnv.OmuronEnv.BoardConfig.UseIndexList[bindex];

            // The remainder selects the sensor kind, so each board's block of channels repeats the
            // same nine names in the same order, and any remainder from 9 upward gets an empty
            // name.
            switch (cindex % LabdaqEnv.OmuronEnv.CHANNEL_MAX)
            {
                case 0: Name = "温度"; break;
                case 1: Name = "相対湿度"; break;
                case 2: Name = "照度"; break;
                case 3: Name = "気圧"; break;
                case 4: Name = "騒音"; break;
                case 5: Name = "eTVOC"; break;
                case 6: Name = "eCO2"; break;
                case 7: Name = "不快指数"; break;
                case 8: Name = "熱中症危険度"; break;
                default: Name = ""; break;
            }
            // The result is the board's serial number, a colon, then the kind name, e.g. the
            // serial followed by ":温度" for kind 0.
            return LabdaqEnv.OmuronEnv.BoardConfig.SerialNumber[UseBoardIndex] + ":" + Name;
        }
        public static string AdGetInitialChannelName( int bindex, int cindex )
        {
            string Name;
            switch (cindex % LabdaqEnv.OmuronEnv.CHANNEL_MAX)
            {
                case 0: Name = "温度"; break;
                case 1: Name = "相対湿度"; break;
                case 2: Name = "照度"; break;
                case 3: Name = "気圧"; break;
                case 4: Name = "騒音"; break;
                case 5: Name = "eTVOC"; break;
                case 6: Name = "eCO2"; break;
                case 7: Name = "不快指数"; break;
                case 8: Name = "熱中症危険度"; break;
                default: Name = ""; break;
            }
            // Uses the block number in place of a serial number, so it needs no board
            // configuration; bindex 1 with cindex 1 gives "Sensor1:相対湿度".
            return "Sensor" + bindex.ToString() + ":" + Name;
        }
        public static void AdGetUnitInfo( int bindex, int ch, out string unitName, out string symbolName, out double minValue, out double maxValue, out int dpoint )
        {
            // 戻り値： 単位名称
            //          略称シンボル
            //          最小値
            //          最大値
            //          表示小数

            unitName = "";
            symbolName = "";
            minValue = 0.0;
            maxValue = 0.0;
            dpoint = 0;

            // Only the limits are used from the defaults; the unit code in defUnit is not passed
            // back, and unitName below comes from a separate switch.
            GetDefaultDeviceChannelInfo(ch, out int defUnit, out double defDataMax, out double defDataMin);
            // dpoint is the number of decimal places to display: kinds 2, 5 and 6 are shown as
            // whole numbers, pressure with 3 places, and the rest with 2.
            switch (ch % LabdaqEnv.OmuronEnv.CHANNEL_MAX)
            {
                case 0: unitName = "degC"; dpoint = 2; break;
                case 1: unitName = "%RH"; dpoint = 2; break;
                case 2: unitName = "lx"; dpoint = 0; break;
                case 3: unitName = "hPa"; dpoint = 3; break;
                case 4: unitName = "dB"; dpoint = 2; break;
                case 5: unitName = "ppb"; dpoint = 0; break;
                case 6: unitName = "ppm"; dpoint = 0; break;
                case 7: unitName = ""; dpoint = 2; break;
                case 8: unitName = "degC"; dpoint = 2; break;
                default: unitName = ""; dpoint = 2; break;
            }
            // The symbol is the same text as the unit name, so kind 7 gets an empty symbol as
            // well.
            symbolName = unitName;
            maxValue = defDataMax;
            minValue = defDataMin;
        }
        public static void GetDefaultDeviceChannelInfo( int ch, out int unit, out double datamax, out double datamin )
        {
            // Gives each sensor kind a unit code from 29 to 37, used later by
            // MsrUnit.GetDefaultSymbolNo, and a range that is symmetric about zero; remainders
            // from 9 upward fall back to the kind-0 values.
            switch (ch % LabdaqEnv.OmuronEnv.CHANNEL_MAX)
            {
                case 0: unit = 29; datamax = 500.0; datamin = -500.0; break;
                case 1: unit = 30; datamax = 500.0; datamin = -500.0; break;
                case 2: unit = 31; datamax = 50000.0; datamin = -50000.0; break;
                case 3: unit = 32; datamax = 2000.0; datamin = -2000.0; break;
                case 4: unit = 33; datamax = 200.0; datamin = -200.0; break;
                case 5: unit = 34; datamax = 50000.0; datamin = -50000.0; break;
                case 6: unit = 35; datamax = 50000.0; datamin = -50000.0; break;
                case 7: unit = 36; datamax = 500.0; datamin = -500.0; break;
                case 8: unit = 37; datamax = 500.0; datamin = -500.0; break;
                default: unit = 29; datamax = 500.0; datamin = -500.0; break;
            }
        }
        public static void InitialDefChannel()
        {
            for( int ch=0; ch<96; ch++)
            {
                // Splits the flat index into block and kind. Because cindex is already reduced,
                // the later modulo in AdGetUnitInfo gives the same kind again.
                int bindex = ch / LabdaqEnv.OmuronEnv.CHANNEL_MAX;
                int cindex = ch % LabdaqEnv.OmuronEnv.CHANNEL_MAX;
                AdGetUnitInfo( bindex, cindex, out string unitName, out string symbolName,
                                out double minValue, out double maxValue, out int dpoint );

                // 初期値計測器のチャンネル名称格納
                DefChannelName[ch] = AdGetInitialChannelName(bindex, cindex);

                // 初期値データ単位・最大・最小格納
                DefChannelUnit[ch] = unitName;
                // Runs for all 96 slots, including those past AdGetChannelNum, so unused channels
                // also get defaults.
                DefChannelDataMax[ch] = maxValue;
                DefChannelDataMin[ch] = minValue;
                DefChannelDecmalPoint[ch] = dpoint;
            }
        }
        public static void UpdateDefChannel()
        {
            for (int ch = 0; ch < 96; ch++)
            {
                // Same as InitialDefChannel except for the names: AdGetChannelName reads
                // BoardConfig.UseIndexList and SerialNumber, so the board configuration must be
                // loaded before this is called.
                int bindex = ch / LabdaqEnv.OmuronEnv.CHANNEL_MAX;
                int cindex = ch % LabdaqEnv.OmuronEnv.CHANNEL_MAX;
                AdGetUnitInfo(bindex, cindex, out string unitName, out string symbolName,
                                out double minValue, out double maxValue, out int dpoint);

                // 初期値計測器のチャンネル名称格納
                DefChannelName[ch] = AdGetChannelName(bindex, cindex);

                // 初期値データ単位・最大・最小格納
                DefChannelUnit[ch] = unitName;
                DefChannelDataMax[ch] = maxValue;
                DefChannelDataMin[ch] = minValue;
                DefChannelDecmalPoint[ch] = dpoint;
            }
        }
        public static void InitialGraphConfigLeft(ref GraphDef.stGraphConfig grcon, int ch, int cgHandle)
        {
            // Sets the left-axis base and step for each sensor kind, e.g. kind 3 starts at 900 in
            // steps of 50; any other remainder leaves grcon unchanged.
            switch (ch % LabdaqEnv.OmuronEnv.CHANNEL_MAX)
            {
                case 0: grcon.LgLinearBaseValue =   -20.0; grcon.LgLinearDivValue =    20.0; break;
                case 1: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =    50.0; break;
                case 2: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =   500.0; break;
                case 3: grcon.LgLinearBaseValue =   900.0; grcon.LgLinearDivValue =    50.0; break;
                case 4: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =    50.0; break;
                case 5: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =   100.0; break;
                case 6: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =   500.0; break;
                case 7: grcon.LgLinearBaseValue =    50.0; grcon.LgLinearDivValue =    20.0; break;
                case 8: grcon.LgLinearBaseValue =     0.0; grcon.LgLinearDivValue =    10.0; break;
                default: break;
            }
        }

        // AD計測系専用
        public static int DaGetSampleNum()
        {
            // The D/A side reports no samples, no channels, zero frequency, an empty name and zero
            // limits.
            return 0;
        }
        public static int DaGetChannelNum()
        {
            return 0;
        }
        public static double DaGetSamplingFreq()
        {
            return 0.0;
        }
        public static string DaGetChannelName()
        {
            return "";
        }
        public static void DaGetMinMaxValue(out double minValue, out double maxValue)
        {
            minValue = 0.0;
            maxValue = 0.0;
        }

        /////////////////////////////////////////////////////////////////////////
        // 初期ファイルの読出し書込み
        public static bool LoadFileAllConfig(string fname)
        {
            // 全体設定情報を初期設定情報から読み込む

            // 初期値情報ファイルが存在しないなら終了
            if (System.IO.File.Exists(fname) == false)
            {
                // A missing file counts as success, so the caller carries on with the values it
                // already has.
                return true;
            }

            try
            {
                string sLine;
                // The file is read as Shift_JIS text, the same encoding the savers use, and each
                // line is split into cells by MyCsBase.GetColonField.
                using (var readfile = new System.IO.StreamReader(fname, Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((sLine = readfile.ReadLine()) != null)
                    {
                        var cells = MyCsBase.GetColonField(sLine);
                        MyCsBase.GetFieldFromStringLine(cells, 0);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any exception while opening or reading the file is turned into a false result.
                return false;
            }
        }

        /// <summary>
        /// Opening the writer with append false creates the file or empties an existing one;
        /// nothing is written inside the using block, and exceptions here are not caught.
        /// </summary>
        public static bool SaveFileAllConfig(string fname)
        {
            // 全体設定情報を初期設定情報にセーブする
            using (new System.IO.StreamWriter(fname, false, Encoding.GetEncoding("Shift_JIS")))
            {

            }
            // Returns true on every path that reaches here.
            return true;
        }

        public static bool LoadFileAllConfigInit(out string fname)
        {
            // Channel customizations are reset before the startup file is read, so anything the
            // file sets is applied on top of those reset values.
            clsComBase.InitialDaqChannelCustom();
            fname = clsComBase.SystemFolder + @"\" + clsComBase.MSR_STARTUP_FNAME;
            return LoadFileAllConfig(fname);
        }
        public static bool SaveFileAllConfigInit(out string fname)
        {
            // Uses the same startup path as LoadFileAllConfigInit, so a save followed by a load
            // refers to the same file.
            fname = clsComBase.SystemFolder + @"\" + clsComBase.MSR_STARTUP_FNAME;
            return SaveFileAllConfig(fname);
        }

        /////////////////////////////////////////////////////////////////////////
        // データ計測処理部分
        public static void UpdateChannelUnitByScaling()
        {
            // グラフ生成用に使用するのでスケーリング別の単位系に更新する
            int chNum, i;
            double defDataMax, defDataMin;
            int defUnit;
			// Works on the channel group of the current AD dataset, the same group
			// SetupDataChannelStartTime stamps.
			int changrp = clsDataset.Datasets[clsDataset.CurAdDsHandle].ChannelGroupHandle;

			chNum = AdGetChannelNum();
            int cntNum = AdGetSampleNum();
            for (i = 0; i < chNum; i++)
            {
                // A scaled channel shows its output unit and the user's data limits; an unscaled
                // one goes back to the device defaults for its sensor kind.
                if (MsrToolChannel[i].ScalingOn)
                {
                    MsrChannel.DataChannel[changrp,i].Unit = MsrToolChannel[i].ScaleOutUnit;
                    MsrChannel.DataChannel[changrp, i].UnitSymbol = MsrUnit.GetDefaultSymbolNo( changrp, MsrChannel.DataChannel[changrp, i].Unit );
                    MsrChannel.DataChannel[changrp, i].DataMax = MsrToolChannel[i].DataMax;
                    MsrChannel.DataChannel[changrp, i].DataMin = MsrToolChannel[i].DataMin;
                }
                else
                {
                    // The flat index i is passed in directly, because GetDefaultDeviceChannelInfo
                    // reduces it modulo CHANNEL_MAX itself.
                    GetDefaultDeviceChannelInfo(i, out defUnit, out defDataMax, out defDataMin);
                    MsrChannel.DataChannel[changrp,i].Unit = defUnit;
                    MsrChannel.DataChannel[changrp, i].UnitSymbol = MsrUnit.GetDefaultSymbolNo(changrp, defUnit);
                    MsrChannel.DataChannel[changrp, i].DataMax = defDataMax;
                    MsrChannel.DataChannel[changrp, i].DataMin = defDataMin;
                }
            }
            return;
        }

        public static void SetZeroBaseScaling(int cgHandle)
        {
            // スケーリングを行い、ゼロ基準グラフ表示をおこなう
            int channelNum = AdGetChannelNum();
            // For each channel, the mean of its stored values becomes the offset B, so afterwards
            // the scaled readings are centred on zero.
            for( int ch=0; ch<channelNum; ch++)
            {
                double getval,putval;
                double cumval = 0.0;
                int cnt = 0;
                // Reads the whole DataNum range of samples held for this channel in the given
                // group.
                for(int i=0; i<MsrChannel.DataChannel[cgHandle,ch].DataNum; i++)
                {
                    getval = 0.0;
                    putval = 0.0;
                    // Only samples for which GetChannelData returns true are added to the total
                    // and counted; the putval output is the value that is summed.
                    if( MsrChannel.GetChannelData(cgHandle,ch,i,ref getval,ref putval) == true)
                    {
                        cumval += putval;
                        cnt++;
                    }
                }
                if( cnt > 0) 
                {
                    // Example: samples 20.0, 21.0 and 22.0 give a mean of 21.0 and B = -21.0, so
                    // GetScalingValue maps 22.0 to 1.0 * (22.0 - 21.0) + 0.0 = 1.0.
                    MsrToolChannel[ch].ScaleCoeffB = -(cumval / (double)cnt);        // ゼロ補正値保持
                }
                else
                {
                    // With no readable samples the offset is 0, so the channel turns on scaling
                    // that leaves values unchanged.
                    MsrToolChannel[ch].ScaleCoeffB = 0.0;        // ゼロ補正値保持
                }
                // A and C are reset to 1 and 0 here, so any earlier gain or shift on this channel
                // is replaced by the pure offset.
                MsrToolChannel[ch].ScalingOn = true;
                MsrToolChannel[ch].ScaleCoeffA = 1.0;
                MsrToolChannel[ch].ScaleCoeffC = 0.0;       // Cは使われない
            }

        }

        public static void ResetZeroBaseScaling()
        {
            // スケーリングを行い、ゼロ基準グラフ表示をおこなう
            int channelNum = AdGetChannelNum();
            // Undoes SetZeroBaseScaling for the active channels, turning scaling off and restoring
            // the identity coefficients.
            for (int ch = 0; ch < channelNum; ch++)
            {
                MsrToolChannel[ch].ScalingOn = false;
                MsrToolChannel[ch].ScaleCoeffA = 1.0;
                MsrToolChannel[ch].ScaleCoeffB = 0.0;
                MsrToolChannel[ch].ScaleCoeffC = 0.0;
            }
        }
        public static void OffAllChannelScaling()
        {
            // 全チャンネルスケーリング機能をオフにする
            for( int ch=0; ch<96; ch++)
            {
                // Only the on/off flag is cleared, so the coefficients are kept and take effect
                // again if scaling is turned back on; this covers all 96 slots.
                MsrToolChannel[ch].ScalingOn = false;
            }
        }
        /// <summary>
        /// Computes A * (value + B) + C; with A=2, B=1 and C=0.5, an input of 3 gives 2 * 4 + 0.5 =
        /// 8.5. ch must be between 0 and 95.
        /// </summary>
        public static double GetScalingValue( int ch, double value)
        {
            // スケーリングした値を返す
            return ( MsrToolChannel[ch].ScaleCoeffA * (value + MsrToolChannel[ch].ScaleCoeffB) + MsrToolChannel[ch].ScaleCoeffC );
        }
        /// <summary>
        /// The inverse of GetInxdexOfEventShortCut for upper-case letters: index 0 gives 'A' and
        /// index 25 gives 'Z'.
        /// </summary>
        public static char GetEventShortCutChar( int index )
        {
            // イベントマーカに関わるショートカット文字のアクセサ
            return (char) ('A' + index);
        }
        public static int GetInxdexOfEventShortCut( char schar )
        {
            // イベントマーカに関わるショートカット文字のアクセサ
            int c = (int)schar;
            int index;

            // Character codes 65 to 90 are 'A' to 'Z'.
            if ((c >= 65) && (c <= 90))
            {
                // 'A' gives 0 and 'Z' gives 25.
                index = c - 65;
            }
            else if ((c >= 97) && (c <= 122))
            {
                // Lower case maps to the same indices, so 'c' (99) gives 2, the same as 'C'.
                index = c - 97;
            }
            else
            {
                // Any other character returns -1, so callers must check for it before using the
                // result as an index into EventShortCutName.
                index = -1;
            }
            return index;
        }

        /// <summary>
        /// Writes one group's samples as delimited text: an optional four-line header, then one row
        /// per sample with clock time, elapsed seconds, each selected channel's value and any
        /// event-marker text. Failures while opening or writing the file return false, but the
        /// header lines are built before the try block.
        /// </summary>
        public static bool AutoSaveDataTextFile(string FileName, bool append, int changrp)
        {
            // 保存するファイルはテキストファイル。セパレータ解析ソフトで使用しやすいフォーマットに
            string cell, lineBuf1, lineBuf2, lineBuf3, lineBuf4, unitName, Separator;
            double ElapseSec;

            // セパレータ・タブのモードにより、桁区切りとセパレータを指定する
            if (MsrFile.SaveTextConfig.TextFileType == 0)
            {
                // TextFileType 0 selects a comma; any other value selects a tab.
                Separator = ",";
            }
            else
            {
                Separator = "\t";
            }
            /// HFD Header Part
            lineBuf1 = "Measurement start date time" + Separator + ' ' + MsrChannel.GDataChannel[changrp].StartTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            lineBuf2 = "Interval sec" + Separator + LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec.ToString() + "sec";

            /// CSV Header Part
            lineBuf3 = "Date time" + Separator + "Elapsed time";
            // Only channels with ChannelOn set get a column, and the value rows use the same test,
            // so the header columns and data columns line up.
            for (int i = 0; i < 96; i++)
            {
                if (MsrFile.SaveTextConfig.ChannelOn[i])
                {
                    lineBuf3 += Separator + MsrChannel.DataChannel[changrp,i].Name;
                }
            }
            lineBuf3 += Separator + "Event marker";

            // The unit row starts with a separator, which leaves the date column blank and puts
            // "sec" under the elapsed-time column; the trailing separator added below gives an
            // empty cell under "Event marker".
            lineBuf4 = Separator + "sec";
            for (int i = 0; i < 96; i++)
            {
                if (MsrFile.SaveTextConfig.ChannelOn[i])
                {
                    unitName = MsrChannel.DataChannel[changrp,i].UnitName;
                    lineBuf4 += Separator + unitName;
                }
            }
            lineBuf4 += Separator;

            // ファイルに保存する
            try
            {
                int datanum;
                // The row count comes from channel 0's DataNum and is used for every selected
                // channel.
                datanum = MsrChannel.DataChannel[changrp, 0].DataNum;

                // With append true the rows are added to an existing file, and the header is
                // written again whenever TextFileHeaderOn is set.
                using ( System.IO.StreamWriter writetext = new System.IO.StreamWriter(FileName, append, System.Text.Encoding.GetEncoding("Shift_JIS"))) 
                {
                    if (MsrFile.SaveTextConfig.TextFileHeaderOn)
                    {
                        writetext.WriteLine(lineBuf1);
                        writetext.WriteLine(lineBuf2);
                        writetext.WriteLine(lineBuf3);
                        writetext.WriteLine(lineBuf4);
                    }

                    for (int i = 0; i < datanum; i++)
                    {
                        DateTime clockTime = MsrChannel.GDataChannel[changrp].StartTime;
                        // Elapsed time is the row index times the interval; for example, row 3 at
                        // 10 seconds gives 30, so that row's clock time is the start time plus 30
                        // seconds.
                        ElapseSec = i * LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec ;

                        clockTime = clockTime.AddSeconds(ElapseSec);
                        // Each row starts with a space, and the "########0" format prints the
                        // elapsed seconds as a whole number with no thousands separator.
                        lineBuf1 = " " + clockTime.ToString("yyyy/MM/dd HH:mm:ss") + Separator + ElapseSec.ToString("########0");

                        for (int ch = 0; ch < 96; ch++)
                        {
                            if (MsrFile.SaveTextConfig.ChannelOn[ch])
                            {                                
                                // Each value is formatted with the decimal places stored for its
                                // channel, e.g. 2 for temperature by default.
                                cell = MyCsBase.FloatToStrByDigits( MsrChannel.DataChannel[changrp, ch].DataDbl[i],  MsrChannel.DataChannel[changrp, ch].DecmalPoint);
                                lineBuf1 += Separator + cell;
                            }
                        }

                        // イベントマーカ文字列の記入（ＣＳＶは文字列に抑止文字が含まれると出力結果がおかしくなる）
                        lineBuf2 = "";
                        // Only the first event whose Position equals the row index is written, so
                        // a row shows at most one marker text, and rows without a marker get an
                        // empty last cell.
                        for (int j = 0; j < MsrChannel.EventDataCount[changrp]; j++)
                        {
                            if (i == MsrChannel.EventData[changrp,j].Position)
                            {
                                lineBuf2 = MsrChannel.EventData[changrp,j].Text;
                                break;
                            }
                        }
                        lineBuf1 += Separator + lineBuf2;
                        writetext.WriteLine(lineBuf1);
                    }
                }

                // Runs after the using block has closed the file, and any exception from it also
                // produces false.
                MsrFile.SetDataFileAttribute( FileName );

            }
            catch (System.Exception)
            {
                return false; // 保存失敗
            }
            return true; // 正常終了
        }

        /// <summary>
        /// Produces the same layout as AutoSaveDataTextFile; the only output difference is the
        /// second header column, which reads "Duration" instead of "Elapsed time".
        /// </summary>
        public static bool SaveDataTextFile(string FileName, bool append, int changrp)
        {
            // 保存するファイルはテキストファイル。セパレータ解析ソフトで使用しやすいフォーマットに
            string cell, lineBuf1, lineBuf2, lineBuf3, lineBuf4, unitName, Separator;
            double ElapseSec;

            // セパレータ・タブのモードにより、桁区切りとセパレータを指定する
            if (MsrFile.SaveTextConfig.TextFileType == 0)
            {
                Separator = ",";
            }
            else
            {
                Separator = "\t";
            }
            /// HFD Header Part
            lineBuf1 = "Measurement start date time" + Separator + ' ' + MsrChannel.GDataChannel[changrp].StartTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            lineBuf2 = "Interval sec" + Separator + LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec.ToString() + "sec";

            /// CSV Header Part
            lineBuf3 = "Date time" + Separator + "Duration";
            // As in the auto-save version, the ChannelOn flags decide the columns, so the header
            // and the rows must use the same flags.
            for (int i = 0; i < 96; i++)
            {
                if (MsrFile.SaveTextConfig.ChannelOn[i])
                {
                    lineBuf3 = lineBuf3 + Separator + MsrChannel.DataChannel[changrp,i].Name;
                }
            }
            lineBuf3 = lineBuf3 + Separator + "Event marker";

            lineBuf4 = Separator + "sec";
            for (int i = 0; i < 96; i++)
            {
                if (MsrFile.SaveTextConfig.ChannelOn[i])
                {
                    unitName = MsrChannel.DataChannel[changrp,i].UnitName;
                    lineBuf4 = lineBuf4 + Separator + unitName;
                }
            }
            lineBuf4 += Separator;


            // ファイルに保存する
            try
            {
                int datanum;
                datanum = MsrChannel.DataChannel[changrp,0].DataNum;

                using ( System.IO.StreamWriter writetext = new System.IO.StreamWriter(FileName, append, System.Text.Encoding.GetEncoding("Shift_JIS") ))
                {
                    if (MsrFile.SaveTextConfig.TextFileHeaderOn)
                    {
                        writetext.WriteLine(lineBuf1);
                        writetext.WriteLine(lineBuf2);
                        writetext.WriteLine(lineBuf3);
                        writetext.WriteLine(lineBuf4);
                    }

                    // One row per sample from 0 to channel 0's DataNum minus 1, with times
                    // computed the same way as in AutoSaveDataTextFile.
                    for (int i = 0; i < datanum; i++)
                    {
                        DateTime clockTime = MsrChannel.GDataChannel[changrp].StartTime;
                        ElapseSec = i * LabdaqEnv.OmuronEnv.MsrConfig.IntervalSec;
                        clockTime = clockTime.AddSeconds(ElapseSec);
                        lineBuf1 = " " + clockTime.ToString("yyyy/MM/dd HH:mm:ss") + Separator + ElapseSec.ToString("########0");

                        for (int ch = 0; ch < 96; ch++)
                        {
                            if (MsrFile.SaveTextConfig.ChannelOn[ch])
                            {
                                cell = MyCsBase.FloatToStrByDigits( MsrChannel.DataChannel[changrp, ch].DataDbl[i], MsrChannel.DataChannel[changrp, ch].DecmalPoint );                                
                                lineBuf1 = lineBuf1 + Separator + cell;
                            }
                        }

                        // イベントマーカ文字列の記入（ＣＳＶは文字列に抑止文字が含まれると出力結果がおかしくなる）
                        lineBuf2 = "";
                        for (int j = 0; j < MsrChannel.EventDataCount[changrp]; j++)
                        {
                            if (i == MsrChannel.EventData[changrp,j].Position)
                            {
                                lineBuf2 = MsrChannel.EventData[changrp,j].Text;
                                break;
                            }
                        }
                        lineBuf1 = lineBuf1 + Separator + lineBuf2;
                        writetext.WriteLine(lineBuf1);
                    }
                }

                // Applied only after all rows are written and the writer has been disposed.
                MsrFile.SetDataFileAttribute( FileName );
            }
            catch (System.Exception)
            {
                return false; // 保存失敗
            }
            return true; // 正常終了
        }

    }
}
