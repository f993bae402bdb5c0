/*
 * Reads and writes measurement data in several layouts: delimited text, the program's own binary
 * .dat layout, MAT-file matrices, a flat binary chart layout, and EDF/BDF with EDF+/BDF+
 * annotations (read only). All state lives in static tables of 64 slots per format. A slot's
 * handle field is -1 when free and equals its own index once an Add*Handle call or ReadEdfRecord
 * claims it. Initial must run first, because it allocates the per-slot name and unit arrays that
 * the loaders write into. Loaders come in pairs: a header pass fills the slot's config, then a
 * data pass appends values into MsrChannel channel groups. Savers take channel selection, row
 * count and rate from the shared SaveTextConfig, which SetupSaveFileConfig fills from a dataset,
 * and read values back from MsrChannel.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace Labdaq7 {
    /// <summary>
    /// Every member is static, so the tables below are shared across the whole program, and two
    /// callers using the same slot index see and overwrite the same entry. Slot indices double as
    /// the handles returned to callers, so a handle is only meaningful for the format table that
    /// issued it.
    /// </summary>
    internal class MsrFile
    {
        //--------------------
        //参照
        //--------------------
        //*'構造体の宣言
        //'構造体-テキスト形式ファイル読込設定
        public struct stLoadTextConfig
        {
            /// <summary>
            /// Path opened by the text loaders. AddTextHandle stores it and RemoveTextHandle clears
            /// it to an empty string, while ClearLoadTextConfig leaves it untouched.
            /// </summary>
            public string fname;               //'ファイル名
            /// <summary>
            /// Slot state: -1 means free and is what AddTextHandle scans for. Once claimed it holds
            /// the slot's own index, so handle 5 always lives in LoadTextConfig[5].
            /// </summary>
            public int handle;                 //'ファイルハンドル
            /// <summary>
            /// Cast to int and passed to MyCsBase.GetFieldFromStringLine for every line read from
            /// this file, choosing between the Csv and Tab separators.
            /// </summary>
            public enumTextFileType FileType;  //'ファイル形式(Csv,Tab) enum
            /// <summary>
            /// Lines the data reader throws away before parsing values. Both header readers set it
            /// to 4 to step over the date, rate, name and unit lines, and reaching end of file
            /// inside this skip makes the data read return false.
            /// </summary>
            public int TopSkipNum;             //'無視先頭行数
            /// <summary>
            /// Leading fields dropped from every data row before field i becomes channel i. The
            /// standard header reader sets 1 when the name line starts with an empty field (an X
            /// column) and 0 otherwise; the Env reader always sets 2.
            /// </summary>
            public int LeftSkipNum;            //'無視右側列数
            public string Title;               //'タイトル
            public int StartdateYear;          //'計測開始　年
            public int StartdateMonth;         //'計測開始　月
            public int StartdateDay;           //'計測開始　日
            public int StarttimeHour;          //'計測開始　時
            public int StarttimeMinute;        //'計測開始　分
            public int StarttimeSec;           //'計測開始　秒
            /// <summary>
            /// Filled from the parsed start time by the header readers and from the clock by
            /// ClearLoadTextConfig; InitialLoadTextConfig leaves it at its default.
            /// </summary>
            public int StarttimeMsec;          //'計測開始　ミリ秒
            /// <summary>
            /// Channel count taken from the header's name line, leaving out the X and event-marker
            /// columns. For example, a name line of four fields with an empty first field gives 4 -
            /// 1 - 1 = 2.
            /// </summary>
            public int ColumnNum;              //'データチャンネル(列)数
            /// <summary>
            /// Count of the lines after the four header lines, found by reading to end of file;
            /// every remaining line is counted whether blank or not.
            /// </summary>
            public int RowNum;                 //'データ数
            /// <summary>
            /// Samples per second. The standard header reader parses it straight from the rate
            /// line, the Env reader inverts the period found there, and the init and clear routines
            /// set 1000.
            /// </summary>
            public double SamplingFreq;        //'サンプリング周波数
            /// <summary>
            /// 96-entry arrays allocated once in InitialLoadTextConfig. The header readers
            /// overwrite only the first ColumnNum entries, so later entries keep whatever they held
            /// before.
            /// </summary>
            public string[] ChannelName;       //'チャンネル名
            public string[] ChannelUnit;       //'単位名
        }

        //'構造体-LABdaqデータファイル設定
        public struct stLabdaqConfig
        {
            public string fname;               //'ファイル名
            /// <summary>
            /// Free/used marker for LabdaqConfig slots with the same -1 convention as the text
            /// table; AddLabHandle claims a slot and RemoveLabHandle frees it.
            /// </summary>
            public int handle;                 //'ファイルハンドル
            public string Title;               //'タイトル
            public int StartdateYear;          //'計測開始　年
            public int StartdateMonth;         //'計測開始　月
            public int StartdateDay;           //'計測開始　日
            public int StarttimeHour;          //'計測開始　時
            public int StarttimeMinute;        //'計測開始　分
            public int StarttimeSec;           //'計測開始　秒
            /// <summary>
            /// Copied from the channel count of MsrChannel.GDataChannelBuff after a header-only
            /// read.
            /// </summary>
            public int ChannelNum;             //'データチャンネル(列)数
            /// <summary>
            /// Copied from GDataChannelBuff.DataNum by LoadHeaderLabdaqFile, or set from the
            /// caller's value by ClearLabdaqConfig.
            /// </summary>
            public int DataNum;                //'データ数
            public double SamplingFreq;        //'サンプリング周波数
            public string[] ChannelName;       //'チャンネル名
            public string[] ChannelUnit;       //'単位名
            /// <summary>
            /// Per-channel sample counts copied from MsrChannel.DataChannelBuff for all 96 entries
            /// by LoadHeaderLabdaqFile.
            /// </summary>
            public int[] ChannelDataNum;       //'各チャンネルのデータ数
            /// <summary>
            /// Every entry receives the same 1/interval value as SamplingFreq, because the rate
            /// comes from the single group interval held in GDataChannelBuff.
            /// </summary>
            public double[] ChannelFreq;       //'各チャンネルのサンプリング周波数
        }

        //'構造体-LabChartデータファイルヘッダ
        public struct stLabChartHeader
        {
            public string fname;               //'ファイル名
            /// <summary>
            /// Free/used marker for LabChartHeader slots, -1 when free, otherwise the slot index.
            /// </summary>
            public int handle;                 //'ファイルハンドル
            public string Title;               //'タイトル
            /// <summary>
            /// Derived after a header read as 1 / SecPerTick; for example 0.001 seconds per tick
            /// gives 1000.
            /// </summary>
            public double SamplingFreq;        //'サンプリング周波数
            /// <summary>
            /// Four bytes copied verbatim from the start of the file, one char per byte. The init
            /// and clear routines allocate it as a 4-element array so the loader can index into it.
            /// </summary>
            public char[] Magic;               //'[4]固定
            public int Version;                //'Integer
            /// <summary>
            /// Seconds between samples; SaveDataLabChartFile writes 1 / SaveTextConfig.SamplingFreq
            /// here.
            /// </summary>
            public double SecPerTick;          //'Float64
            public int Year;                   //'Integer
            public int Month;                  //'Integer
            public int Day;                    //'Integer
            public int Hour;                   //'Integer
            public int Minute;                 //'Integer
            /// <summary>
            /// Seconds with a fraction: the saver writes Second plus Millisecond / 1000, so 12 s
            /// and 345 ms is stored as 12.345.
            /// </summary>
            public double Seconds;             //'Float64
            public double Trigger;             //'Float64
            /// <summary>
            /// Channels stored in the file. The loader rejects a value below 0 or above 96 (the
            /// second dimension of LabChartChannel) before using it as a loop bound.
            /// </summary>
            public int NChannels;              //'Integer
            /// <summary>
            /// Rows per channel. The data section holds SamplesPerChannel × NChannels values
            /// interleaved row by row.
            /// </summary>
            public int SamplesPerChannel;      //'Integer
            public int TimeChannel;            //'Integer
            /// <summary>
            /// Sample encoding: 1 reads 8-byte doubles, 2 reads 4-byte floats, and any other value
            /// reads 2-byte signed integers. The saver writes 2 when fmode is 0 and 1 otherwise.
            /// </summary>
            public int DataFormat;             //'Integer
        }

        //'構造体-LabChartチャンネルヘッダ
        public struct structLabChartChannelHeader
        {
            /// <summary>
            /// Fixed 32-character field copied byte for byte; the saver space-pads channel names to
            /// this width.
            /// </summary>
            public char[] Title;               //'OldXLArtTitle[32]
            public char[] Units;               //'OldXLArtUnits[32]
            /// <summary>
            /// Applied to every raw sample as value × Scale + Offset. The saver writes Scale 1 and
            /// Offset 0, so its own files load back unchanged.
            /// </summary>
            public double Scale;               //'Float64
            public double Offset;              //'Float64
            public double RangeHigh;           //'Float64
            public double RangeLow;            //'Float64
        }

        //'構造体-Matlabデータファイルヘッダ
        public struct stMatlabInfo
        {
            public string fname;               //'ファイル名
            /// <summary>
            /// Free/used marker for MatlabHeader slots, -1 when free, otherwise the slot index.
            /// </summary>
            public int handle;                 //'ファイルハンドル
            public string Title;               //'タイトル
            public int StartdateYear;          //'計測開始　年
            public int StartdateMonth;         //'計測開始　月
            public int StartdateDay;           //'計測開始　日
            public int StarttimeHour;          //'計測開始　時
            public int StarttimeMinute;        //'計測開始　分
            public int StarttimeSec;           //'計測開始　秒
            public double SamplingFreq;        //'サンプリング周波数
            public string[] ChannelName;       //'チャンネル名
            public string[] ChannelUnit;       //'単位名
            /// <summary>
            /// The first 116 header bytes as text, one char per byte.
            /// </summary>
            public string Descriptor;          //'テキスト形式ヘッダ土０１Ｘ１１６の説明
            /// <summary>
            /// The 8 header bytes at offsets 116 to 123, kept as text.
            /// </summary>
            public string SubsysData;          //'８バイトサブシステムデータオフセット
            /// <summary>
            /// Hex text of the 16-bit value built little-endian from header bytes 124 and 125. A
            /// file written by SaveDataMatlabFile (bytes 0 and 1) reads back as "0100".
            /// </summary>
            public string Version;             //'内部MATファイル形式を説明する上位２バイト０１＋下位２バイトバージョン０１０番地
            /// <summary>
            /// The two characters at header bytes 126 and 127, stored as read; no byte swapping is
            /// applied anywhere based on them.
            /// </summary>
            public string Endian;              //'バイトオーダおよびMATファイルバージョン情報０１２５番地
            /// <summary>
            /// First 32-bit little-endian word after the 128-byte header, the type code of the
            /// top-level data element.
            /// </summary>
            public int DataType;               //'データ要素フォーマット
            /// <summary>
            /// CMP, GBL and LOG flags come from the low byte of the array-flags word, tested with
            /// bit values 8, 4 and 2 respectively.
            /// </summary>
            public bool CMPFlag;               //'配列フラグ　作用しなければ空行
            public bool GBLFlag;               //'配列フラグ　作用しなければ空行
            public bool LOGFlag;               //'配列フラグ　作用しなければ空行
            /// <summary>
            /// First 32-bit word of the array-flags data, the array class.
            /// </summary>
            public int DataClass;              //'データ配列型
            public string ArrayName;           //'配列名
            /// <summary>
            /// First matrix dimension, used as the number of rows per channel.
            /// </summary>
            public int DataNum;                //'データ数（データ行数）
            /// <summary>
            /// Second matrix dimension, used as the channel count; the data reader stops after 96
            /// channels however large this is.
            /// </summary>
            public int ChannelNum;             //'データチャンネル（列）数
        }

        //'構造体-印刷設定
        public struct stPrintConfig
        {
            public int DsHandle;               //'データセットハンドル
            public int CgHandle;               //'チャンネルグループハンドル
            public int DataType;               //'データ種類
            public int DataHandle;             //'データハンドル
            public string Title;               //'タイトル
            public int TimeScaleMode;          //'時間軸モード
            public int TimeMmPitch;            //'時間軸 mmピッチ
            public double TimePitch;           //'時間軸ピッチ
            public int TimeUnit;               //'時間単位
            public int FrequencyMmPitch;       //'周波数軸 mmピッチ
            public double FrequencyPitch;      //'周波数軸ピッチ
            public int FrequencyUnit;          //'周波数単位
            public int DateTimeMmPitch;        //'日時軸 mmピッチ
            public double DateTimePitchSec;    //'日時軸ピッチ(秒)
            public int DateTimePitchIndex;     //'日時軸ピッチ番号
        }

        //'構造体-保存設定
        public struct stSaveTextConfig
        {
            /// <summary>
            /// Identity of the source dataset, copied from clsDataset.Datasets by
            /// SetupSaveFileConfig.
            /// </summary>
            public int srcDsHandle;            //'元データセットハンドル
            public int srcCgHandle;            //'元チャンネルグループハンドル
            public int srcDataType;            //'元データ種類
            public int srcDataHandle;          //'元データハンドル
            public string srcTitle;            //'元タイトル
            /// <summary>
            /// Title for the saved file, chosen per destination type in SetupSaveFileConfig.
            /// </summary>
            public string destTitle;           //'保存先タイトル
            /// <summary>
            /// Channel count of the source group. The savers count the set ChannelOn flags
            /// themselves rather than reading this.
            /// </summary>
            public int ChannelNum;             //'チャンネル数
            /// <summary>
            /// Number of rows every saver writes for each selected channel.
            /// </summary>
            public int DataNum;                //'データ数
            /// <summary>
            /// Samples per second. The text savers use it for the rate line and the X column, and
            /// the chart saver turns it into seconds per tick; SetupSaveFileConfig derives it as 1
            /// / interval.
            /// </summary>
            public double SamplingFreq;        //'サンプリング周波数
            public string[] ChannelName;       //'チャンネル名
            public string[] ChannelUnit;       //'単位名
            public int[] ChannelDataNum;       //'各チャンネルのデータ数
            public double[] ChannelSamplingFreq;   //'各チャンネルのサンプリング周波数
            /// <summary>
            /// 96 per-channel selection flags read by every saver and by GetSaveChannelInfo. Unset
            /// channels are skipped entirely, so saved columns keep channel order with the gaps
            /// closed up.
            /// </summary>
            public bool[] ChannelOn;           //'保存対象チャンネル
            /// <summary>
            /// ReadOnly makes SetDataFileAttribute add the read-only attribute after a save;
            /// ReadWrite leaves the file's attributes alone.
            /// </summary>
            public enumFileAttribute FileAttribute;    //'ファイル属性
            /// <summary>
            /// When false, the text savers write data rows only, with no date, rate, name or unit
            /// lines.
            /// </summary>
            public bool TextFileHeaderOn;      //'ヘッダ出力
            /// <summary>
            /// When set, the text savers put a time column first, computed as row / SamplingFreq.
            /// </summary>
            public bool XDataSaveOn;           //'X軸データ出力
            public enumTextFileType TextFileType;      //'テキストファイル形式
            public enumTextFileExt TextFileExt;        //'テキストファイル拡張子
            /// <summary>
            /// Set to 1 by SetupSaveFileConfig for destination type 4.
            /// </summary>
            public int MatDatatype;            //'Matlabデータ型
            /// <summary>
            /// Set to 1 by SetupSaveFileConfig for destination type 5.
            /// </summary>
            public int ChartDataType;          //'LabChartデータ型
        }

        public const int FILE_SERIAL_MAX = 99999;      //'データファイル連番最大
        /// <summary>
        /// Written at the start of the first 128-byte block of every .dat file; on load, the same
        /// number of leading characters must match exactly.
        /// </summary>
        public const string FILE_ID = "LaBDAQ7 Created ON";       //'計測データファイルの先頭文字
        /// <summary>
        /// Capacity of the 256-byte page table: 32 slots of 8 bytes, where slot 0 holds the page
        /// count and slots 1 to 31 describe pages. A file can therefore carry at most 31 pages,
        /// which is the limit the loader enforces.
        /// </summary>
        public const int FILE_CONFIG_MAX = 32;       //'計測データファイルの設定ページ数最大  
        public const int FILE_CONFIG_CUR = 11;       //'現在の計測データファイルの設定ページ数  
        /// <summary>
        /// Upper bound on EDF slots; it matches the 64-entry EDF tables and is checked by
        /// ReadEdfRecord and the sample readers.
        /// </summary>
        public const int EDFLIB_MAXFILES = 64;       //'同時オープン可能なEDFファイル数

        //*内部変数 

        //'テキストファイル用変数
        public static int TextFilesOpenedNum = 0;                         //'オープン済みテキストファイル数
        /// <summary>
        /// One entry per possible text handle; AddTextHandle hands out indices into this array.
        /// </summary>
        public static stLoadTextConfig[] LoadTextConfig = new stLoadTextConfig[64];   //'テキスト形式読込設定構造体配列

        //'LABdaqデータファイル用変数
        public static int LabFilesOpenedNum = 0;                         //'オープン済みデータファイル数
        /// <summary>
        /// One entry per possible .dat handle, indexed by the value AddLabHandle returns.
        /// </summary>
        public static stLabdaqConfig[] LabdaqConfig = new stLabdaqConfig[64];        //'LABdaq7データファイル設定構造体配列

        //'Matlabデータファイル用変数
        public static int MatFilesOpenedNum = 0;                         //'オープン済み　Matファイル数
        /// <summary>
        /// One entry per possible MAT handle, indexed by the value AddMatHandle returns.
        /// </summary>
        public static stMatlabInfo[] MatlabHeader = new stMatlabInfo[64];           //'Matlab　構造体配列

        //'LabChartデータファイル用変数
        public static int ChartFilesOpenedNum = 0;                       //'オープン済み　Chartファイル数
        /// <summary>
        /// Per-file chart headers; the matching channel headers sit in LabChartChannel, indexed by
        /// the same handle and the channel number up to 96.
        /// </summary>
        public static stLabChartHeader[] LabChartHeader = new stLabChartHeader[64];  //'LabChart　構造体配列
        //'LabChartチャンネルヘッダ
        public static structLabChartChannelHeader[,] LabChartChannel = new structLabChartChannelHeader[64, 96];

        //'印刷関連
        public static stPrintConfig PrintConfig;                         //'印刷設定 構造体

        //'SAVE関連
        public static stSaveTextConfig SaveTextConfig;                   //'SAVE　構造体

        //'EDF関連
        public static int EdfFilesOpenedNum = 0;                         //'オープン済　Edfファイル数
        /// <summary>
        /// Per-file summary built by ReadEdfRecord from the raw header block, with annotation
        /// channels already subtracted from edfsignals.
        /// </summary>
        public static structEdfHdr[] EdfHdrList = new structEdfHdr[64];             //'EDF　ヘッダ構造体配列
        /// <summary>
        /// Raw per-file header values parsed by ReadEdfHeaderBlock; a slot with handle -1 is free.
        /// </summary>
        public static structEdfHdrBlock[] EdfHdrBlockList = new structEdfHdrBlock[64];      //'EDF　ヘッダブロック構造体配列
        /// <summary>
        /// Per-file arrays of signal headers, one entry for every signal in the file including
        /// annotation signals, allocated by ReadEdfHeaderBlock.
        /// </summary>
        public static structEdfSignalParamBlock[][] EdfSignalParamBlockList = new structEdfSignalParamBlock[64][];  //'EDF　シグナルブロック構造体配列[64][Edfsignals]
        /// <summary>
        /// Per-file arrays holding only the non-annotation signals in mappedSignals order,
        /// allocated by ReadEdfRecord.
        /// </summary>
        public static structEdfSignalParam[][] EdfSignalParamList = new structEdfSignalParam[64][];  //'EDF　シグナル構造体配列([64][Edfsignals])
        /// <summary>
        /// Per-file annotation lists, grown in steps of EDFLIB_ANNOT_MEMBLOCKSZ by
        /// EdflibGetAnnotations; only the first annotsInFile entries are filled.
        /// </summary>
        public static structEdfAnnotationBlock[][] AnnotationsBlockList = new structEdfAnnotationBlock[64][];  //'EDF　アノンテーション構造体配列[64][Annotations]

        //*---------------------------------
        //'EDF FILE構造体
        //'アノンテーションを含まないシグナルの構造体
        public struct structEdfSignalParam
        {
            public string label;                  //'信号ラベル
            /// <summary>
            /// Total samples for this signal: samples per record × number of data records.
            /// </summary>
            public long smpInFile;               //'ファイル中のサンプル数
            public double physMax;                //'物理最大
            public double physMin;                //'物理最小
            public int digMax;                   //'ディジタル最大
            public int digMin;                   //'ディジタル最小
            /// <summary>
            /// Samples this signal puts in each data record, copied from smpPerRecord of the mapped
            /// raw signal.
            /// </summary>
            public int smpInDatarecord;          //'データレコード中のサンプル数
            public string physdimension;          //'物理単位
            public string prefilter;              //'プルフィルタ
            public string transducer;             //'変換器
        }

        //'ファイル全体の構造体
        public struct structEdfHdr
        {
            public int filetype;                                    //'EDFタイプ
            /// <summary>
            /// Signals excluding annotation channels; three header signals with one annotation
            /// channel give 2.
            /// </summary>
            public int edfsignals;                                  //'アノンテーションを含まないチャンネル数
            /// <summary>
            /// Recording length in 100 ns units, record duration × record count; 60 one-second
            /// records give 600,000,000.
            /// </summary>
            public long fileDuration;
            public int startdateDay;                                //'開始日　日
            public int startdateMonth;                              //'開始日　月
            public int startdateYear;                               //'開始日　年
            /// <summary>
            /// Offset of the first record from the header's whole-second start time, in 100 ns
            /// units, taken from the first time-keeping annotation. It stays 0 when annotations are
            /// not read.
            /// </summary>
            public long starttimeSubsecond;                          //'開始時刻　秒以下
            public int starttimeSecond;                             //'開始時刻　秒
            public int starttimeMinute;                             //'開始時刻　分
            public int starttimeHour;                               //'開始時刻　時
            public string patient;                                  //'患者情報
            public string recording;                                //'記録（レコーディング）情報
            public string patientcode;                              //'see EDF+ definition
            public string gender;                                   //'see EDF+ definition
            public string birthdate;                                //'dd-MMM-yyyy: 24-AUG-2003 italiano: 24-AGO-2003
            public string patientName;                              //'see EDF+ definition
            public string patientAdditional;                        //'see EDF+ definition
            public string admincode;                                //'see EDF+ definition
            public string technician;                               //'see EDF+ definition
            public string equipment;                                //'see EDF+ definition
            public string recordingAdditional;                      //'see EDF+ definition
            /// <summary>
            /// Duration of one data record in 100 ns units, so 0.5 s is stored as 5,000,000.
            /// </summary>
            public long datarecordDuration;                          //'Datarecordの周期　単位１００ｎ秒単位
            public long datarecordsInFile;                           //'DATARECORDの個数
            /// <summary>
            /// Number of stored annotations; it stays 0 for plain EDF/BDF files and when annotation
            /// reading is off.
            /// </summary>
            public long annotationsInFile;                           //'アノンテーションの総個数
            private structEdfSignalParam[] signalparam;
        }

        //'22文字列から21文字列への置き換え構造体
        public struct structEdfWriteAnnotationBlock
        {
            public long onset;
            public long duration;
            public string annotation;
        }
        
        //'アノンテーションを含まないシグナルの構造体
        public struct structEdfSignalParamBlock
        {
            public char[] label;             //'ラベル
            public char[] transducer;        //'変換器の説明
            public char[] physdimension;     //'物理次元の長さ
            public double physMin;           //'物理次元内の最小値
            public double physMax;           //'物理次元内の最大値
            public int digMin;              //'物理次元に等しく、最小値としてデジタル値
            public int digMax;              //'物理次元に等しく、最大値としてデジタル値
            public char[] prefilter;         //'フィルタリング説明
            /// <summary>
            /// Samples this signal contributes to each data record. The header reader rejects
            /// values below 1, which also keeps the modulo and division in the sample readers away
            /// from zero.
            /// </summary>
            public int smpPerRecord;        //'データレコード内のサンプル数
            public char[] reserved;          //'メーカー仕様
            /// <summary>
            /// Digital offset chosen so that physical value = bitvalue × (offset + digital);
            /// computed once per signal at the end of ReadEdfHeaderBlock.
            /// </summary>
            public double offset;
            /// <summary>
            /// Byte position of this signal's samples within one data record, equal to the summed
            /// byte widths of all earlier signals.
            /// </summary>
            public int bufOffset;
            /// <summary>
            /// Physical units per digital step: (physMax - physMin) / (digMax - digMin).
            /// </summary>
            public double bitvalue;
            /// <summary>
            /// 1 when the label marks an EDF+ or BDF+ annotation signal, otherwise 0; ReadEdfRecord
            /// uses it to build mappedSignals.
            /// </summary>
            public int annotation;
            /// <summary>
            /// Index of the next sample to read for this signal. The sample readers start here and
            /// store the advanced value back, so repeated calls continue where the previous one
            /// stopped.
            /// </summary>
            public long samplePntr;
        }
        
        //'EDF記録ヘッダ構造体
        public struct structEdfHdrBlock
        {
            /// <summary>
            /// Slot marker: -1 when free, otherwise the slot index assigned by ReadEdfRecord.
            /// </summary>
            public int handle;                                  //'ファイルハンドル
            /// <summary>
            /// Path of the open file. ReadEdfRecord refuses a second open of the same path, and the
            /// sample and annotation readers reopen the file by this path on every call.
            /// </summary>
            public string fname;                                //'ファイル名
            /// <summary>
            /// The sample and annotation accessors return -1 when this is 1; ReadEdfRecord always
            /// sets it to 0.
            /// </summary>
            public int writemode;                               //'書込みモード
            /// <summary>
            /// Eight version characters. For BDF, the leading byte, which has no printable form, is
            /// replaced by '.' after validation.
            /// </summary>
            public char[] version;                               //'バージョン番号
            //'普通のFDFファイル用ヘッダ
            public char[] patient;                               //'患者情報
            public char[] recording;                             //'記録（recording）情報
            //'拡張FDFファイル用ヘッダ
            public string plusPatientcode;                      //'see EDF+ definition
            public string plusGender;                           //'see EDF+ definition
            public string plusBirthdate;                        //'dd-MMM-yyyy: 24-AUG-2003 italiano: 24-AGO-2003
            public string plusPatientName;                      //'see EDF+ definition
            public string plusPatientAdditional;                //'see EDF+ definition
            public string plusStartdate;                        //'not used
            public string plusAdmincode;                        //'see EDF+ definition
            public string plusTechnician;                       //'see EDF+ definition
            public string plusEquipment;                        //'see EDF+ definition
            public string plusRecordingAdditional;              //'see EDF+ definition
            /// <summary>
            /// Header start time as seconds since midnight in 100 ns units; 01:02:03 gives 3723 ×
            /// 10,000,000 = 37,230,000,000.
            /// </summary>
            public long lStarttime;                              //'計測開始時刻
            public int startdateDay;                            //'計測開始　日
            public int startdateMonth;                          //'計測開始　月
            public int startdateYear;                           //'計測開始　年
            public int starttimeSecond;                         //'計測開始　秒
            public int starttimeMinute;                         //'計測開始　分
            public int starttimeHour;                           //'計測開始　時
            public char[] reserved;                              //'メーカー仕様
            /// <summary>
            /// Header length in bytes, 256 × (signals + 1); data records begin at this file offset.
            /// </summary>
            public int hdrsize;                                 //'ヘッダブロックのバイトサイズ
            /// <summary>
            /// Signals listed in the header, annotation signals included.
            /// </summary>
            public int edfsignals;                              //'アノンテーションシグナルを含むファイル内信号数
            public long datarecords;                            //'ファイル内データレコード数
            /// <summary>
            /// Bytes in one data record: total samples per record × 2 for EDF or × 3 for BDF.
            /// </summary>
            public int recordsize;                              //'１データレコードのサイズをバイトで
            /// <summary>
            /// Raw header indices of the annotation signals, in header order.
            /// </summary>
            public int[] annotCh;                                //'アノンテーション信号番号の配列
            public int nrAnnotChns;                             //'アノンテーションチャンネルの数＝アノンテーション信号数
            /// <summary>
            /// Maps a caller's signal number (annotations excluded) to the raw header index. If
            /// signal 1 of three is an annotation signal, the first two entries are 0 and 2.
            /// </summary>
            public int[] mappedSignals;                          //'アノンテーションを含まない信号番号の配列
            /// <summary>
            /// After a successful header read, exactly one of edf and bdf is 1; edfplus or bdfplus
            /// is then set on top from the reserved field.
            /// </summary>
            public int edf;                                     //'EDF(1:Yes)
            public int edfplus;                                 //'EDF+(1:Yes)
            public int bdf;                                     //'BDF(1:Yes)
            public int bdfplus;                                 //'BDF+(1:Yes)
            /// <summary>
            /// 1 for EDF+D or BDF+D files; ReadEdfRecord refuses such files.
            /// </summary>
            public int discontinuous;                           //'データ記録中に=1
            public int signalWriteSequencePos;                  //'作用しない
            /// <summary>
            /// Filled from the first time-keeping annotation while annotations are read.
            /// </summary>
            public long starttimeOffset;                         //'計測開始時刻オフセット
            /// <summary>
            /// Record duration in seconds as parsed from the header text.
            /// </summary>
            public double dataRecordDuration;                    //'Datarecordの周期　単位１００ｎ秒単位
            /// <summary>
            /// The same duration in 100 ns units, obtained by dividing by 1e-7 and truncating.
            /// </summary>
            public long longDataRecordDuration;
            /// <summary>
            /// Count of stored annotations; EdfGetAnnotation accepts only indices below it.
            /// </summary>
            public int annotsInFile;                            //'アノンテーションの数（個数）
            /// <summary>
            /// Allocated length of this file's annotation array, always a multiple of
            /// EDFLIB_ANNOT_MEMBLOCKSZ.
            /// </summary>
            public int annotlistSz;                             //'annotationlist.sz with easylist
            public int totalAnnotBytes;                         //'作用しない
            public int eqSf;                                    //'サンプリング周波数==2？
        }
        
        //'アノンテーション構造体
        public struct structEdfAnnotation
        {
            public long onset;           //'timein units of 100 nanoSeconds relative to the starttime in EDF file header
            /// <summary>
            /// Duration text captured from the TAL, at most 15 characters, or empty when the TAL
            /// has none.
            /// </summary>
            public string duration;      //'文字列-備考?
            public string annotation;    //'文字列-アノンテーション本文
        }

        //'アノンテーション構造体ブロック
        public struct structEdfAnnotationBlock
        {
            public long onset;           //'timein units of 100 nanoSeconds relative to the starttime in EDF file header
            public string duration;      //'文字列-備考?
            public string annotation;    //'文字列-アノンテーション本文
        }

        //*定数

        private const int tHTXTLEN = 116;        //'Length of text in header
        /// <summary>
        /// Width of the subsystem field after the 116-byte descriptor. Together, 116 + 8 leaves
        /// bytes 124 to 127 for the version and endian marks.
        /// </summary>
        private const int HSSOLEN = 8;           //'Length of data element header
        /// <summary>
        /// Also used as the radix 256 when assembling little-endian words from single bytes, since
        /// 0x0100 equals 256.
        /// </summary>
        private const uint HMATVER = 0x0100;      //'Constant uint value of MATLAB @Version 0x0100
        private const uint HENDIND = 0x4d49;      //'Constant uint value of MATLAB "IM" is big endian

        private const uint ASCIISP = 32;         //'ASCIICode Number of Space

        private const int HDTLEN = 4;            //'Length of data element bytebuff size
        /// <summary>
        /// Data-element type codes that are written into element tags and compared against tags on
        /// load.
        /// </summary>
        private const uint miINT8 = 1;           //'each of following is value when later 4 bytes is regarded as int32.
        private const uint miINT32 = 5;          //'ditto
        private const uint miUINT32 = 6;         //'ditto
        private const uint miSINGLE = 7;         //'ditto
        private const uint miDOUBLE = 9;         //'ditto
        private const uint miMATRIX = 14;        //'ditto

        /// <summary>
        /// Array class codes written into the array-flags word of saved matrices.
        /// </summary>
        private const uint mxSINGLE_CLASS = 7;   //'each of following is value when later 4 bytes is regarded as int32.
        private const uint mxDOUBLE_CLASS = 6;   //'ditto

        private const uint ARRAYFLAG = 0x0;       //'flag for valuable type
        private const uint NULLCHAR = 0;         //'flag for nullstr

        private const int DOUBLEPRC = 1;
        private const int SINGLEPRC = 0;

        //'EDF private Constants
        private const long EDFLIB_TIME_DIMENSION = 10000000;         //'cf.System.TimeSpan.TicksPerSecond

        /// <summary>
        /// Limit on the header's signal count; it also sizes the annotCh and mappedSignals arrays.
        /// </summary>
        private const int EDFLIB_MAXSIGNALS = 512;

        private const int EDFLIB_MAX_ANNOTATION_LEN = 512;

        private const int EDFLIB_FILETYPE_EDF = 0;
        private const int EDFLIB_FILETYPE_EDFPLUS = 1;
        private const int EDFLIB_FILETYPE_BDF = 2;
        private const int EDFLIB_FILETYPE_BDFPLUS = 3;

        /// <summary>
        /// Status codes stored in EdfHdrList[..].filetype when ReadEdfRecord fails; the method
        /// itself returns -1 for every failure.
        /// </summary>
        private const int EDFLIB_MALLOC_ERROR = -1;
        private const int EDFLIB_NO_SUCH_FILE_OR_DIRECTORY = -2;
        private const int EDFLIB_FILE_CONTAINS_FORMAT_ERRORS = -3;
        private const int EDFLIB_MAXFILES_REACHED = -4;
        private const int EDFLIB_FILE_READ_ERROR = -5;
        private const int EDFLIB_FILE_ALREADY_OPENED = -6;
        private const int EDFLIB_FILETYPE_ERROR = -7;
        private const int EDFLIB_FILE_WRITE_ERROR = -8;                 //'ファイル書込みエラー
        private const int EDFLIB_NUMBER_OF_SIGNALS_INVALID = -9;
        private const int EDFLIB_FILE_IS_DISCONTINUOUS = -10;
        private const int EDFLIB_INVALID_READ_ANNOTS_VALUE = -11;
        private const int EDFLIB_BLOCK_READ_ERROR = -12;

        /// <summary>
        /// Annotation modes accepted by ReadEdfRecord; any value outside 0 to 2 is rejected.
        /// </summary>
        private const int EDFLIB_DO_NOT_READ_ANNOTATIONS = 0;           //'アノンテーション読み込みを実施しない
        private const int EDFLIB_READ_ANNOTATIONS = 1;                  //'アノンテーション読み込み・ファイル終始の（EDF+規定の）アノンテーションは読み込まない
        private const int EDFLIB_READ_ALL_ANNOTATIONS = 2;              //'アノンテーション読み込み・ファイル終始の（EDF+規定の）アノンテーションも読み込む

        private const int EDFLIB_NO_SIGNALS = -20;                      //'信号数が不正
        private const int EDFLIB_TOO_MANY_SIGNALS = -21;
        private const int EDFLIB_NO_SAMPLES_IN_RECORD = -22;            //'データレコード内のサンプル数が不正
        private const int EDFLIB_DIGMIN_IS_DIGMAX = -23;                //'ディジタル最小最大値が一致
        private const int EDFLIB_DIGMAX_LOWER_THAN_DIGMIN = -24;        //'ディジタル最大値が最小値より小さい
        private const int EDFLIB_PHYSMIN_IS_PHYSMAX = -25;              //'物理最大最小値が一致 
        private const int EDFLIB_DATARECORD_SIZE_TOO_BIG = -26;         //'データレコードのサイズ過大

        private const int EDFLIB_WRITE_MAX_ANNOTATION_LEN = 40;
        private const int EDFLIB_ANNOTATION_BYTES = 114;

        private const int EDFLIB_MAX_ANNOTATION_CHANNELS = 64;          //'Maximal number of EDF+ annotation channels.
        /// <summary>
        /// Number of entries added to a file's annotation array each time it fills up.
        /// </summary>
        private const int EDFLIB_ANNOT_MEMBLOCKSZ = 1000;
        //*---------------------------------
        //定　数　
        public enum enumDataFileType             //'データファイルの種類
        {
            /// <summary>
            /// File kinds; GetSaveFileName maps each one to an extension.
            /// </summary>
            Text = 0,                 //  '一般CSVファイル
            LaBDAQ = 1,               //  '計測データファイル
            MatlabFloat = 2,          //  'MATLABデータファイル(Float32)
            MatlabDouble = 3,         //  'MATLABデータファイル(Double)
            LabChartFloat = 4,         //  'ADIntruments LabChartファイル(Float32)
            LabChartDouble = 5         //  'ADIntruments LabChartファイル(Double)
        }

        public enum enumTextFileType      //'テキストファイルの種類
        {
            Csv = 0,               //  ' .CSV
            Tab = 1                //  ' .TXT
        }

        public enum enumTextFileExt     //'テキストファイルの拡張子
        {
            Csv = 0,               //  ' .CSV
            Txt = 1                //  ' .TXT
        }


        public enum enumDataFileNameMode   //'データファイルのファイル名種類
        {
            TitleDateTime = 0,   // 'タイトル＋日時(同一年月日で上書き)
            TitleDateSerial = 1,  // 'タイトル＋日付＋項番(新規)
            TitleOverWrite = 2,   // '同一タイトルの上書き(新規)
            TitleAppend = 3       // '同一ファイル名にAPPEND追加(新規 or 追加)
        }

        public enum enumXDataType       //'データファイルのX軸データ種類
        {
            DateTime = 0,         //  '日時表示
            Time = 1             //'  '時間表示(開始時刻0から)
        }

        public enum enumFileAttribute   //'保存ファイルの属性
        {
            ReadWrite = 0,      //  '読み書き可
            ReadOnly = 1         //  '読取り専用
        }

        //*---------------------------------
        //'初期化
        public static void Initial()
        {
            // Each sub-initializer resets one table. The load and save configs allocate their
            // 96-entry name and unit arrays here, so nothing that indexes those arrays may run
            // before this.
            InitialPrintConfig();
            InitialLoadTextConfig();
            InitialSaveTextConfig();
            InitialLabdaqConfig();
            InitialMatlabConfig();
            InitialLabChartConfig();
            InitialEdf();
        }

        //'保存ファイル名の拡張子
        public static string GetSaveFileName(enumDataFileType ftype, string fname)
        {
            // Only the extension is returned, e.g. ".csv" for Text when TextFileExt is Csv, ".dat"
            // for LaBDAQ, ".mat" for both MAT kinds and ".bin" for both chart kinds; an unknown
            // value yields an empty string.
            fname = "";
            switch (ftype)
            {
                case enumDataFileType.Text:
                    if (SaveTextConfig.TextFileExt == enumTextFileExt.Csv)
                    {
                        fname += ".csv";
                    }
                    else
                    {
                        fname += ".txt";
                    }
                    break;
                case enumDataFileType.LaBDAQ:
                    fname += ".dat";
                    break;
                case enumDataFileType.MatlabFloat:
                    fname += ".mat";
                    break;
                case enumDataFileType.MatlabDouble:
                    fname += ".mat";
                    break;
                case enumDataFileType.LabChartFloat:
                    fname += ".bin";
                    break;
                case enumDataFileType.LabChartDouble:
                    fname += ".bin";
                    break;
            }
            return fname;
        }

        //'保存対象チャンネルの開始、終了、数
        public static void GetSaveChannelInfo(ref int start, ref int end, ref int num)
        {
            // Scans all 96 flags. start is the first selected channel, end the last, num the
            // count. With channels 2, 3 and 7 selected the result is 2, 7, 3, so num may be
            // smaller than end - start + 1 when the selection has gaps; with nothing selected it
            // is -1, 0, 0.
            start = -1;
            end = 0;
            num = 0;
            for (int ch = 0; ch < 96; ch++)
            {
                if (SaveTextConfig.ChannelOn[ch])
                {
                    if (start == -1)
                    {
                        start = ch;
                    }
                    end = ch;
                    num = num + 1;
                }
            }
        }

        //'保存対象チャンネルの設定
        public static void SetSaveChannelInfo(int start, int end)
        {
            // Selects the inclusive range start..end and clears every other flag. A start greater
            // than end clears all 96.
            for (int ch = 0; ch < 96; ch++)
            {
                if (start <= ch && ch <= end)
                {
                    SaveTextConfig.ChannelOn[ch] = true;
                }
                else
                {
                    SaveTextConfig.ChannelOn[ch] = false;
                }
            }
        }

        //'保存ファイルの属性設定
        public static bool SetDataFileAttribute(string FileName)
        {
            // Only the ReadOnly setting does anything: the existing attributes are read, the
            // read-only bit is OR-ed in and written back. It returns false when either file call
            // throws, and true otherwise, including the ReadWrite case, which never clears an
            // existing read-only bit.
            if (SaveTextConfig.FileAttribute == enumFileAttribute.ReadOnly)
            {
                FileAttributes attributes;
                try
                {
                    attributes = File.GetAttributes(FileName);
                }
                catch
                {
                    return false;
                }
                attributes |= FileAttributes.ReadOnly;
                try
                {
                    File.SetAttributes(FileName, attributes);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        //'印刷設定の初期化
        public static void InitialPrintConfig()
        {
            // Restores every print setting to its fixed default; nothing in this class reads
            // PrintConfig beyond this routine.
            PrintConfig.DsHandle = 0;
            PrintConfig.CgHandle = 0;
            PrintConfig.DataType = 0;
            PrintConfig.DataHandle = 0;
            PrintConfig.Title = "";
            PrintConfig.TimeScaleMode = 0;
            PrintConfig.TimeMmPitch = 10;
            PrintConfig.TimePitch = 0.1;
            PrintConfig.TimeUnit = 3;
            PrintConfig.FrequencyPitch = 10d;
            PrintConfig.FrequencyUnit = 0;
            PrintConfig.FrequencyMmPitch = 10;
            PrintConfig.DateTimeMmPitch = 15;
            PrintConfig.DateTimePitchSec = 120d;
            PrintConfig.DateTimePitchIndex = 7;
        }

        //'テキスト読込設定の初期化
        public static void InitialLoadTextConfig()
        {
            int i, ch;
            DateTime now = DateTime.Now;
            // Two passes: the first allocates the 96-entry name and unit arrays of all 64 slots,
            // the second fills defaults and marks each slot free with handle -1.
            for (i = 0; i < 64; i++)
            {
                LoadTextConfig[i].ChannelName = new string[96];
                LoadTextConfig[i].ChannelUnit = new string[96];
            }
            for (i = 0; i < 64; i++)
            {
                // Start date and time default to the moment of initialization, and channel names
                // default to Channel1..Channel96 with unit V.
                LoadTextConfig[i].fname = "";
                LoadTextConfig[i].handle = -1;
                LoadTextConfig[i].FileType = enumTextFileType.Csv;
                LoadTextConfig[i].TopSkipNum = 0;
                LoadTextConfig[i].LeftSkipNum = 0;
                LoadTextConfig[i].Title = "";
                LoadTextConfig[i].StartdateYear = now.Year;
                LoadTextConfig[i].StartdateMonth = now.Month;
                LoadTextConfig[i].StartdateDay = now.Day;
                LoadTextConfig[i].StarttimeHour = now.Hour;
                LoadTextConfig[i].StarttimeMinute = now.Minute;
                LoadTextConfig[i].StarttimeSec = now.Second;
                LoadTextConfig[i].ColumnNum = 0;
                LoadTextConfig[i].RowNum = 0;
                LoadTextConfig[i].SamplingFreq = 1000d;
                for (ch = 0; ch < 96; ch++)
                {
                    LoadTextConfig[i].ChannelName[ch] = "Channel" + (ch + 1).ToString();
                    LoadTextConfig[i].ChannelUnit[ch] = "V";
                }
            }
        }

        //'テキスト読込設定のクリア
        public static void ClearLoadTextConfig(int textHandle, int channelNum, int datanum)
        {
            int ch;
            DateTime now = DateTime.Now;
            // Resets one slot's parse settings and metadata but keeps fname and handle, so the
            // slot stays claimed. The arrays must already exist from InitialLoadTextConfig.
            LoadTextConfig[textHandle].FileType = enumTextFileType.Csv;
            LoadTextConfig[textHandle].TopSkipNum = 0;
            LoadTextConfig[textHandle].LeftSkipNum = 0;
            LoadTextConfig[textHandle].Title = "";
            LoadTextConfig[textHandle].StartdateYear = now.Year;
            LoadTextConfig[textHandle].StartdateMonth = now.Month;
            LoadTextConfig[textHandle].StartdateDay = now.Day;
            LoadTextConfig[textHandle].StarttimeHour = now.Hour;
            LoadTextConfig[textHandle].StarttimeMinute = now.Minute;
            LoadTextConfig[textHandle].StarttimeSec = now.Second;
            LoadTextConfig[textHandle].StarttimeMsec = now.Millisecond;
            // Channel and row counts come from the caller rather than from a file.
            LoadTextConfig[textHandle].ColumnNum = channelNum;
            LoadTextConfig[textHandle].RowNum = datanum;
            LoadTextConfig[textHandle].SamplingFreq = 1000d;
            for (ch = 0; ch < 96; ch++)
            {
                LoadTextConfig[textHandle].ChannelName[ch] = "Channel" + (ch + 1).ToString();
                LoadTextConfig[textHandle].ChannelUnit[ch] = "V";
            }
        }

        //'保存設定の初期化
        public static void InitialSaveTextConfig()
        {
            // Allocates fresh 96-entry arrays each call, so any selection or names held before are
            // discarded.
            SaveTextConfig.ChannelName = new string[96];
            SaveTextConfig.ChannelUnit = new string[96];
            SaveTextConfig.ChannelDataNum = new int[96];
            SaveTextConfig.ChannelSamplingFreq = new double[96];
            SaveTextConfig.ChannelOn = new bool[96];
            for (int ch = 0; ch < 96; ch++)
            {
                SaveTextConfig.ChannelName[ch] = "";
                SaveTextConfig.ChannelUnit[ch] = "";
                SaveTextConfig.ChannelDataNum[ch] = 0;
                SaveTextConfig.ChannelSamplingFreq[ch] = 0d;
                SaveTextConfig.ChannelOn[ch] = false;
            }
            SaveTextConfig.srcDsHandle = 0;
            SaveTextConfig.srcCgHandle = 0;
            SaveTextConfig.srcDataType = 0;
            SaveTextConfig.srcDataHandle = 0;
            SaveTextConfig.srcTitle = "";
            SaveTextConfig.destTitle = "";
            SaveTextConfig.ChannelNum = 0;
            SaveTextConfig.DataNum = 0;
            SaveTextConfig.SamplingFreq = 0d;
            // Text output defaults to Csv with a header and no X column; attribute defaults to
            // ReadWrite.
            SaveTextConfig.FileAttribute = enumFileAttribute.ReadWrite;
            SaveTextConfig.TextFileHeaderOn = true;
            SaveTextConfig.XDataSaveOn = false;
            SaveTextConfig.TextFileType = enumTextFileType.Csv;
            SaveTextConfig.TextFileExt = enumTextFileExt.Csv;
        }

        //'テキストファイルハンドルの取得
        public static int AddTextHandle(string textfname)
        {
            // Fails fast once the open counter reaches 64, then takes the lowest free slot. The
            // handle returned is that slot's index, or -1 when no slot is free.
            if (TextFilesOpenedNum >= 64)
            {
                return -1;
            }
            for (int i = 0; i < 64; i++)
            {
                if (LoadTextConfig[i].handle == -1)
                {
                    LoadTextConfig[i].handle = i;
                    LoadTextConfig[i].fname = textfname;
                    return i;
                }
            }
            return -1;
        }

        //'テキストファイルハンドルの解放
        public static void RemoveTextHandle(int textHandle)
        {
            // Frees the slot so AddTextHandle can reuse it; the counter is decremented but never
            // taken below 0.
            LoadTextConfig[textHandle].handle = -1;
            LoadTextConfig[textHandle].fname = "";
            if (TextFilesOpenedNum > 0)
            {
                TextFilesOpenedNum--;
            }
        }

        //'テキスト形式でデータ保存
        public static bool SaveDataTextFile(string FileName, bool append, int changrp)
        {
            int row, ch, ev;
            string dateLine, freqLine, nameLine, unitLine, unitName, xText, xPad, delimiter;
            string dataLine, eventText;
            // The delimiter chosen here is used for every header and data line, so Csv output uses
            // commas and Tab output uses tab characters throughout.
            if (SaveTextConfig.TextFileType == enumTextFileType.Csv)
            {
                delimiter = ",";
            }
            else
            {
                delimiter = "\t";
            }
            // The date line's second field is the group's start time with millisecond precision,
            // preceded by one space after the delimiter.
            dateLine = "Measurement date time" + delimiter + " " + MsrChannel.GDataChannel[changrp].StartTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            // The rate is written with three decimals and an "Hz" suffix, e.g. "1000.000Hz"; the
            // standard header reader strips the last two characters to parse it back.
            freqLine = "Sampling rate" + delimiter + SaveTextConfig.SamplingFreq.ToString("#####0.000") + "Hz";
            // With the X column on, the unit line gains a leading "Duration(unit)" field and the
            // name line a leading empty field, keeping both aligned with the time values that
            // start each data row.
            if (SaveTextConfig.XDataSaveOn)
            {
                xText = "Duration(" + MsrUnit.GetDefaultSymbolName(changrp, 4) + ")";
                xText += delimiter;
                xPad = delimiter;
            }
            else
            {
                xText = "";
                xPad = "";
            }
            // Names of the selected channels are joined in channel order with no leading
            // delimiter; an extra "Event marker" column is then appended.
            nameLine = "";
            for (ch = 0; ch < 96; ch++)
            {
                if (SaveTextConfig.ChannelOn[ch])
                {
                    if (string.IsNullOrEmpty(nameLine))
                    {
                        nameLine = MsrChannel.DataChannel[changrp, ch].Name;
                    }
                    else
                    {
                        nameLine = nameLine + delimiter + MsrChannel.DataChannel[changrp, ch].Name;
                    }
                }
            }
            nameLine = nameLine + delimiter + "Event marker";
            unitLine = "";
            for (ch = 0; ch < 96; ch++)
            {
                if (SaveTextConfig.ChannelOn[ch])
                {
                    unitName = MsrChannel.DataChannel[changrp, ch].UnitName;
                    if (string.IsNullOrEmpty(unitLine))
                    {
                        unitLine = unitName;
                    }
                    else
                    {
                        unitLine = unitLine + delimiter + unitName;
                    }
                }
            }
            // The trailing delimiter gives the unit line an empty last field under the
            // event-marker column, so it has as many fields as the name line.
            unitLine += delimiter;
            nameLine = xPad + nameLine;
            unitLine = xText + unitLine;
            try
            {
                // The file is written as Shift_JIS. When append is true, a second header block is
                // written into the middle of the file if TextFileHeaderOn is set.
                using (StreamWriter sw = new StreamWriter(FileName, append, Encoding.GetEncoding("Shift_JIS")))
                {
                    if (SaveTextConfig.TextFileHeaderOn)
                    {
                        sw.WriteLine(dateLine);
                        sw.WriteLine(freqLine);
                        sw.WriteLine(nameLine);
                        sw.WriteLine(unitLine);
                    }
                    // One line per row up to SaveTextConfig.DataNum. Each selected channel's value
                    // comes from MsrChannel.GetChannelYDataText, so rows past a channel's stored
                    // data depend on that method.
                    for (row = 0; row < SaveTextConfig.DataNum; row++)
                    {
                        if (SaveTextConfig.XDataSaveOn)
                        {
                            // Time of the row in seconds; at 1000 Hz row 250 gives 250 × 0.001 =
                            // 0.25, formatted by MyCsBase.FloatToStrByDigits with 6 as its digits
                            // argument.
                            xText = MyCsBase.FloatToStrByDigits(row * (1d / SaveTextConfig.SamplingFreq), 6);
                            xText += delimiter;
                        }
                        else
                        {
                            xText = "";
                        }
                        dataLine = "";
                        for (ch = 0; ch < 96; ch++)
                        {
                            if (SaveTextConfig.ChannelOn[ch])
                            {
                                if (string.IsNullOrEmpty(dataLine))
                                {
                                    dataLine = MsrChannel.GetChannelYDataText(changrp, ch, row, true);
                                }
                                else
                                {
                                    dataLine = dataLine + delimiter + MsrChannel.GetChannelYDataText(changrp, ch, row, true);
                                }
                            }
                        }
                        // Events are matched by exact row position. Only the first event found for
                        // a row is written; rows without one get an empty last field.
                        eventText = "";
                        for (ev = 0; ev < MsrChannel.EventDataCount[changrp]; ev++)
                        {
                            if (row == MsrChannel.EventData[changrp, ev].Position)
                            {
                                eventText = MsrChannel.EventData[changrp, ev].Text;
                                break;
                            }
                        }
                        dataLine = dataLine + delimiter + eventText;
                        dataLine = xText + dataLine;
                        sw.WriteLine(dataLine);
                    }
                }
                // A failure to set the read-only attribute is ignored here, so the method can
                // return true even when SetDataFileAttribute fails. Any exception while writing
                // returns false instead.
                SetDataFileAttribute(FileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        //'テキスト形式で自動保存
        public static bool AutoSaveDataTextFile(string FileName, bool append, int changrp)
        {
            int row, ch, ev;
            string dateLine, freqLine, nameLine, unitLine, unitName, xText, xPad, delimiter;
            string dataLine, eventText;
            // Same layout as SaveDataTextFile except for three points: the rate line is labelled
            // "Sampling frequency", the X header is labelled "Time(...)", and values come from the
            // auto-save formatter with the configured precision.
            if (SaveTextConfig.TextFileType == enumTextFileType.Csv)
            {
                delimiter = ",";
            }
            else
            {
                delimiter = "\t";
            }
            dateLine = "Measurement date time" + delimiter + " " + MsrChannel.GDataChannel[changrp].StartTime.ToString("yyyy/MM/dd HH:mm:ss.fff");
            freqLine = "Sampling frequency" + delimiter + SaveTextConfig.SamplingFreq.ToString("#####0.000") + "Hz";
            if (SaveTextConfig.XDataSaveOn)
            {
                // The standard header reader only checks that this line and the rate line each
                // have two fields, so the different labels do not affect reading these files back.
                xText = "Time(" + MsrUnit.GetDefaultSymbolName(changrp, 4) + ")";
                xText += delimiter;
                xPad = delimiter;
            }
            else
            {
                xText = "";
                xPad = "";
            }
            nameLine = "";
            for (ch = 0; ch < 96; ch++)
            {
                if (SaveTextConfig.ChannelOn[ch])
                {
                    if (string.IsNullOrEmpty(nameLine))
                    {
                        nameLine = MsrChannel.DataChannel[changrp, ch].Name;
                    }
                    else
                    {
                        nameLine = nameLine + delimiter + MsrChannel.DataChannel[changrp, ch].Name;
                    }
                }
            }
            nameLine = nameLine + delimiter + "Event marker";
            unitLine = "";
            for (ch = 0; ch < 96; ch++)
            {
                if (SaveTextConfig.ChannelOn[ch])
                {
                    unitName = MsrChannel.DataChannel[changrp, ch].UnitName;
                    if (string.IsNullOrEmpty(unitLine))
                    {
                        unitLine = unitName;
                    }
                    else
                    {
                        unitLine = unitLine + delimiter + unitName;
                    }
                }
            }
            unitLine += delimiter;
            nameLine = xPad + nameLine;
            unitLine = xText + unitLine;
            try
            {
                using (StreamWriter sw = new StreamWriter(FileName, append, Encoding.GetEncoding("Shift_JIS")))
                {
                    if (SaveTextConfig.TextFileHeaderOn)
                    {
                        sw.WriteLine(dateLine);
                        sw.WriteLine(freqLine);
                        sw.WriteLine(nameLine);
                        sw.WriteLine(unitLine);
                    }
                    for (row = 0; row < SaveTextConfig.DataNum; row++)
                    {
                        if (SaveTextConfig.XDataSaveOn)
                        {
                            xText = MyCsBase.FloatToStrByDigits(row * (1d / SaveTextConfig.SamplingFreq), 6);
                            xText += delimiter;
                        }
                        else
                        {
                            xText = "";
                        }
                        dataLine = "";
                        for (ch = 0; ch < 96; ch++)
                        {
                            if (SaveTextConfig.ChannelOn[ch])
                            {
                                if (string.IsNullOrEmpty(dataLine))
                                {
                                    // Precision comes from
                                    // clsSaveDataFile.AutoSaveConfig.SaveTextPrecision instead of
                                    // the fixed formatting used by manual saves.
                                    dataLine = MsrChannel.GetChannelYDataTextAtAutoSave(changrp, ch, row, true, clsSaveDataFile.AutoSaveConfig.SaveTextPrecision);
                                }
                                else
                                {
                                    dataLine = dataLine + delimiter + MsrChannel.GetChannelYDataTextAtAutoSave(changrp, ch, row, true, clsSaveDataFile.AutoSaveConfig.SaveTextPrecision);
                                }
                            }
                        }
                        eventText = "";
                        for (ev = 0; ev < MsrChannel.EventDataCount[changrp]; ev++)
                        {
                            if (row == MsrChannel.EventData[changrp, ev].Position)
                            {
                                eventText = MsrChannel.EventData[changrp, ev].Text;
                                break;
                            }
                        }
                        dataLine = dataLine + delimiter + eventText;
                        dataLine = xText + dataLine;
                        sw.WriteLine(dataLine);
                    }
                }
                SetDataFileAttribute(FileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        //'テキスト形式データの読込（機種別）
        public static bool LoadDataTextFile(int textHandle, int cgHandle, out int datanum)
        {
            bool result;
            // Model number 7 selects the Env column layout; every other value uses the standard
            // layout. LoadHeaderLabdaqTextFile dispatches the same way, so the header and data
            // passes agree on the layout.
            switch (clsComBase.ModelNumber)
            {
                case 7:
                    result = LoadDataTextFileEnv(textHandle, cgHandle, out datanum);
                    break;
                default:
                    result = LoadDataTextFileStandard(textHandle, cgHandle, out datanum);
                    break;
            }
            return result;
        }

        //'テキスト形式データの読込（標準）
        public static bool LoadDataTextFileStandard(int textHandle, int cgHandle, out int datanum)
        {
            datanum = 0;
            try
            {
                int i, colNum;
                string line;
                double value;
                // Reads the file named in the slot, so AddTextHandle (and normally the header
                // pass) must have run for this handle first.
                using (StreamReader sr = new StreamReader(LoadTextConfig[textHandle].fname, Encoding.GetEncoding("Shift_JIS")))
                {
                    // Skips the header lines counted in TopSkipNum. A file that ends inside them
                    // returns false with datanum still 0.
                    for (i = 0; i < LoadTextConfig[textHandle].TopSkipNum; i++)
                    {
                        line = sr.ReadLine();
                        if (line == null)
                        {
                            return false;
                        }
                    }
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Splits the line into MyCsBase.StringField with the slot's separator;
                        // StringField is shared state and is read immediately below.
                        MyCsBase.GetFieldFromStringLine(line, (int)LoadTextConfig[textHandle].FileType);
                        // Every field after the LeftSkipNum leading fields becomes a channel
                        // value. Channel i is the i-th remaining field, so rows with fewer fields
                        // feed fewer channels.
                        colNum = MyCsBase.StringField.Length - LoadTextConfig[textHandle].LeftSkipNum;
                        for (i = 0; i < colNum; i++)
                        {
                            // Unparsable fields, including empty ones, are stored as 0 rather than
                            // rejected, so every row adds exactly one value to each channel it
                            // reaches.
                            if (!double.TryParse(MyCsBase.StringField[LoadTextConfig[textHandle].LeftSkipNum + i], out value))
                            {
                                value = 0d;
                            }
                            MsrChannel.AppendChannelData(cgHandle, i, value, 0, 0);
                            // datanum ends as the largest DataNum reported by any channel written
                            // to, which covers files whose rows have uneven field counts.
                            if (MsrChannel.DataChannel[cgHandle, i].DataNum > datanum)
                            {
                                datanum = MsrChannel.DataChannel[cgHandle, i].DataNum;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions such as a missing file are shown to the user in a message box and
                // reported as false.
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        //'テキスト形式データの読込（環境計測）
        public static bool LoadDataTextFileEnv(int textHandle, int cgHandle, out int datanum)
        {
            datanum = 0;
            try
            {
                int i, colNum;
                string line;
                double value;
                using (StreamReader sr = new StreamReader(LoadTextConfig[textHandle].fname, Encoding.GetEncoding("Shift_JIS")))
                {
                    for (i = 0; i < LoadTextConfig[textHandle].TopSkipNum; i++)
                    {
                        line = sr.ReadLine();
                        if (line == null)
                        {
                            return false;
                        }
                    }
                    while ((line = sr.ReadLine()) != null)
                    {
                        // In this layout the last field of each row is the event marker and is
                        // left out, so colNum is the field count minus LeftSkipNum (2, for date
                        // and elapsed time) minus 1.
                        MyCsBase.GetFieldFromStringLine(line, (int)LoadTextConfig[textHandle].FileType);
                        // 最後の列はイベントマーカ
                        colNum = MyCsBase.StringField.Length - LoadTextConfig[textHandle].LeftSkipNum - 1;
                        // Values are parsed with double.TryParse and fall back to 0 the same way
                        // as the standard reader.
                        for (i = 0; i < colNum; i++)
                        {
                            if (!double.TryParse(MyCsBase.StringField[LoadTextConfig[textHandle].LeftSkipNum + i], out value))
                            {
                                value = 0d;
                            }
                            MsrChannel.AppendChannelData(cgHandle, i, value, 0, 0);
                            if (MsrChannel.DataChannel[cgHandle, i].DataNum > datanum)
                            {
                                datanum = MsrChannel.DataChannel[cgHandle, i].DataNum;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        //'テキスト形式ヘッダの読込（機種別）
        public static bool LoadHeaderLabdaqTextFile(string fname, int textHandle)
        {
            bool result;
            switch (clsComBase.ModelNumber)
            {
                case 7:
                    result = LoadHeaderLabdaqTextFileEnv(fname, textHandle);
                    break;
                default:
                    result = LoadHeaderLabdaqTextFileStandard(fname, textHandle);
                    break;
            }
            return result;
        }

        //'テキスト形式ヘッダの読込（標準）
        public static bool LoadHeaderLabdaqTextFileStandard(string fname, int textHandle)
        {
            fmShowWait waitForm = null;
            try
            {
                int i, fieldNum, rowNum, xcol;
                string text;
                DateTime startTime;
                // The wait form is shown and DoEvents run so the form can paint before the row
                // count blocks the UI thread. The finally block closes it on every exit path,
                // early false returns included.
                waitForm = new fmShowWait();
                waitForm.Show();
                Application.DoEvents();
                // Reads the header written by the text savers: date line, rate line, name line,
                // unit line, then data rows. Each header line must match the expected field count
                // or the method returns false.
                using (StreamReader sr = new StreamReader(fname, Encoding.GetEncoding("Shift_JIS")))
                {
                    //'計測日時
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    // The date line must split into exactly two fields; the second is parsed by
                    // MyCsBase.GetDateTimeFromString and its parts are copied into the slot.
                    if (fieldNum != 2)
                    {
                        return false;
                    }
                    text = MyCsBase.StringField[1];
                    startTime = MyCsBase.GetDateTimeFromString(text);
                    LoadTextConfig[textHandle].StartdateYear = startTime.Year;
                    LoadTextConfig[textHandle].StartdateMonth = startTime.Month;
                    LoadTextConfig[textHandle].StartdateDay = startTime.Day;
                    LoadTextConfig[textHandle].StarttimeHour = startTime.Hour;
                    LoadTextConfig[textHandle].StarttimeMinute = startTime.Minute;
                    LoadTextConfig[textHandle].StarttimeSec = startTime.Second;
                    LoadTextConfig[textHandle].StarttimeMsec = startTime.Millisecond;
                    //'サンプリング周波数
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    if (fieldNum != 2)
                    {
                        return false;
                    }
                    text = MyCsBase.StringField[1];
                    // Drops the two-character "Hz" suffix before parsing, so "1000.000Hz" yields
                    // 1000.
                    text = text.Substring(0, text.Length - 2);
                    LoadTextConfig[textHandle].SamplingFreq = MyCsBase.StrToDouble(text);
                    //'チャンネル名 (X軸データ列があれば先頭は空欄、最後の列はイベントマーカ)
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    // An empty first field means the file carries an X column, so names start one
                    // field later and each data row has one more leading field to skip.
                    xcol = MyCsBase.StringField[0] == "" ? 1 : 0;
                    if (fieldNum < 2 + xcol)
                    {
                        return false;
                    }
                    // The last field is the event marker. A name line ",Ch1,Ch2,Event marker" has
                    // fieldNum 4 and xcol 1, giving 2 channels named Ch1 and Ch2.
                    LoadTextConfig[textHandle].ColumnNum = fieldNum - 1 - xcol;
                    for (i = 0; i < fieldNum - 1 - xcol; i++)
                    {
                        LoadTextConfig[textHandle].ChannelName[i] = MyCsBase.StringField[xcol + i];
                    }
                    //'単位名
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    if (fieldNum < 2 + xcol)
                    {
                        return false;
                    }
                    // Units are taken from the same columns as the names. The unit line carries
                    // the X header in its first field and an empty event field last, so it lines
                    // up with the name line.
                    for (i = 0; i < fieldNum - 1 - xcol; i++)
                    {
                        LoadTextConfig[textHandle].ChannelUnit[i] = MyCsBase.StringField[xcol + i];
                    }
                    // Records the four header lines and the X column so LoadDataTextFileStandard
                    // can skip straight to the values.
                    LoadTextConfig[textHandle].TopSkipNum = 4;
                    LoadTextConfig[textHandle].LeftSkipNum = xcol;
                    //'データ行数
                    rowNum = 0;
                    // Counts the remaining lines to the end of the file; the count is stored as
                    // RowNum without parsing any of them.
                    while (sr.ReadLine() != null)
                    {
                        rowNum++;
                    }
                    LoadTextConfig[textHandle].RowNum = rowNum;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (waitForm != null)
                {
                    waitForm.Close();
                }
            }
        }

        //'テキスト形式ヘッダの読込（環境計測）
        public static bool LoadHeaderLabdaqTextFileEnv(string fname, int textHandle)
        {
            fmShowWait waitForm = null;
            try
            {
                int i, fieldNum, rowNum;
                string text;
                DateTime startTime;
                waitForm = new fmShowWait();
                waitForm.Show();
                Application.DoEvents();
                using (StreamReader sr = new StreamReader(fname, Encoding.GetEncoding("Shift_JIS")))
                {
                    //'計測日時
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    if (fieldNum != 2)
                    {
                        return false;
                    }
                    text = MyCsBase.StringField[1];
                    startTime = MyCsBase.GetDateTimeFromString(text);
                    LoadTextConfig[textHandle].StartdateYear = startTime.Year;
                    LoadTextConfig[textHandle].StartdateMonth = startTime.Month;
                    LoadTextConfig[textHandle].StartdateDay = startTime.Day;
                    LoadTextConfig[textHandle].StarttimeHour = startTime.Hour;
                    LoadTextConfig[textHandle].StarttimeMinute = startTime.Minute;
                    LoadTextConfig[textHandle].StarttimeSec = startTime.Second;
                    LoadTextConfig[textHandle].StarttimeMsec = startTime.Millisecond;
                    //'サンプリング周期
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    if (fieldNum != 2)
                    {
                        return false;
                    }
                    text = MyCsBase.StringField[1];
                    // The second field holds the sampling period. Its last three characters are
                    // dropped before parsing, and the rest is inverted into a rate, so a period of
                    // 0.5 gives 2 Hz.
                    text = text.Substring(0, text.Length - 3);
                    LoadTextConfig[textHandle].SamplingFreq = 1d / MyCsBase.StrToDouble(text);
                    //'チャンネル名
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    // 日時、経過時間の後がデータ列、最後の列はイベントマーカ
                    if (fieldNum < 4)
                    {
                        // At least four fields are needed: date, elapsed time, one channel and the
                        // event marker. Channel names then occupy fields 2 to fieldNum - 2, so six
                        // fields give three channels.
                        return false;
                    }
                    LoadTextConfig[textHandle].ColumnNum = fieldNum - 3;
                    for (i = 0; i < fieldNum - 3; i++)
                    {
                        LoadTextConfig[textHandle].ChannelName[i] = MyCsBase.StringField[2 + i];
                    }
                    //'単位名
                    MyCsBase.GetFieldFromStringLine(sr.ReadLine(), (int)LoadTextConfig[textHandle].FileType);
                    fieldNum = MyCsBase.StringField.Length;
                    if (fieldNum < 4)
                    {
                        return false;
                    }
                    for (i = 0; i < fieldNum - 3; i++)
                    {
                        LoadTextConfig[textHandle].ChannelUnit[i] = MyCsBase.StringField[2 + i];
                    }
                    LoadTextConfig[textHandle].TopSkipNum = 4;
                    // The date and elapsed-time columns are skipped on every data row.
                    LoadTextConfig[textHandle].LeftSkipNum = 2;
                    //'データ行数
                    rowNum = 0;
                    while (sr.ReadLine() != null)
                    {
                        rowNum++;
                    }
                    LoadTextConfig[textHandle].RowNum = rowNum;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (waitForm != null)
                {
                    waitForm.Close();
                }
            }
        }

        //'LABdaqデータファイル設定の初期化
        public static void InitialLabdaqConfig()
        {
            int i, ch;
            DateTime now = DateTime.Now;
            // Allocates the four 96-entry arrays for all 64 slots first, then fills defaults and
            // marks each slot free with handle -1.
            for (i = 0; i < 64; i++)
            {
                LabdaqConfig[i].ChannelName = new string[96];
                LabdaqConfig[i].ChannelUnit = new string[96];
                LabdaqConfig[i].ChannelDataNum = new int[96];
                LabdaqConfig[i].ChannelFreq = new double[96];
            }
            for (i = 0; i < 64; i++)
            {
                LabdaqConfig[i].fname = "";
                LabdaqConfig[i].handle = -1;
                LabdaqConfig[i].Title = "";
                LabdaqConfig[i].StartdateYear = now.Year;
                LabdaqConfig[i].StartdateMonth = now.Month;
                LabdaqConfig[i].StartdateDay = now.Day;
                LabdaqConfig[i].StarttimeHour = now.Hour;
                LabdaqConfig[i].StarttimeMinute = now.Minute;
                LabdaqConfig[i].StarttimeSec = now.Second;
                LabdaqConfig[i].ChannelNum = 0;
                LabdaqConfig[i].DataNum = 0;
                LabdaqConfig[i].SamplingFreq = 1000d;
                for (ch = 0; ch < 96; ch++)
                {
                    LabdaqConfig[i].ChannelName[ch] = "Channel" + (ch + 1).ToString();
                    LabdaqConfig[i].ChannelUnit[ch] = "V";
                    LabdaqConfig[i].ChannelDataNum[ch] = 0;
                    LabdaqConfig[i].ChannelFreq[ch] = 0d;
                }
            }
        }

        //'LABdaqデータファイル設定のクリア
        public static void ClearLabdaqConfig(int labHandle, int channelNum, int datanum)
        {
            int ch;
            DateTime now = DateTime.Now;
            // Resets metadata to defaults but keeps fname and handle. ChannelDataNum and
            // ChannelFreq are left as they were.
            LabdaqConfig[labHandle].Title = "";
            LabdaqConfig[labHandle].StartdateYear = now.Year;
            LabdaqConfig[labHandle].StartdateMonth = now.Month;
            LabdaqConfig[labHandle].StartdateDay = now.Day;
            LabdaqConfig[labHandle].StarttimeHour = now.Hour;
            LabdaqConfig[labHandle].StarttimeMinute = now.Minute;
            LabdaqConfig[labHandle].StarttimeSec = now.Second;
            LabdaqConfig[labHandle].ChannelNum = channelNum;
            LabdaqConfig[labHandle].DataNum = datanum;
            LabdaqConfig[labHandle].SamplingFreq = 1000d;
            for (ch = 0; ch < 96; ch++)
            {
                LabdaqConfig[labHandle].ChannelName[ch] = "Channel" + (ch + 1).ToString();
                LabdaqConfig[labHandle].ChannelUnit[ch] = "V";
            }
        }

        //'LABdaqデータファイルハンドルの取得
        public static int AddLabHandle(string labfname)
        {
            // Returns the lowest free slot index as the handle, or -1 once the counter reaches 64
            // or no slot is free.
            if (LabFilesOpenedNum >= 64)
            {
                return -1;
            }
            for (int i = 0; i < 64; i++)
            {
                if (LabdaqConfig[i].handle == -1)
                {
                    LabdaqConfig[i].handle = i;
                    LabdaqConfig[i].fname = labfname;
                    return i;
                }
            }
            return -1;
        }

        //'LABdaqデータファイルハンドルの解放
        public static void RemoveLabHandle(int labHandle)
        {
            // Frees the slot for reuse; the counter never drops below 0.
            LabdaqConfig[labHandle].handle = -1;
            LabdaqConfig[labHandle].fname = "";
            if (LabFilesOpenedNum > 0)
            {
                LabFilesOpenedNum--;
            }
        }

        //'LABdaqデータファイルの保存
        public static bool SaveLaBDAQDataFile(string fname, int changrp)
        {
            string text;
            int i, k, textLen, padLen;
            DateTime now;
            // One 8192-byte buffer serves every block: the 128-byte text blocks, the 256-byte page
            // table, and batches of 1024 doubles in the data section.
            byte[] buff = new byte[8192];
            char[] chars = new char[128];
            byte[] intBytes;
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            int pageNum;
            // Parallel arrays for the page table: byte length and 128-byte segment count of each
            // settings page.
            int[] pageBytes = new int[FILE_CONFIG_MAX];
            int[] pageSegs = new int[FILE_CONFIG_MAX];
            int ch, row, dblCount;
            byte[] dblBytes;
            using (FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write))
            {
                //'先頭128バイト　ファイルID
                text = FILE_ID + " " + clsComBase.APP_NAME;
                // The ID text is copied one byte per char and space-padded to 128 bytes; the
                // loader checks only the FILE_ID prefix.
                text.CopyTo(0, chars, 0, text.Length);
                textLen = text.Length;
                for (i = 0; i < textLen; i++)
                {
                    buff[i] = (byte)chars[i];
                }
                // The padding count is 128 minus the text length, so text up to 128 characters
                // fills the block exactly.
                padLen = 128 - textLen;
                for (i = 0; i < padLen; i++)
                {
                    buff[textLen + i] = 32;
                }
                fs.Write(buff, 0, 128);

                //'次の128バイト　作成日時、バージョン
                now = DateTime.Now;
                // The en-US culture gives English day and month abbreviations whatever the system
                // culture; the loader reads this block but does not parse it.
                text = now.ToString("ddd MMM dd HH:mm:ss yyyy", culture);
                text = text + "(" + clsComBase.APP_VER + ")";
                text.CopyTo(0, chars, 0, text.Length);
                textLen = text.Length;
                for (i = 0; i < textLen; i++)
                {
                    buff[i] = (byte)chars[i];
                }
                padLen = 128 - textLen;
                for (i = 0; i < padLen; i++)
                {
                    buff[textLen + i] = 32;
                }
                fs.Write(buff, 0, 128);

                //'設定ページのサイズ
                pageNum = 0;
                // Each page is serialized once here only to learn its size and segment count. Both
                // pages build in the shared MyCsBase.Binarybuff, so each one is serialized again
                // just before it is written.
                MyCsBase.StartSaveByte();
                pageBytes[pageNum] = MsrChannel.ConfigToByteBuff(changrp);
                pageSegs[pageNum] = MyCsBase.GetSegnumFromBytenum(pageBytes[pageNum]);
                pageNum++;
                MyCsBase.StartSaveByte();
                pageBytes[pageNum] = MsrChannel.ConfigToByteBuff2(changrp);
                pageSegs[pageNum] = MyCsBase.GetSegnumFromBytenum(pageBytes[pageNum]);
                pageNum++;

                //'次の256バイト　設定ページ数と各ページのサイズ
                for (i = 0; i < FILE_CONFIG_MAX; i++)
                {
                    // Slot 0 of the table holds the page count followed by four zero bytes. Slot i
                    // holds the byte size and segment count of page i - 1, so with two pages,
                    // slots 1 and 2 are filled and slots 3 to 31 repeat whatever the arrays hold,
                    // which is zero.
                    if (i == 0)
                    {
                        intBytes = BitConverter.GetBytes(pageNum);
                        for (k = 0; k < 4; k++)
                        {
                            buff[k] = intBytes[k];
                        }
                        for (k = 0; k < 4; k++)
                        {
                            buff[4 + k] = 0;
                        }
                    }
                    else
                    {
                        intBytes = BitConverter.GetBytes(pageBytes[i - 1]);
                        for (k = 0; k < 4; k++)
                        {
                            buff[i * 8 + k] = intBytes[k];
                        }
                        intBytes = BitConverter.GetBytes(pageSegs[i - 1]);
                        for (k = 0; k < 4; k++)
                        {
                            buff[i * 8 + 4 + k] = intBytes[k];
                        }
                    }
                }
                // The table is always a full 256 bytes (32 × 8) whatever the page count, which is
                // the fixed read size in LoadLaBDAQDataFile.
                fs.Write(buff, 0, 256);

                //'設定ページ
                for (i = 0; i < pageNum; i++)
                {
                    // Rebuilds the page in Binarybuff and writes whole segments. The loader reads
                    // 128 × pageSegs[i] bytes back, so the two counts stay in step.
                    MyCsBase.StartSaveByte();
                    switch (i)
                    {
                        case 0:
                            MsrChannel.ConfigToByteBuff(changrp);
                            break;
                        case 1:
                            MsrChannel.ConfigToByteBuff2(changrp);
                            break;
                    }
                    fs.Write(MyCsBase.Binarybuff, 0, pageSegs[i] * 128);
                }

                //'計測データ
                dblCount = 0;
                // Only channels whose DataType is Double contribute. Each writes DataNumMax
                // little-endian doubles, channel after channel, which is the order the loader
                // reads them.
                for (ch = 0; ch < 96; ch++)
                {
                    if (MsrChannel.DataChannel[changrp, ch].DataType == MsrChannel.enumDataType.Double)
                    {
                        for (row = 0; row < MsrChannel.DataChannel[changrp, ch].DataNumMax; row++)
                        {
                            dblBytes = BitConverter.GetBytes(MsrChannel.DataChannel[changrp, ch].DataDbl[row]);
                            for (i = 0; i < 8; i++)
                            {
                                buff[dblCount * 8 + i] = dblBytes[i];
                            }
                            dblCount++;
                            // Flushes once 1024 values (8192 bytes) have filled the buffer; the
                            // check after the loop writes any partial batch.
                            if (dblCount >= 1024)
                            {
                                fs.Write(buff, 0, dblCount * 8);
                                dblCount = 0;
                            }
                        }
                    }
                }
                if (dblCount > 0)
                {
                    fs.Write(buff, 0, dblCount * 8);
                }
            }
            return true;
        }

        //'LABdaqデータファイルヘッダの読込
        public static bool LoadHeaderLabdaqFile(int labHandle)
        {
            string mess = "";
            string warning = "";
            // Runs the shared loader in header-only mode, which decodes page 0 into MsrChannel's
            // buffer structures (GDataChannelBuff and DataChannelBuff) instead of a live group. It
            // then copies those values into the slot.
            bool result = LoadLaBDAQDataFile(labHandle, 0, ref mess, ref warning, true);
            if (result)
            {
                int ch;
                int channelNum = MsrChannel.GDataChannelBuff.ChannelNum;
                LabdaqConfig[labHandle].Title = "LaBDAQデータ";
                LabdaqConfig[labHandle].StartdateYear = MsrChannel.GDataChannelBuff.StartTime.Year;
                LabdaqConfig[labHandle].StartdateMonth = MsrChannel.GDataChannelBuff.StartTime.Month;
                LabdaqConfig[labHandle].StartdateDay = MsrChannel.GDataChannelBuff.StartTime.Day;
                LabdaqConfig[labHandle].StarttimeHour = MsrChannel.GDataChannelBuff.StartTime.Hour;
                LabdaqConfig[labHandle].StarttimeMinute = MsrChannel.GDataChannelBuff.StartTime.Minute;
                LabdaqConfig[labHandle].StarttimeSec = MsrChannel.GDataChannelBuff.StartTime.Second;
                LabdaqConfig[labHandle].ChannelNum = channelNum;
                LabdaqConfig[labHandle].DataNum = MsrChannel.GDataChannelBuff.DataNum;
                // The group's sampling interval is converted to its default unit by
                // MsrUnit.GetDefValueFromSymbol before inversion, so an interval of 0.001 in that
                // unit gives a rate of 1000.
                double interval = MsrUnit.GetDefValueFromSymbol(0, MsrChannel.GDataChannelBuff.IntervalUnit, MsrChannel.GDataChannelBuff.IntervalSymbol, MsrChannel.GDataChannelBuff.Interval);
                LabdaqConfig[labHandle].SamplingFreq = 1d / interval;
                for (ch = 0; ch < 96; ch++)
                {
                    LabdaqConfig[labHandle].ChannelName[ch] = MsrChannel.DataChannelBuff[ch].Name;
                    LabdaqConfig[labHandle].ChannelUnit[ch] = MsrUnit.GetSymbolName(0, MsrChannel.DataChannelBuff[ch].Unit, MsrChannel.DataChannelBuff[ch].UnitSymbol);
                    LabdaqConfig[labHandle].ChannelDataNum[ch] = MsrChannel.DataChannelBuff[ch].DataNum;
                    // All channels get the group rate, since the interval is held once per group.
                    LabdaqConfig[labHandle].ChannelFreq[ch] = 1d / interval;
                }
            }
            return result;
        }

        //'LABdaqデータファイルのデータ読込
        public static bool LoadDataLabdaqFile(int labHandle, int changrp)
        {
            string mess = "";
            string warning = "";
            // Full load into group changrp; the message and warning texts the shared loader
            // produces are discarded.
            return LoadLaBDAQDataFile(labHandle, changrp, ref mess, ref warning, false);
        }

        //'LABdaqデータファイルの読込
        public static bool LoadLaBDAQDataFile(int labHandle, int changrp, ref string mess, ref string warning, bool headerOnly)
        {
            string fileId, text, fname;
            int i;
            byte[] buff = new byte[128];
            byte[] pageBuff = new byte[256];
            int pageNum;
            int[] pageBytes = new int[FILE_CONFIG_MAX];
            int[] pageSegs = new int[FILE_CONFIG_MAX];
            int ch, row;
            double value;
            // mess starts as a read-error text and is only replaced by the success text at the
            // very end, so every early false return leaves a message naming the file.
            fname = LabdaqConfig[labHandle].fname;
            mess = "読込エラー >" + fname;
            warning = "";
            using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
            {
                //'ファイルID
                if (fs.Read(buff, 0, 128) < 128)
                {
                    // A file shorter than the 128-byte ID block fails at once.
                    return false;
                }
                fileId = FILE_ID;
                text = Encoding.GetEncoding("shift_jis").GetString(buff);
                // Only the first FILE_ID.Length characters are compared, so the application name
                // that follows the ID in the block can vary.
                text = text.Substring(0, fileId.Length);
                if (fileId != text)
                {
                    mess = "対象ファイルは最新のLaBDAQ7ファイルではありません >" + fname;
                    return false;
                }
                //'作成日時
                if (fs.Read(buff, 0, 128) < 128)
                {
                    return false;
                }
                //'設定ページ数とサイズ
                if (fs.Read(pageBuff, 0, 256) != 256)
                {
                    return false;
                }
                // Decodes the 256-byte table in the same slot layout the saver writes: slot 0
                // holds the count, slot i holds the byte size and segment count of page i - 1.
                pageNum = 0;
                for (i = 0; i < FILE_CONFIG_MAX; i++)
                {
                    if (i == 0)
                    {
                        pageNum = BitConverter.ToInt32(pageBuff, i * 8);
                    }
                    else
                    {
                        pageBytes[i - 1] = BitConverter.ToInt32(pageBuff, i * 8);
                        pageSegs[i - 1] = BitConverter.ToInt32(pageBuff, i * 8 + 4);
                    }
                }
                // Rejects counts outside 0 to 31, the number of page slots the table can describe.
                if (pageNum < 0 || pageNum > FILE_CONFIG_MAX - 1)
                {
                    return false;
                }
                //'設定ページ
                for (i = 0; i < pageNum; i++)
                {
                    // Reads each page into the shared Binarybuff in whole 128-byte segments; a
                    // short read fails the load.
                    if (fs.Read(MyCsBase.Binarybuff, 0, 128 * pageSegs[i]) != 128 * pageSegs[i])
                    {
                        return false;
                    }
                    // Pages after the second are still read so the stream stays positioned at the
                    // data section, but nothing decodes them.
                    MyCsBase.StartLoadByte();
                    switch (i)
                    {
                        case 0:
                            // Header-only loads decode page 0 into the buffer structures read by
                            // LoadHeaderLabdaqFile. Full loads decode it into group changrp, which
                            // sets the DataType and DataNumMax values the data section relies on.
                            if (headerOnly)
                            {
                                MsrChannel.ConfigBuffFromByteBuff();
                            }
                            else
                            {
                                MsrChannel.ConfigFromByteBuff(changrp);
                            }
                            break;
                        // Page 1 is decoded into group changrp in both modes.
                        case 1:
                            MsrChannel.ConfigFromByteBuff2(changrp);
                            break;
                    }
                }
                //'計測データ
                if (!headerOnly)
                {
                    // Mirrors the saver: for each Double channel, a fresh array of DataNumMax
                    // values is allocated and filled from consecutive 8-byte reads. The channel
                    // settings decoded from page 0 must therefore match what was saved, or reading
                    // runs off the data.
                    for (ch = 0; ch < 96; ch++)
                    {
                        if (MsrChannel.DataChannel[changrp, ch].DataType == MsrChannel.enumDataType.Double)
                        {
                            MsrChannel.DataChannel[changrp, ch].DataDbl = new double[MsrChannel.DataChannel[changrp, ch].DataNumMax];
                            for (row = 0; row < MsrChannel.DataChannel[changrp, ch].DataNumMax; row++)
                            {
                                if (fs.Read(buff, 0, 8) != 8)
                                {
                                    return false;
                                }
                                value = BitConverter.ToDouble(buff, 0);
                                MsrChannel.DataChannel[changrp, ch].DataDbl[row] = value;
                            }
                        }
                    }
                }
            }
            mess = "読込正常終了 >" + fname;
            return true;
        }

        //'Matlab設定の初期化
        public static void InitialMatlabConfig()
        {
            int i, ch;
            DateTime now = DateTime.Now;
            // Resets the open counter, then allocates and defaults all 64 slots the same way as
            // the other Initial routines, with empty channel names and units.
            MatFilesOpenedNum = 0;
            for (i = 0; i < 64; i++)
            {
                MatlabHeader[i].ChannelName = new string[96];
                MatlabHeader[i].ChannelUnit = new string[96];
            }
            for (i = 0; i < 64; i++)
            {
                MatlabHeader[i].fname = "";
                MatlabHeader[i].handle = -1;
                MatlabHeader[i].Title = "";
                MatlabHeader[i].StartdateYear = now.Year;
                MatlabHeader[i].StartdateMonth = now.Month;
                MatlabHeader[i].StartdateDay = now.Day;
                MatlabHeader[i].StarttimeHour = now.Hour;
                MatlabHeader[i].StarttimeMinute = now.Minute;
                MatlabHeader[i].StarttimeSec = now.Second;
                MatlabHeader[i].SamplingFreq = 1000d;
                for (ch = 0; ch < 96; ch++)
                {
                    MatlabHeader[i].ChannelName[ch] = "";
                    MatlabHeader[i].ChannelUnit[ch] = "";
                }
                MatlabHeader[i].Descriptor = "";
                MatlabHeader[i].SubsysData = "";
                MatlabHeader[i].Version = "";
                MatlabHeader[i].Endian = "";
                MatlabHeader[i].DataType = 0;
                MatlabHeader[i].CMPFlag = false;
                MatlabHeader[i].GBLFlag = false;
                MatlabHeader[i].LOGFlag = false;
                MatlabHeader[i].DataClass = 0;
                MatlabHeader[i].ArrayName = "";
                MatlabHeader[i].DataNum = 0;
                MatlabHeader[i].ChannelNum = 0;
            }
        }

        //'Matlab設定のクリア
        public static void ClearMatlabConfig(int matHandle, int channelNum, int datanum)
        {
            int ch;
            DateTime now = DateTime.Now;
            // Resets metadata for the slot but keeps fname and handle. Channel names become
            // DataCH1..DataCH96 and the counts come from the caller.
            MatlabHeader[matHandle].Title = "Matlabデータ";
            MatlabHeader[matHandle].StartdateYear = now.Year;
            MatlabHeader[matHandle].StartdateMonth = now.Month;
            MatlabHeader[matHandle].StartdateDay = now.Day;
            MatlabHeader[matHandle].StarttimeHour = now.Hour;
            MatlabHeader[matHandle].StarttimeMinute = now.Minute;
            MatlabHeader[matHandle].StarttimeSec = now.Second;
            MatlabHeader[matHandle].SamplingFreq = 1000d;
            for (ch = 0; ch < 96; ch++)
            {
                MatlabHeader[matHandle].ChannelName[ch] = "DataCH" + (ch + 1).ToString();
                MatlabHeader[matHandle].ChannelUnit[ch] = "";
            }
            MatlabHeader[matHandle].Descriptor = "";
            MatlabHeader[matHandle].SubsysData = "";
            MatlabHeader[matHandle].Version = "";
            MatlabHeader[matHandle].Endian = "";
            MatlabHeader[matHandle].DataType = 0;
            MatlabHeader[matHandle].CMPFlag = false;
            MatlabHeader[matHandle].GBLFlag = false;
            MatlabHeader[matHandle].LOGFlag = false;
            MatlabHeader[matHandle].DataClass = 0;
            MatlabHeader[matHandle].ArrayName = "";
            MatlabHeader[matHandle].DataNum = datanum;
            MatlabHeader[matHandle].ChannelNum = channelNum;
        }

        //'Matファイルハンドルの取得
        public static int AddMatHandle(string matfname)
        {
            // Returns the lowest free slot index as the handle, or -1 once the counter reaches 64
            // or no slot is free.
            if (MatFilesOpenedNum >= 64)
            {
                return -1;
            }
            for (int i = 0; i < 64; i++)
            {
                if (MatlabHeader[i].handle == -1)
                {
                    MatlabHeader[i].handle = i;
                    MatlabHeader[i].fname = matfname;
                    return i;
                }
            }
            return -1;
        }

        //'Matファイルハンドルの解放
        public static void RemoveMatHandle(int matHandle)
        {
            // Frees the slot for reuse; the counter never drops below 0.
            MatlabHeader[matHandle].handle = -1;
            MatlabHeader[matHandle].fname = "";
            if (MatFilesOpenedNum > 0)
            {
                MatFilesOpenedNum--;
            }
        }

        //'Matファイルヘッダの読込
        public static bool LoadHeaderMatlabFile(int matHandle)
        {
            int ch;
            bool result;
            DateTime now = DateTime.Now;
            // The header parse reads no title, start time or rate, so after a successful parse
            // these are filled with a fixed title, the current clock time and 1000 Hz, and
            // channels are named DataCH1 and onward with unit V.
            result = LoadDataMatlabFile(matHandle, true, 0);
            if (result)
            {
                MatlabHeader[matHandle].Title = "Matlabデータ";
                MatlabHeader[matHandle].StartdateYear = now.Year;
                MatlabHeader[matHandle].StartdateMonth = now.Month;
                MatlabHeader[matHandle].StartdateDay = now.Day;
                MatlabHeader[matHandle].StarttimeHour = now.Hour;
                MatlabHeader[matHandle].StarttimeMinute = now.Minute;
                MatlabHeader[matHandle].StarttimeSec = now.Second;
                MatlabHeader[matHandle].SamplingFreq = 1000d;
                for (ch = 0; ch < 96; ch++)
                {
                    MatlabHeader[matHandle].ChannelName[ch] = "DataCH" + (ch + 1).ToString();
                    MatlabHeader[matHandle].ChannelUnit[ch] = "V";
                }
            }
            return result;
        }

        //'Matファイルのデータ読込
        public static bool LoadDataMatlabFile(int matHandle, int changrp)
        {
            // Full data load into group changrp through the shared reader.
            return LoadDataMatlabFile(matHandle, false, changrp);
        }

        //'Matファイルの読込
        public static bool LoadDataMatlabFile(int matHandle, bool HeaderOnly, int changrp)
        {
            int i, row, dataBytes, readBytes, ch;
            uint version, nameLen, nameSegs, dataType;
            double value;
            string text, fname;
            byte[] buff = new byte[128];
            char[] chars = new char[128];
            fname = MatlabHeader[matHandle].fname;
            // A missing file returns false rather than throwing.
            if (!File.Exists(fname))
            {
                return false;
            }
            using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
            {
                //'128バイトヘッダ
                if (fs.Read(buff, 0, 128) != 128)
                {
                    return false;
                }
                // chars is cleared before each use so the string built from it has no leftovers;
                // only the needed prefix is then kept by Substring.
                for (i = 0; i < 128; i++)
                {
                    chars[i] = '\0';
                }
                // The descriptor and subsystem fields are copied one char per byte at offsets 0 to
                // 115 and 116 to 123.
                for (i = 0; i < tHTXTLEN; i++)
                {
                    chars[i] = (char)buff[i];
                }
                text = new string(chars);
                MatlabHeader[matHandle].Descriptor = text.Substring(0, tHTXTLEN);
                for (i = 0; i < 128; i++)
                {
                    chars[i] = '\0';
                }
                for (i = 0; i < HSSOLEN; i++)
                {
                    chars[i] = (char)buff[tHTXTLEN + i];
                }
                text = new string(chars);
                MatlabHeader[matHandle].SubsysData = text.Substring(0, HSSOLEN);
                // Little-endian 16-bit value from bytes 124 and 125, since HMATVER equals 256;
                // bytes 0 and 1 give 256, stored as "0100".
                version = buff[124] + HMATVER * buff[125];
                MatlabHeader[matHandle].Version = version.ToString("x4");
                for (i = 0; i < 128; i++)
                {
                    chars[i] = '\0';
                }
                // The two marker bytes are kept as characters. Everything below reads words
                // little-endian regardless of them.
                chars[0] = (char)buff[126];
                chars[1] = (char)buff[127];
                text = new string(chars);
                MatlabHeader[matHandle].Endian = text.Substring(0, 2);

                //'データ要素タグ
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                // The element tag's first word is the type, assembled little-endian from four
                // bytes.
                MatlabHeader[matHandle].DataType = buff[0] + buff[1] * 256 + buff[2] * 256 * 256 + buff[3] * 256 * 256 * 256;

                //'配列フラグ
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                // The first 8 bytes read were the array-flags tag; this second read is its data:
                // class in the first word, flags in the second.
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                MatlabHeader[matHandle].DataClass = buff[0] + buff[1] * 256 + buff[2] * 256 * 256 + buff[3] * 256 * 256 * 256;
                // Only the low byte of the flags word survives the cast to byte, and the three
                // flags are tested within it.
                byte flags = (byte)(buff[4] + buff[5] * 256 + buff[6] * 256 * 256 + buff[7] * 256 * 256 * 256);
                if ((flags & 2) != 0)
                {
                    MatlabHeader[matHandle].LOGFlag = true;
                }
                else
                {
                    MatlabHeader[matHandle].LOGFlag = false;
                }
                if ((flags & 4) != 0)
                {
                    MatlabHeader[matHandle].GBLFlag = true;
                }
                else
                {
                    MatlabHeader[matHandle].GBLFlag = false;
                }
                if ((flags & 8) != 0)
                {
                    MatlabHeader[matHandle].CMPFlag = true;
                }
                else
                {
                    MatlabHeader[matHandle].CMPFlag = false;
                }

                //'次元
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                // After the dimensions tag comes its data: two 32-bit dimensions, rows first and
                // then columns, taken as samples per channel and channel count.
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                MatlabHeader[matHandle].DataNum = buff[0] + buff[1] * 256 + buff[2] * 256 * 256 + buff[3] * 256 * 256 * 256;
                MatlabHeader[matHandle].ChannelNum = buff[4] + buff[5] * 256 + buff[6] * 256 * 256 + buff[7] * 256 * 256 * 256;

                //'配列名
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                // The name tag's second word is the name length in bytes, assembled little-endian
                // with HMATVER as 256.
                nameLen = buff[4] + buff[5] * HMATVER + buff[6] * HMATVER * HMATVER + buff[7] * HMATVER * HMATVER * HMATVER;
                // Names are padded to a multiple of 8 bytes, so the read length rounds up: a
                // 6-byte name occupies 8 bytes, a 9-byte name 16.
                if (nameLen % 8u != 0u)
                {
                    nameSegs = nameLen / 8u + 1u;
                }
                else
                {
                    nameSegs = nameLen / 8u;
                }
                // Reads the whole padded name into the 128-byte buffer, so nameSegs above 16 would
                // not fit.
                if (fs.Read(buff, 0, (int)nameSegs * 8) != (int)(nameSegs * 8u))
                {
                    return false;
                }
                for (i = 0; i < 128; i++)
                {
                    chars[i] = '\0';
                }
                for (i = 0; i < nameLen; i++)
                {
                    chars[i] = (char)buff[i];
                }
                text = new string(chars);
                // Keeps only the first nameLen characters, dropping the padding.
                MatlabHeader[matHandle].ArrayName = text.Substring(0, (int)nameLen);

                //'データ
                if (!HeaderOnly)
                {
                    // In full mode the next tag gives the numeric type and the byte count of the
                    // data that follows.
                    if (fs.Read(buff, 0, 8) != 8)
                    {
                        return false;
                    }
                    dataType = buff[0] + buff[1] * HMATVER + buff[2] * HMATVER * HMATVER + buff[3] * HMATVER * HMATVER * HMATVER;
                    dataBytes = buff[4] + buff[5] * 256 + buff[6] * 256 * 256 + buff[7] * 256 * 256 * 256;
                    // Only single and double data are read; any other type fails the load.
                    if (dataType != miSINGLE && dataType != miDOUBLE)
                    {
                        return false;
                    }
                    readBytes = 0;
                    // Data is stored column after column, so the outer loop walks channels (capped
                    // at 96) and the inner loop walks that channel's DataNum rows.
                    for (ch = 0; ch < MatlabHeader[matHandle].ChannelNum; ch++)
                    {
                        if (ch >= 96)
                        {
                            break;
                        }
                        // Each value is read at 4 or 8 bytes according to the tag type and widened
                        // to double.
                        for (row = 0; row < MatlabHeader[matHandle].DataNum; row++)
                        {
                            if (dataType == miSINGLE)
                            {
                                if (fs.Read(buff, 0, 4) != 4)
                                {
                                    return false;
                                }
                                value = BitConverter.ToSingle(buff, 0);
                                readBytes += 4;
                            }
                            else
                            {
                                if (fs.Read(buff, 0, 8) != 8)
                                {
                                    return false;
                                }
                                value = BitConverter.ToDouble(buff, 0);
                                readBytes += 8;
                            }
                            MsrChannel.AppendChannelData(changrp, ch, value, 0, 0);
                            // readBytes counts bytes consumed; once it reaches the tag's byte
                            // count, the row loop for the current channel stops.
                            if (readBytes >= dataBytes)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return true;
        }

        //'Matファイルの保存 (fmode 0:Float32 1:Double)
        public static bool SaveDataMatlabFile(string FileName, int fmode, int changrp)
        {
            int i, k, ch, row, channelNum, dataNum, textLen, padLen, dataBytes, matrixBytes, nameLen, nameSegs;
            string dateText, text;
            double xData, yData;
            byte[] buff = new byte[128];
            char[] chars = new char[128];
            uint[] tags = new uint[128];
            byte[] intBytes;
            byte[] floatBytes;
            byte[] dblBytes;
            string arrayName = "labdaq";
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            // Writes one numeric matrix named labdaq holding every selected channel as a column:
            // 128-byte header, a 48-byte run of tags, the padded name, the data tag, then the
            // values.
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                //'128バイトヘッダ
                text = "MATLAB 5.0 MAT-file,Platform:PCWIN,Created on:";
                // The creation timestamp uses en-US formatting so day and month names stay
                // English.
                dateText = DateTime.Now.ToString("ddd MMM dd HH:mm:ss yyyy", culture);
                text = text + dateText + "(LaBDAQ5)";
                text.CopyTo(0, chars, 0, text.Length);
                textLen = text.Length;
                for (i = 0; i < textLen; i++)
                {
                    buff[i] = (byte)chars[i];
                }
                // The descriptor text is space-padded to 116 bytes and the next 8 subsystem bytes
                // are spaces.
                padLen = tHTXTLEN - textLen;
                for (i = 0; i < padLen; i++)
                {
                    buff[textLen + i] = 32;
                }
                for (i = 0; i < HSSOLEN; i++)
                {
                    buff[tHTXTLEN + i] = 32;
                }
                // Version bytes 0 and 1 read back as "0100" in LoadDataMatlabFile; bytes 126 and
                // 127 are the endian indicator bytes.
                buff[124] = 0;
                buff[125] = 1;
                buff[126] = 73;
                buff[127] = 77;
                fs.Write(buff, 0, 128);

                //'データサイズ
                channelNum = 0;
                // Only the count of selected channels is used as the column count, not
                // SaveTextConfig.ChannelNum.
                for (ch = 0; ch < 96; ch++)
                {
                    if (SaveTextConfig.ChannelOn[ch])
                    {
                        channelNum++;
                    }
                }
                dataNum = SaveTextConfig.DataNum;
                // Data size is channels × rows × 4 for single or × 8 for double; two channels of
                // 1000 doubles give 16000 bytes.
                dataBytes = channelNum * dataNum;
                if (fmode == 0)
                {
                    dataBytes *= 4;
                }
                else
                {
                    dataBytes *= 8;
                }
                // The name is padded up to a multiple of 8, so "labdaq" (6 characters) takes one
                // 8-byte segment.
                nameLen = arrayName.Length;
                if (nameLen % 8 == 0)
                {
                    nameSegs = nameLen / 8;
                }
                else
                {
                    nameSegs = nameLen / 8 + 1;
                }
                // Bytes after the matrix tag: 40 for the flags tag and data (16), dimensions tag
                // and data (16) and name tag (8), plus the padded name, the 8-byte data tag and
                // the data. The example above gives 40 + 8 + 8 + 16000 = 16056.
                matrixBytes = 40 + nameSegs * 8 + 8 + dataBytes;

                //'配列タグ、フラグ、次元、名前タグ
                tags[0] = miMATRIX;
                // Twelve words follow: matrix tag (2), flags tag (2), class and flags (2),
                // dimensions tag (2), rows and columns (2), name tag (2).
                tags[1] = (uint)matrixBytes;
                tags[2] = miUINT32;
                tags[3] = 8u;
                // The class word tells readers whether to expect single or double columns; it is
                // kept consistent with the data tag written further down.
                if (fmode == 0)
                {
                    tags[4] = mxSINGLE_CLASS;
                }
                else
                {
                    tags[4] = mxDOUBLE_CLASS;
                }
                tags[5] = 0u;
                tags[6] = miINT32;
                tags[7] = 8u;
                tags[8] = (uint)dataNum;
                tags[9] = (uint)channelNum;
                tags[10] = miINT8;
                tags[11] = (uint)(nameSegs * 8);
                // Each word goes out little-endian through BitConverter, giving 12 × 4 = 48 bytes.
                for (i = 0; i < 12; i++)
                {
                    intBytes = BitConverter.GetBytes(tags[i]);
                    for (k = 0; k < 4; k++)
                    {
                        buff[i * 4 + k] = intBytes[k];
                    }
                }
                fs.Write(buff, 0, 48);

                //'配列名
                for (i = 0; i < 128; i++)
                {
                    chars[i] = '\0';
                }
                // Name bytes are followed by zero padding up to the segment boundary, which
                // LoadDataMatlabFile strips with nameLen.
                arrayName.CopyTo(0, chars, 0, nameLen);
                for (i = 0; i < nameLen; i++)
                {
                    buff[i] = (byte)chars[i];
                }
                padLen = nameSegs * 8 - nameLen;
                for (i = 0; i < padLen; i++)
                {
                    buff[nameLen + i] = 0;
                }
                fs.Write(buff, 0, nameSegs * 8);

                //'データタグ
                if (fmode == 0)
                {
                    tags[0] = miSINGLE;
                }
                else
                {
                    tags[0] = miDOUBLE;
                }
                // The data tag carries the type and the byte count computed above; the loader
                // checks this type and stops each column by this count.
                tags[1] = (uint)dataBytes;
                for (i = 0; i < 2; i++)
                {
                    intBytes = BitConverter.GetBytes(tags[i]);
                    for (k = 0; k < 4; k++)
                    {
                        buff[i * 4 + k] = intBytes[k];
                    }
                }
                fs.Write(buff, 0, 8);

                //'データ
                for (ch = 0; ch < 96; ch++)
                {
                    // Values are written column-major: all rows of one selected channel, then the
                    // next, matching the loader's channel-outer loop.
                    if (SaveTextConfig.ChannelOn[ch])
                    {
                        for (row = 0; row < SaveTextConfig.DataNum; row++)
                        {
                            xData = 0d;
                            yData = 0d;
                            // Only the Y value returned by MsrChannel.GetChannelData is stored; X
                            // is discarded.
                            MsrChannel.GetChannelData(changrp, ch, row, ref xData, ref yData);
                            if (fmode == 0)
                            {
                                floatBytes = BitConverter.GetBytes((float)yData);
                                fs.Write(floatBytes, 0, 4);
                            }
                            else
                            {
                                dblBytes = BitConverter.GetBytes(yData);
                                fs.Write(dblBytes, 0, 8);
                            }
                        }
                    }
                }
            }
            // The attribute step's result is not checked; the method reports true whenever writing
            // completed without throwing.
            SetDataFileAttribute(FileName);
            return true;
        }

        //'LabChart設定の初期化
        public static void InitialLabChartConfig()
        {
            int i, ch;
            DateTime now = DateTime.Now;
            // Resets the open counter and all 64 headers, allocating the magic array and the
            // 32-character title and unit arrays of all 96 channel headers per slot.
            ChartFilesOpenedNum = 0;
            for (i = 0; i < 64; i++)
            {
                LabChartHeader[i].fname = "";
                LabChartHeader[i].handle = -1;
                LabChartHeader[i].Title = "";
                LabChartHeader[i].SamplingFreq = 1000d;
                LabChartHeader[i].Magic = new char[4];
                LabChartHeader[i].Version = 0;
                LabChartHeader[i].SecPerTick = 0d;
                LabChartHeader[i].Year = now.Year;
                LabChartHeader[i].Month = now.Month;
                LabChartHeader[i].Day = now.Day;
                LabChartHeader[i].Hour = now.Hour;
                LabChartHeader[i].Minute = now.Minute;
                LabChartHeader[i].Seconds = now.Second;
                LabChartHeader[i].Trigger = 0d;
                LabChartHeader[i].NChannels = 0;
                LabChartHeader[i].SamplesPerChannel = 0;
                LabChartHeader[i].TimeChannel = 0;
                LabChartHeader[i].DataFormat = 0;
                // Channel headers are reset for every possible channel, not just those the slot
                // last used.
                for (ch = 0; ch < 96; ch++)
                {
                    LabChartChannel[i, ch].Title = new char[32];
                    LabChartChannel[i, ch].Units = new char[32];
                    LabChartChannel[i, ch].Scale = 0d;
                    LabChartChannel[i, ch].Offset = 0d;
                    LabChartChannel[i, ch].RangeHigh = 0d;
                    LabChartChannel[i, ch].RangeLow = 0d;
                }
            }
        }

        //'LabChart設定のクリア
        public static void ClearLabChartConfig(int chartHandle, int channelNum, int datanum)
        {
            int ch;
            DateTime now = DateTime.Now;
            // Resets the slot's metadata and channel headers, keeping fname and handle, and also
            // zeroes the table-wide open counter.
            ChartFilesOpenedNum = 0;
            LabChartHeader[chartHandle].Title = "LabChartデータ";
            LabChartHeader[chartHandle].SamplingFreq = 1000d;
            LabChartHeader[chartHandle].Magic = new char[4];
            LabChartHeader[chartHandle].Version = 0;
            LabChartHeader[chartHandle].SecPerTick = 0d;
            LabChartHeader[chartHandle].Year = now.Year;
            LabChartHeader[chartHandle].Month = now.Month;
            LabChartHeader[chartHandle].Day = now.Day;
            LabChartHeader[chartHandle].Hour = now.Hour;
            LabChartHeader[chartHandle].Minute = now.Minute;
            LabChartHeader[chartHandle].Seconds = now.Second;
            LabChartHeader[chartHandle].Trigger = 0d;
            LabChartHeader[chartHandle].NChannels = channelNum;
            LabChartHeader[chartHandle].SamplesPerChannel = datanum;
            LabChartHeader[chartHandle].TimeChannel = 0;
            LabChartHeader[chartHandle].DataFormat = 0;
            for (ch = 0; ch < 96; ch++)
            {
                LabChartChannel[chartHandle, ch].Title = new char[32];
                LabChartChannel[chartHandle, ch].Units = new char[32];
                LabChartChannel[chartHandle, ch].Scale = 0d;
                LabChartChannel[chartHandle, ch].Offset = 0d;
                LabChartChannel[chartHandle, ch].RangeHigh = 0d;
                LabChartChannel[chartHandle, ch].RangeLow = 0d;
            }
        }

        //'Chartファイルハンドルの取得
        public static int AddChartHandle(string chartfname)
        {
            // Returns the lowest free slot index as the handle, or -1 once the counter reaches 64
            // or no slot is free.
            if (ChartFilesOpenedNum >= 64)
            {
                return -1;
            }
            for (int i = 0; i < 64; i++)
            {
                if (LabChartHeader[i].handle == -1)
                {
                    LabChartHeader[i].handle = i;
                    LabChartHeader[i].fname = chartfname;
                    return i;
                }
            }
            return -1;
        }

        //'Chartファイルハンドルの解放
        public static void RemoveChartHandle(int chartHandle)
        {
            LabChartHeader[chartHandle].handle = -1;
            LabChartHeader[chartHandle].fname = "";
            if (ChartFilesOpenedNum > 0)
            {
                ChartFilesOpenedNum--;
            }
        }

        //'Chartファイルヘッダの読込
        public static bool LoadHeaderLabChartFile(int chartHandle)
        {
            // Parses header and channel headers only, then derives the rate from the tick length;
            // SecPerTick of 0 would make the rate infinite.
            bool result = LoadDataLabChartFile(chartHandle, 0, true);
            if (result)
            {
                LabChartHeader[chartHandle].Title = "LabChartデータ";
                LabChartHeader[chartHandle].SamplingFreq = 1d / LabChartHeader[chartHandle].SecPerTick;
            }
            return result;
        }

        //'Chartファイルのデータ読込
        public static bool LoadDataLabChartFile(int chartHandle, int changrp)
        {
            // Full load into group changrp through the shared reader.
            return LoadDataLabChartFile(chartHandle, changrp, false);
        }

        //'Chartファイルの読込
        public static bool LoadDataLabChartFile(int chartHandle, int changrp, bool headerOnly)
        {
            int i, ch, row;
            string fname;
            double value;
            byte[] buff = new byte[128];
            fname = LabChartHeader[chartHandle].fname;
            // A missing file returns false rather than throwing.
            if (!File.Exists(fname))
            {
                return false;
            }
            using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
            {
                //'ファイルヘッダ
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                // Magic bytes are stored as chars; the array must already exist, which the init
                // and clear routines ensure.
                for (i = 0; i < 4; i++)
                {
                    LabChartHeader[chartHandle].Magic[i] = (char)buff[i];
                }
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                // Every header number is read separately in field order; a short read at any point
                // returns false, leaving earlier fields updated.
                LabChartHeader[chartHandle].Version = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                LabChartHeader[chartHandle].SecPerTick = BitConverter.ToDouble(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Year = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Month = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Day = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Hour = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Minute = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Seconds = BitConverter.ToDouble(buff, 0);
                if (fs.Read(buff, 0, 8) != 8)
                {
                    return false;
                }
                LabChartHeader[chartHandle].Trigger = BitConverter.ToDouble(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].NChannels = BitConverter.ToInt32(buff, 0);
                // Guards the loops below, which index LabChartChannel[chartHandle, ch] up to
                // NChannels.
                if (LabChartHeader[chartHandle].NChannels < 0 || LabChartHeader[chartHandle].NChannels > LabChartChannel.GetLength(1))
                {
                    return false;
                }
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].SamplesPerChannel = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].TimeChannel = BitConverter.ToInt32(buff, 0);
                if (fs.Read(buff, 0, 4) != 4)
                {
                    return false;
                }
                LabChartHeader[chartHandle].DataFormat = BitConverter.ToInt32(buff, 0);

                //'チャンネルヘッダ
                for (ch = 0; ch < LabChartHeader[chartHandle].NChannels; ch++)
                {
                    // Each channel header is 96 bytes: title (32), units (32), then scale, offset,
                    // range high and range low as doubles.
                    if (fs.Read(buff, 0, 32) != 32)
                    {
                        return false;
                    }
                    for (i = 0; i < 32; i++)
                    {
                        LabChartChannel[chartHandle, ch].Title[i] = (char)buff[i];
                    }
                    if (fs.Read(buff, 0, 32) != 32)
                    {
                        return false;
                    }
                    for (i = 0; i < 32; i++)
                    {
                        LabChartChannel[chartHandle, ch].Units[i] = (char)buff[i];
                    }
                    if (fs.Read(buff, 0, 8) != 8)
                    {
                        return false;
                    }
                    LabChartChannel[chartHandle, ch].Scale = BitConverter.ToDouble(buff, 0);
                    if (fs.Read(buff, 0, 8) != 8)
                    {
                        return false;
                    }
                    LabChartChannel[chartHandle, ch].Offset = BitConverter.ToDouble(buff, 0);
                    if (fs.Read(buff, 0, 8) != 8)
                    {
                        return false;
                    }
                    LabChartChannel[chartHandle, ch].RangeHigh = BitConverter.ToDouble(buff, 0);
                    if (fs.Read(buff, 0, 8) != 8)
                    {
                        return false;
                    }
                    LabChartChannel[chartHandle, ch].RangeLow = BitConverter.ToDouble(buff, 0);
                }

                //'データ (1:Double 2:Float32 その他:Int16)
                if (!headerOnly)
                {
                    // Samples are interleaved: for each row, one value per channel in channel
                    // order. The loop therefore reads NChannels values per row, and the encoding
                    // is chosen per value from DataFormat.
                    for (row = 0; row < LabChartHeader[chartHandle].SamplesPerChannel; row++)
                    {
                        for (ch = 0; ch < LabChartHeader[chartHandle].NChannels; ch++)
                        {
                            if (LabChartHeader[chartHandle].DataFormat == 1)
                            {
                                if (fs.Read(buff, 0, 8) != 8)
                                {
                                    return false;
                                }
                                value = BitConverter.ToDouble(buff, 0);
                            }
                            else if (LabChartHeader[chartHandle].DataFormat == 2)
                            {
                                if (fs.Read(buff, 0, 4) != 4)
                                {
                                    return false;
                                }
                                value = BitConverter.ToSingle(buff, 0);
                            }
                            else
                            {
                                // Formats other than 1 and 2 read a 16-bit signed value that
                                // relies on Scale and Offset to reach physical units.
                                if (fs.Read(buff, 0, 2) != 2)
                                {
                                    return false;
                                }
                                value = BitConverter.ToInt16(buff, 0);
                            }
                            // Each raw value becomes value × Scale + Offset; a scale of 2 and
                            // offset of 1 turn a raw 10 into 21.
                            value = value * LabChartChannel[chartHandle, ch].Scale + LabChartChannel[chartHandle, ch].Offset;
                            MsrChannel.AppendChannelData(changrp, ch, value, 0, 0);
                        }
                    }
                }
            }
            return true;
        }

        //'Chartファイルの保存 (fmode 0:Float32 1:Double)
        public static bool SaveDataLabChartFile(string FileName, int fmode, int changrp)
        {
            int i, value, channelNum, ch, row, textLen;
            string text;
            double xData, yData;
            byte[] buff = new byte[128];
            char[] chars = new char[128];
            byte[] intBytes;
            byte[] dblBytes;
            byte[] floatBytes;
            // Writes the same field order LoadDataLabChartFile reads: a 68-byte file header, a
            // 96-byte header per selected channel, then interleaved sample rows.
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            {
                //'ファイルヘッダ
                text = "CFWB";
                // Four tag bytes are written first, the bytes the loader stores in Magic.
                text.CopyTo(0, chars, 0, text.Length);
                textLen = text.Length;
                for (i = 0; i < textLen; i++)
                {
                    buff[i] = (byte)chars[i];
                }
                fs.Write(buff, 0, 4);
                // The version field is always written as 1.
                value = 1;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                dblBytes = BitConverter.GetBytes(1d / SaveTextConfig.SamplingFreq);
                fs.Write(dblBytes, 0, 8);
                // Date and time parts come from the group's start time, each as a 32-bit int.
                value = MsrChannel.GDataChannel[changrp].StartTime.Year;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                value = MsrChannel.GDataChannel[changrp].StartTime.Month;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                value = MsrChannel.GDataChannel[changrp].StartTime.Day;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                value = MsrChannel.GDataChannel[changrp].StartTime.Hour;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                value = MsrChannel.GDataChannel[changrp].StartTime.Minute;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                // Seconds are written as a double with the millisecond fraction included.
                dblBytes = BitConverter.GetBytes(MsrChannel.GDataChannel[changrp].StartTime.Second + MsrChannel.GDataChannel[changrp].StartTime.Millisecond / 1000d);
                fs.Write(dblBytes, 0, 8);
                // Trigger is always 0.
                dblBytes = BitConverter.GetBytes(0d);
                fs.Write(dblBytes, 0, 8);
                // The channel count is the number of selected channels, so channel headers and row
                // values below are written only for those.
                channelNum = 0;
                for (ch = 0; ch < 96; ch++)
                {
                    if (SaveTextConfig.ChannelOn[ch])
                    {
                        channelNum++;
                    }
                }
                value = channelNum;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                value = SaveTextConfig.DataNum;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                // Time channel is always 0, followed by the format code the loader decodes: 2 for
                // float, 1 for double.
                value = 0;
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);
                if (fmode == 0)
                {
                    value = 2;
                }
                else
                {
                    value = 1;
                }
                intBytes = BitConverter.GetBytes(value);
                fs.Write(intBytes, 0, 4);

                //'チャンネルヘッダ
                for (ch = 0; ch < 96; ch++)
                {
                    // Name and unit text are copied one byte per char and space-padded or cut to
                    // 32 bytes.
                    if (SaveTextConfig.ChannelOn[ch])
                    {
                        text = MsrChannel.DataChannel[changrp, ch].Name;
                        textLen = text.Length;
                        text.CopyTo(0, chars, 0, textLen);
                        for (i = 0; i < 32; i++)
                        {
                            buff[i] = (i < textLen) ? (byte)chars[i] : (byte)32;
                        }
                        fs.Write(buff, 0, 32);
                        text = MsrUnit.GetDefaultSymbolName(changrp, MsrChannel.DataChannel[changrp, ch].Unit);
                        textLen = text.Length;
                        text.CopyTo(0, chars, 0, textLen);
                        for (i = 0; i < 32; i++)
                        {
                            buff[i] = (i < textLen) ? (byte)chars[i] : (byte)32;
                        }
                        fs.Write(buff, 0, 32);
                        // Scale 1 and offset 0 make the loader's value × Scale + Offset return the
                        // stored values unchanged; range high and low are fixed at 10 and -10.
                        dblBytes = BitConverter.GetBytes(1d);
                        fs.Write(dblBytes, 0, 8);
                        dblBytes = BitConverter.GetBytes(0d);
                        fs.Write(dblBytes, 0, 8);
                        dblBytes = BitConverter.GetBytes(10d);
                        fs.Write(dblBytes, 0, 8);
                        dblBytes = BitConverter.GetBytes(-10d);
                        fs.Write(dblBytes, 0, 8);
                    }
                }

                //'データ
                for (row = 0; row < SaveTextConfig.DataNum; row++)
                {
                    // Rows are written one after another, each holding one value per selected
                    // channel, matching the loader's row-outer loop.
                    for (ch = 0; ch < 96; ch++)
                    {
                        if (SaveTextConfig.ChannelOn[ch])
                        {
                            xData = 0d;
                            yData = 0d;
                            // Only the Y value from MsrChannel.GetChannelData is written, as float
                            // or double according to fmode.
                            MsrChannel.GetChannelData(changrp, ch, row, ref xData, ref yData);
                            if (fmode == 0)
                            {
                                floatBytes = BitConverter.GetBytes((float)yData);
                                fs.Write(floatBytes, 0, 4);
                            }
                            else
                            {
                                dblBytes = BitConverter.GetBytes(yData);
                                fs.Write(dblBytes, 0, 8);
                            }
                        }
                    }
                }
            }
            // The attribute result is ignored; true is returned once the file is closed.
            SetDataFileAttribute(FileName);
            return true;
        }

        //'EDF関連の初期化
        public static void InitialEdf()
        {
            int i, k;
            // Resets the open counter and every EDF slot; handle -1 marks each slot free for
            // ReadEdfRecord.
            EdfFilesOpenedNum = 0;
            for (i = 0; i < 64; i++)
            {
                EdfHdrList[i].filetype = 0;
                EdfHdrList[i].edfsignals = 0;
                EdfHdrList[i].fileDuration = 0L;
                EdfHdrList[i].startdateDay = 0;
                EdfHdrList[i].startdateMonth = 0;
                EdfHdrList[i].startdateYear = 0;
                EdfHdrList[i].starttimeSubsecond = 0L;
                EdfHdrList[i].starttimeSecond = 0;
                EdfHdrList[i].starttimeMinute = 0;
                EdfHdrList[i].starttimeHour = 0;
                EdfHdrList[i].patient = "";
                EdfHdrList[i].recording = "";
                EdfHdrList[i].patientcode = "";
                EdfHdrList[i].gender = "";
                EdfHdrList[i].birthdate = "";
                EdfHdrList[i].patientName = "";
                EdfHdrList[i].patientAdditional = "";
                EdfHdrList[i].admincode = "";
                EdfHdrList[i].technician = "";
                EdfHdrList[i].equipment = "";
                EdfHdrList[i].recordingAdditional = "";
                EdfHdrList[i].datarecordDuration = 0L;
                EdfHdrList[i].datarecordsInFile = 0L;
                EdfHdrList[i].annotationsInFile = 0L;
            }
            for (i = 0; i < 64; i++)
            {
                // These arrays hold one entry per possible signal, sized by EDFLIB_MAXSIGNALS, the
                // largest count a header may declare.
                EdfHdrBlockList[i].annotCh = new int[EDFLIB_MAXSIGNALS];
                EdfHdrBlockList[i].mappedSignals = new int[EDFLIB_MAXSIGNALS];
                EdfHdrBlockList[i].handle = -1;
                EdfHdrBlockList[i].fname = "";
                EdfHdrBlockList[i].writemode = 0;
                // Text fields are pre-filled with spaces at their EDF widths, 8, 80, 80 and 44
                // characters, because the header reader copies into them by index.
                EdfHdrBlockList[i].version = new string(' ', 8).ToCharArray();
                EdfHdrBlockList[i].patient = new string(' ', 80).ToCharArray();
                EdfHdrBlockList[i].recording = new string(' ', 80).ToCharArray();
                EdfHdrBlockList[i].plusPatientcode = "";
                EdfHdrBlockList[i].plusGender = "";
                EdfHdrBlockList[i].plusBirthdate = "";
                EdfHdrBlockList[i].plusPatientName = "";
                EdfHdrBlockList[i].plusPatientAdditional = "";
                EdfHdrBlockList[i].plusStartdate = "";
                EdfHdrBlockList[i].plusAdmincode = "";
                EdfHdrBlockList[i].plusTechnician = "";
                EdfHdrBlockList[i].plusEquipment = "";
                EdfHdrBlockList[i].plusRecordingAdditional = "";
                EdfHdrBlockList[i].lStarttime = 0L;
                EdfHdrBlockList[i].startdateDay = 0;
                EdfHdrBlockList[i].startdateMonth = 0;
                EdfHdrBlockList[i].startdateYear = 0;
                EdfHdrBlockList[i].starttimeSecond = 0;
                EdfHdrBlockList[i].starttimeMinute = 0;
                EdfHdrBlockList[i].starttimeHour = 0;
                EdfHdrBlockList[i].reserved = new string(' ', 44).ToCharArray();
                EdfHdrBlockList[i].hdrsize = 0;
                EdfHdrBlockList[i].edfsignals = 0;
                EdfHdrBlockList[i].datarecords = 0L;
                EdfHdrBlockList[i].recordsize = 0;
                for (k = 0; k < EDFLIB_MAXSIGNALS; k++)
                {
                    EdfHdrBlockList[i].annotCh[k] = 0;
                }
                EdfHdrBlockList[i].nrAnnotChns = 0;
                for (k = 0; k < EDFLIB_MAXSIGNALS; k++)
                {
                    EdfHdrBlockList[i].mappedSignals[k] = 0;
                }
                EdfHdrBlockList[i].edf = 0;
                EdfHdrBlockList[i].edfplus = 0;
                EdfHdrBlockList[i].bdf = 0;
                EdfHdrBlockList[i].bdfplus = 0;
                EdfHdrBlockList[i].discontinuous = 0;
                EdfHdrBlockList[i].signalWriteSequencePos = 0;
                EdfHdrBlockList[i].starttimeOffset = 0L;
                EdfHdrBlockList[i].dataRecordDuration = 0d;
                EdfHdrBlockList[i].longDataRecordDuration = 0L;
                EdfHdrBlockList[i].annotsInFile = 0;
                EdfHdrBlockList[i].annotlistSz = 0;
                EdfHdrBlockList[i].totalAnnotBytes = 0;
                EdfHdrBlockList[i].eqSf = 0;
            }
        }

        //'EDFファイルの読込
        public static int LoadDataEdfFile(string fileName)
        {
            // Opens a file without reading annotations and returns the new handle, or -1 on any
            // failure.
            return ReadEdfRecord(fileName, EDFLIB_DO_NOT_READ_ANNOTATIONS);
        }

        //'EDFファイルハンドルの解放
        public static void RemoveEdfHandle(int edfHandle)
        {
            // Frees the slot and clears fname, which also lets the same path be opened again.
            EdfHdrBlockList[edfHandle].handle = -1;
            EdfHdrBlockList[edfHandle].fname = "";
            if (EdfFilesOpenedNum > 0)
            {
                EdfFilesOpenedNum--;
            }
        }

        //'EDFファイルのオープンとヘッダ情報の取得
        public static int ReadEdfRecord(string fileName, int readAnnotations)
        {
            // Each open needs a free slot; the count is checked before anything else.
            if (EdfFilesOpenedNum >= EDFLIB_MAXFILES)
            {
                return -1;
            }
            int i;
            // A path already held by any slot is refused, so one file cannot be open under two
            // handles.
            for (i = 0; i < EDFLIB_MAXFILES; i++)
            {
                if (fileName == EdfHdrBlockList[i].fname)
                {
                    return -1;
                }
            }
            int mapped, sig;
            int hdl = 0;
            // Takes the lowest free slot. The handle field is set here, before any validation
            // runs.
            for (i = 0; i < EDFLIB_MAXFILES; i++)
            {
                if (EdfHdrBlockList[i].handle == -1)
                {
                    EdfHdrBlockList[i].handle = i;
                    hdl = i;
                    break;
                }
            }
            // Validation failures record a specific code in EdfHdrList[hdl].filetype but all
            // return -1.
            if (readAnnotations < 0)
            {
                EdfHdrList[hdl].filetype = EDFLIB_INVALID_READ_ANNOTS_VALUE;
                return -1;
            }
            if (readAnnotations > 2)
            {
                EdfHdrList[hdl].filetype = EDFLIB_INVALID_READ_ANNOTS_VALUE;
                return -1;
            }
            if (!File.Exists(fileName))
            {
                EdfHdrList[hdl].filetype = EDFLIB_NO_SUCH_FILE_OR_DIRECTORY;
                return -1;
            }
            // Parses and validates the whole fixed header and every signal header, and checks the
            // file length against the header; any failure becomes a block read error.
            if (!ReadEdfHeaderBlock(hdl, fileName))
            {
                EdfHdrList[hdl].filetype = EDFLIB_BLOCK_READ_ERROR;
                return -1;
            }
            // Discontinuous EDF+D or BDF+D files are refused.
            if (EdfHdrBlockList[hdl].discontinuous == 1)
            {
                EdfHdrList[hdl].filetype = EDFLIB_FILE_IS_DISCONTINUOUS;
                return -1;
            }
            EdfHdrBlockList[hdl].writemode = 0;
            // File type is decided by the flags in order: plain EDF, then EDF+, then BDF, then
            // BDF+. A plus flag overrides the plain type set just before it.
            if (EdfHdrBlockList[hdl].edf == 1 && EdfHdrBlockList[hdl].edfplus == 0)
            {
                EdfHdrList[hdl].filetype = EDFLIB_FILETYPE_EDF;
            }
            if (EdfHdrBlockList[hdl].edfplus == 1)
            {
                EdfHdrList[hdl].filetype = EDFLIB_FILETYPE_EDFPLUS;
            }
            if (EdfHdrBlockList[hdl].bdf == 1 && EdfHdrBlockList[hdl].bdfplus == 0)
            {
                EdfHdrList[hdl].filetype = EDFLIB_FILETYPE_BDF;
            }
            if (EdfHdrBlockList[hdl].bdfplus == 1)
            {
                EdfHdrList[hdl].filetype = EDFLIB_FILETYPE_BDFPLUS;
            }
            // The caller-visible signal count leaves out annotation channels.
            EdfHdrList[hdl].edfsignals = EdfHdrBlockList[hdl].edfsignals - EdfHdrBlockList[hdl].nrAnnotChns;
            // Length in 100 ns units: 60 records of 10,000,000 give 600,000,000.
            EdfHdrList[hdl].fileDuration = EdfHdrBlockList[hdl].longDataRecordDuration * EdfHdrBlockList[hdl].datarecords;
            EdfHdrList[hdl].startdateDay = EdfHdrBlockList[hdl].startdateDay;
            EdfHdrList[hdl].startdateMonth = EdfHdrBlockList[hdl].startdateMonth;
            EdfHdrList[hdl].startdateYear = EdfHdrBlockList[hdl].startdateYear;
            EdfHdrList[hdl].starttimeHour = EdfHdrBlockList[hdl].starttimeHour;
            EdfHdrList[hdl].starttimeSecond = EdfHdrBlockList[hdl].starttimeSecond;
            EdfHdrList[hdl].starttimeMinute = EdfHdrBlockList[hdl].starttimeMinute;
            // Sub-second start offset; it is filled only if annotations were parsed, which happens
            // later in this method, so here it copies the value left from the header read.
            EdfHdrList[hdl].starttimeSubsecond = EdfHdrBlockList[hdl].starttimeOffset;
            EdfHdrList[hdl].datarecordsInFile = EdfHdrBlockList[hdl].datarecords;
            EdfHdrList[hdl].datarecordDuration = EdfHdrBlockList[hdl].longDataRecordDuration;
            // Annotation counters are reset so a reopened slot starts with an empty list.
            EdfHdrBlockList[hdl].annotlistSz = 0;
            EdfHdrBlockList[hdl].annotsInFile = 0;
            EdfHdrList[hdl].annotationsInFile = 0L;
            // Plain EDF/BDF files expose the raw 80-character patient and recording fields. Plus
            // files expose the parsed subfields instead and may also read annotations.
            if (EdfHdrBlockList[hdl].edfplus == 0 && EdfHdrBlockList[hdl].bdfplus == 0)
            {
                EdfHdrList[hdl].patient = new string(EdfHdrBlockList[hdl].patient);
                EdfHdrList[hdl].recording = new string(EdfHdrBlockList[hdl].recording);
                EdfHdrList[hdl].patientcode = "";
                EdfHdrList[hdl].gender = "";
                EdfHdrList[hdl].birthdate = "";
                EdfHdrList[hdl].patientName = "";
                EdfHdrList[hdl].patientAdditional = "";
                EdfHdrList[hdl].admincode = "";
                EdfHdrList[hdl].technician = "";
                EdfHdrList[hdl].equipment = "";
                EdfHdrList[hdl].recordingAdditional = "";
            }
            else
            {
                EdfHdrList[hdl].patient = "";
                EdfHdrList[hdl].recording = "";
                EdfHdrList[hdl].patientcode = EdfHdrBlockList[hdl].plusPatientcode;
                EdfHdrList[hdl].gender = EdfHdrBlockList[hdl].plusGender;
                EdfHdrList[hdl].birthdate = EdfHdrBlockList[hdl].plusBirthdate;
                EdfHdrList[hdl].patientName = EdfHdrBlockList[hdl].plusPatientName;
                EdfHdrList[hdl].patientAdditional = EdfHdrBlockList[hdl].plusPatientAdditional;
                EdfHdrList[hdl].admincode = EdfHdrBlockList[hdl].plusAdmincode;
                EdfHdrList[hdl].technician = EdfHdrBlockList[hdl].plusTechnician;
                EdfHdrList[hdl].equipment = EdfHdrBlockList[hdl].plusEquipment;
                EdfHdrList[hdl].recordingAdditional = EdfHdrBlockList[hdl].plusRecordingAdditional;
                // Annotations are parsed only for plus files and only in modes 1 and 2; a parse
                // error rejects the whole open.
                if (readAnnotations == EDFLIB_READ_ANNOTATIONS || readAnnotations == EDFLIB_READ_ALL_ANNOTATIONS)
                {
                    if (EdflibGetAnnotations(hdl, readAnnotations) != 0)
                    {
                        EdfHdrList[hdl].filetype = EDFLIB_FILE_CONTAINS_FORMAT_ERRORS;
                        return -1;
                    }
                }
                EdfHdrList[hdl].annotationsInFile = EdfHdrBlockList[hdl].annotsInFile;
            }
            // The path and the counter are recorded only after every check has passed.
            EdfHdrBlockList[hdl].fname = fileName;
            EdfFilesOpenedNum++;

            //'アノンテーション以外の信号の番号
            mapped = 0;
            // Collects the raw indices of non-annotation signals in header order. With labels
            // signal, annotation, signal this gives mappedSignals 0 and 2.
            for (i = 0; i < EdfHdrBlockList[hdl].edfsignals; i++)
            {
                if (EdfSignalParamBlockList[hdl][i].annotation == 0)
                {
                    EdfHdrBlockList[hdl].mappedSignals[mapped++] = i;
                }
            }
            // Builds the caller-facing signal list through mappedSignals, so entry i describes the
            // i-th ordinary signal.
            EdfSignalParamList[hdl] = new structEdfSignalParam[EdfHdrList[hdl].edfsignals];
            for (i = 0; i < EdfHdrList[hdl].edfsignals; i++)
            {
                sig = EdfHdrBlockList[hdl].mappedSignals[i];
                EdfSignalParamList[hdl][i].label = new string(EdfSignalParamBlockList[hdl][sig].label);
                EdfSignalParamList[hdl][i].transducer = new string(EdfSignalParamBlockList[hdl][sig].transducer);
                EdfSignalParamList[hdl][i].physdimension = new string(EdfSignalParamBlockList[hdl][sig].physdimension);
                EdfSignalParamList[hdl][i].prefilter = new string(EdfSignalParamBlockList[hdl][sig].prefilter);
                // Samples in file = samples per record × records; 256 per record over 60 records
                // gives 15360.
                EdfSignalParamList[hdl][i].smpInFile = EdfSignalParamBlockList[hdl][sig].smpPerRecord * EdfHdrBlockList[hdl].datarecords;
                EdfSignalParamList[hdl][i].physMax = EdfSignalParamBlockList[hdl][sig].physMax;
                EdfSignalParamList[hdl][i].physMin = EdfSignalParamBlockList[hdl][sig].physMin;
                EdfSignalParamList[hdl][i].digMax = EdfSignalParamBlockList[hdl][sig].digMax;
                EdfSignalParamList[hdl][i].digMin = EdfSignalParamBlockList[hdl][sig].digMin;
                EdfSignalParamList[hdl][i].smpInDatarecord = EdfSignalParamBlockList[hdl][sig].smpPerRecord;
            }
            return hdl;
        }

        //'ヘッダバッファから文字列フィールドを取り出す
        private static char[] GetEdfHeaderChars(byte[] buff, int offset, int length)
        {
            // Copies header bytes into chars one byte per char, so byte values above 127 become
            // the char with that code point.
            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
            {
                chars[i] = (char)buff[offset + i];
            }
            return chars;
        }

        //'EDFヘッダブロックの読込
        public static bool ReadEdfHeaderBlock(int handle, string fileName)
        {
            // Fills EdfHdrBlockList[handle] and EdfSignalParamBlockList[handle] from the 256-byte
            // fixed header and the 256 × signals bytes of signal headers, validating as it goes.
            // Any inconsistency returns false; fields parsed before the failure keep their new
            // values.
            if (!File.Exists(fileName))
            {
                return false;
            }
            // The path is stored before validation, so after a failure the slot still holds it.
            EdfHdrBlockList[handle].fname = fileName;
            int i, sig, offset, value, spaceCount, pos, signals;
            int day, month, year, hour, minute, second;
            double dvalue;
            long records;
            string text, sub;
            byte[] buff;
            char[] chars;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                buff = new byte[256];
                if (fs.Read(buff, 0, 256) != 256)
                {
                    return false;
                }

                //'バージョン
                chars = GetEdfHeaderChars(buff, 0, 8);
                // The first 8 bytes identify the format: byte 255 followed by the text "BIOSEMI"
                // marks BDF, and "0" followed by seven spaces marks EDF; anything else is
                // rejected.
                text = new string(chars);
                EdfHdrBlockList[handle].bdf = 0;
                EdfHdrBlockList[handle].edf = 0;
                if (buff[0] == 255)
                {
                    sub = text.Substring(1);
                    if (sub != "BIOSEMI")
                    {
                        return false;
                    }
                    EdfHdrBlockList[handle].bdf = 1;
                }
                else
                {
                    if (text != "0       ")
                    {
                        return false;
                    }
                    EdfHdrBlockList[handle].edf = 1;
                }
                for (i = 0; i < 8; i++)
                {
                    EdfHdrBlockList[handle].version[i] = chars[i];
                }
                // For BDF, the stored version replaces the leading byte with '.'.
                if (EdfHdrBlockList[handle].bdf == 1)
                {
                    EdfHdrBlockList[handle].version[0] = '.';
                }

                //'患者情報
                chars = GetEdfHeaderChars(buff, 8, 80);
                for (i = 0; i < 80; i++)
                {
                    EdfHdrBlockList[handle].patient[i] = chars[i];
                }

                //'記録情報
                chars = GetEdfHeaderChars(buff, 88, 80);
                for (i = 0; i < 80; i++)
                {
                    EdfHdrBlockList[handle].recording[i] = chars[i];
                }

                //'開始日
                text = new string(GetEdfHeaderChars(buff, 168, 8));
                // The start date is dd.mm.yy at offset 168. The separators are not checked, only
                // the two-digit numbers at positions 0, 3 and 6.
                day = MyCsBase.StrToInt(text.Substring(0, 2));
                month = MyCsBase.StrToInt(text.Substring(3, 2));
                year = MyCsBase.StrToInt(text.Substring(6, 2));
                if (day < 1 || 31 < day)
                {
                    return false;
                }
                if (month < 1 || 12 < month)
                {
                    return false;
                }
                // Two-digit years above 84 get 1900 added, the rest 2000, so 85 to 99 land in the
                // 1900s and 00 to 84 in the 2000s.
                if (year > 84)
                {
                    year += 1900;
                }
                else
                {
                    year += 2000;
                }
                EdfHdrBlockList[handle].startdateDay = day;
                EdfHdrBlockList[handle].startdateMonth = month;
                EdfHdrBlockList[handle].startdateYear = year;

                //'開始時刻
                text = new string(GetEdfHeaderChars(buff, 176, 8));
                // The start time is hh.mm.ss at offset 176, each part range-checked.
                hour = MyCsBase.StrToInt(text.Substring(0, 2));
                minute = MyCsBase.StrToInt(text.Substring(3, 2));
                second = MyCsBase.StrToInt(text.Substring(6, 2));
                if (hour < 0 || 23 < hour)
                {
                    return false;
                }
                if (minute < 0 || 59 < minute)
                {
                    return false;
                }
                if (second < 0 || 59 < second)
                {
                    return false;
                }
                EdfHdrBlockList[handle].starttimeHour = hour;
                EdfHdrBlockList[handle].starttimeMinute = minute;
                EdfHdrBlockList[handle].starttimeSecond = second;
                // Seconds since midnight times 10,000,000, computed in long arithmetic because the
                // constant is long.
                EdfHdrBlockList[handle].lStarttime = (3600 * hour + 60 * minute + second) * EDFLIB_TIME_DIMENSION;

                //'信号数
                text = new string(GetEdfHeaderChars(buff, 252, 4));
                // The signal count sits at offset 252; it must be 1 to 512.
                value = MyCsBase.StrToInt(text);
                if (value < 1 || EDFLIB_MAXSIGNALS < value)
                {
                    return false;
                }
                EdfHdrBlockList[handle].edfsignals = value;
                signals = value;

                //'ヘッダバイト数
                text = new string(GetEdfHeaderChars(buff, 184, 8));
                // The header length at offset 184 must equal 256 × (signals + 1); four signals
                // need 1280.
                value = MyCsBase.StrToInt(text);
                if (signals * 256 + 256 != value)
                {
                    return false;
                }

                //'予約領域 (EDF+/BDF+の判定)
                chars = GetEdfHeaderChars(buff, 192, 44);
                // The reserved field marks EDF+ or BDF+ by its first five characters, with a final
                // C for continuous and D for discontinuous. A plus marker only counts when it
                // matches the base format.
                text = new string(chars);
                EdfHdrBlockList[handle].edfplus = 0;
                EdfHdrBlockList[handle].discontinuous = 0;
                EdfHdrBlockList[handle].bdfplus = 0;
                EdfHdrBlockList[handle].discontinuous = 0;
                if (EdfHdrBlockList[handle].edf == 1)
                {
                    sub = text.Substring(0, 5);
                    if (sub == "EDF+C")
                    {
                        EdfHdrBlockList[handle].edfplus = 1;
                    }
                    if (sub == "EDF+D")
                    {
                        EdfHdrBlockList[handle].edfplus = 1;
                        EdfHdrBlockList[handle].discontinuous = 1;
                    }
                }
                if (EdfHdrBlockList[handle].bdf == 1)
                {
                    sub = text.Substring(0, 5);
                    if (sub == "BDF+C")
                    {
                        EdfHdrBlockList[handle].bdfplus = 1;
                    }
                    if (sub == "BDF+D")
                    {
                        EdfHdrBlockList[handle].bdfplus = 1;
                        EdfHdrBlockList[handle].discontinuous = 1;
                    }
                }
                // The full 44 reserved characters are kept as read.
                for (i = 0; i < 44; i++)
                {
                    EdfHdrBlockList[handle].reserved[i] = chars[i];
                }

                //'データレコード数
                text = new string(GetEdfHeaderChars(buff, 236, 8));
                // The record count at offset 236 must be at least 1.
                records = MyCsBase.StrToInt(text);
                if (records < 1L)
                {
                    return false;
                }
                EdfHdrBlockList[handle].datarecords = records;

                //'データレコード周期
                text = new string(GetEdfHeaderChars(buff, 244, 8));
                // The record duration at offset 244, in seconds; a tiny negative tolerance admits
                // values that parse to just below zero.
                dvalue = MyCsBase.StrToDouble(text);
                if (dvalue < -1e-06)
                {
                    return false;
                }
                EdfHdrBlockList[handle].dataRecordDuration = dvalue;
                // Converted to 100 ns ticks and truncated, so 0.5 s becomes 5,000,000.
                dvalue /= 1e-07;
                EdfHdrBlockList[handle].longDataRecordDuration = (long)dvalue;

                //'信号ヘッダ
                EdfSignalParamBlockList[handle] = new structEdfSignalParamBlock[signals];
                // Fixed-size char arrays are allocated per signal before the signal header bytes
                // are read into them.
                for (sig = 0; sig < signals; sig++)
                {
                    EdfSignalParamBlockList[handle][sig].label = new char[16];
                    EdfSignalParamBlockList[handle][sig].transducer = new char[80];
                    EdfSignalParamBlockList[handle][sig].physdimension = new char[8];
                    EdfSignalParamBlockList[handle][sig].prefilter = new char[80];
                    EdfSignalParamBlockList[handle][sig].reserved = new char[32];
                }
                // All signal headers are read in one block. Each field is stored for all signals
                // together, so field k of signal s sits at (field start × signals) + width × s.
                buff = new byte[256 * signals];
                if (fs.Read(buff, 0, 256 * signals) != 256 * signals)
                {
                    return false;
                }

                //'ラベル
                EdfHdrBlockList[handle].nrAnnotChns = 0;
                for (sig = 0; sig < signals; sig++)
                {
                    // Labels occupy the first 16 × signals bytes, 16 per signal.
                    chars = GetEdfHeaderChars(buff, 16 * sig, 16);
                    text = new string(chars);
                    // In plus files, the exact 16-character label with its trailing space marks an
                    // annotation signal; its raw index is recorded in annotCh.
                    if (EdfHdrBlockList[handle].edfplus == 1 && text == "EDF Annotations ")
                    {
                        EdfHdrBlockList[handle].annotCh[EdfHdrBlockList[handle].nrAnnotChns] = sig;
                        EdfHdrBlockList[handle].nrAnnotChns += 1;
                        EdfSignalParamBlockList[handle][sig].annotation = 1;
                    }
                    if (EdfHdrBlockList[handle].bdfplus == 1 && text == "BDF Annotations ")
                    {
                        EdfHdrBlockList[handle].annotCh[EdfHdrBlockList[handle].nrAnnotChns] = sig;
                        EdfHdrBlockList[handle].nrAnnotChns += 1;
                        EdfSignalParamBlockList[handle][sig].annotation = 1;
                    }
                    for (i = 0; i < 16; i++)
                    {
                        EdfSignalParamBlockList[handle][sig].label[i] = chars[i];
                    }
                }
                // A plus file must contain at least one annotation signal.
                if (EdfHdrBlockList[handle].edfplus == 1 && EdfHdrBlockList[handle].nrAnnotChns == 0)
                {
                    return false;
                }
                if (EdfHdrBlockList[handle].bdfplus == 1 && EdfHdrBlockList[handle].nrAnnotChns == 0)
                {
                    return false;
                }
                // A file with any ordinary signal, or any plain EDF/BDF file, needs a record
                // duration of at least 1e-7 s; only an annotation-only plus file may use zero.
                if (signals != EdfHdrBlockList[handle].nrAnnotChns || EdfHdrBlockList[handle].edfplus == 0 && EdfHdrBlockList[handle].bdfplus == 0)
                {
                    if (EdfHdrBlockList[handle].dataRecordDuration < 1e-07)
                    {
                        return false;
                    }
                }

                //'変換器
                offset = signals * 16;
                // Transducer text starts at 16 × signals, 80 bytes per signal; for annotation
                // signals in plus files it must be all spaces.
                for (sig = 0; sig < signals; sig++)
                {
                    chars = GetEdfHeaderChars(buff, offset + 80 * sig, 80);
                    for (i = 0; i < 80; i++)
                    {
                        EdfSignalParamBlockList[handle][sig].transducer[i] = chars[i];
                    }
                    if (EdfHdrBlockList[handle].edfplus == 1 || EdfHdrBlockList[handle].bdfplus == 1)
                    {
                        if (EdfSignalParamBlockList[handle][sig].annotation == 1)
                        {
                            for (i = 0; i < 80; i++)
                            {
                                if (EdfSignalParamBlockList[handle][sig].transducer[i] != ' ')
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                //'物理単位
                offset = signals * 96;
                // Physical dimension text starts at 96 × signals, 8 bytes per signal.
                for (sig = 0; sig < signals; sig++)
                {
                    chars = GetEdfHeaderChars(buff, offset + 8 * sig, 8);
                    for (i = 0; i < 8; i++)
                    {
                        EdfSignalParamBlockList[handle][sig].physdimension[i] = chars[i];
                    }
                }

                //'物理最小
                offset = signals * 104;
                // Physical minimum starts at 104 × signals, parsed by MyCsBase.StrToDouble.
                for (sig = 0; sig < signals; sig++)
                {
                    text = new string(GetEdfHeaderChars(buff, offset + 8 * sig, 8));
                    dvalue = MyCsBase.StrToDouble(text);
                    EdfSignalParamBlockList[handle][sig].physMin = dvalue;
                }

                //'物理最大
                offset = signals * 112;
                for (sig = 0; sig < signals; sig++)
                {
                    text = new string(GetEdfHeaderChars(buff, offset + 8 * sig, 8));
                    dvalue = MyCsBase.StrToDouble(text);
                    EdfSignalParamBlockList[handle][sig].physMax = dvalue;
                    // Equal physical limits are rejected because bitvalue would then be zero.
                    if (EdfSignalParamBlockList[handle][sig].physMin == EdfSignalParamBlockList[handle][sig].physMax)
                    {
                        return false;
                    }
                }

                //'ディジタル最小
                offset = signals * 120;
                for (sig = 0; sig < signals; sig++)
                {
                    text = new string(GetEdfHeaderChars(buff, offset + 8 * sig, 8));
                    value = MyCsBase.StrToInt(text);
                    // Digital minimum starts at 120 × signals. Annotation signals must use the
                    // full minimum of their sample width, -32768 for EDF+ or -8388608 for BDF+.
                    if (EdfHdrBlockList[handle].edfplus == 1 && EdfSignalParamBlockList[handle][sig].annotation == 1 && value != -32768)
                    {
                        return false;
                    }
                    if (EdfHdrBlockList[handle].bdfplus == 1 && EdfSignalParamBlockList[handle][sig].annotation == 1 && value != -8388608)
                    {
                        return false;
                    }
                    // Ordinary values must fit the sample width: 16-bit signed for EDF, 24-bit
                    // signed for BDF.
                    if (EdfHdrBlockList[handle].edf == 1)
                    {
                        if (value > 32767 || value < -32768)
                        {
                            return false;
                        }
                    }
                    if (EdfHdrBlockList[handle].bdf == 1)
                    {
                        if (value > 8388607 || value < -8388608)
                        {
                            return false;
                        }
                    }
                    EdfSignalParamBlockList[handle][sig].digMin = value;
                }

                //'ディジタル最大
                offset = signals * 128;
                for (sig = 0; sig < signals; sig++)
                {
                    text = new string(GetEdfHeaderChars(buff, offset + 8 * sig, 8));
                    value = MyCsBase.StrToInt(text);
                    // Digital maximum starts at 128 × signals; annotation signals must use 32767
                    // or 8388607.
                    if (EdfHdrBlockList[handle].edfplus == 1 && EdfSignalParamBlockList[handle][sig].annotation == 1 && value != 32767)
                    {
                        return false;
                    }
                    if (EdfHdrBlockList[handle].bdfplus == 1 && EdfSignalParamBlockList[handle][sig].annotation == 1 && value != 8388607)
                    {
                        return false;
                    }
                    // EDF values must fit 16 bits; every other file type is checked against the
                    // 24-bit range.
                    if (EdfHdrBlockList[handle].edf == 1)
                    {
                        if (value > 32767 || value < -32768)
                        {
                            return false;
                        }
                    }
                    else if (value > 8388607 || value < -8388608)
                    {
                        return false;
                    }
                    EdfSignalParamBlockList[handle][sig].digMax = value;
                    // digMax must exceed digMin, which keeps the bitvalue divisor positive.
                    if (EdfSignalParamBlockList[handle][sig].digMax < EdfSignalParamBlockList[handle][sig].digMin + 1)
                    {
                        return false;
                    }
                }

                //'プレフィルタ
                offset = signals * 136;
                for (sig = 0; sig < signals; sig++)
                {
                    chars = GetEdfHeaderChars(buff, offset + 80 * sig, 80);
                    for (i = 0; i < 80; i++)
                    {
                        EdfSignalParamBlockList[handle][sig].prefilter[i] = chars[i];
                    }
                    // Prefilter text starts at 136 × signals, 80 bytes per signal; for annotation
                    // signals in plus files it must be all spaces.
                    if (EdfHdrBlockList[handle].edfplus == 1 || EdfHdrBlockList[handle].bdfplus == 1)
                    {
                        if (EdfSignalParamBlockList[handle][sig].annotation == 1)
                        {
                            for (i = 0; i < 80; i++)
                            {
                                if (EdfSignalParamBlockList[handle][sig].prefilter[i] != ' ')
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                //'データレコード内のサンプル数
                EdfHdrBlockList[handle].recordsize = 0;
                // Samples per record start at 216 × signals. Each must be at least 1, and their
                // sum becomes the record size before the byte width is applied.
                offset = signals * 216;
                for (sig = 0; sig < signals; sig++)
                {
                    text = new string(GetEdfHeaderChars(buff, offset + 8 * sig, 8));
                    value = MyCsBase.StrToInt(text);
                    if (value < 1)
                    {
                        return false;
                    }
                    EdfSignalParamBlockList[handle][sig].smpPerRecord = value;
                    EdfHdrBlockList[handle].recordsize += value;
                }
                // BDF samples take 3 bytes and EDF samples 2, so two signals of 256 and 10 samples
                // give an EDF record of 532 bytes. A BDF record above 15728640 bytes or an EDF
                // record above 10485760 bytes is rejected.
                if (EdfHdrBlockList[handle].bdf == 1)
                {
                    EdfHdrBlockList[handle].recordsize *= 3;
                    if (EdfHdrBlockList[handle].recordsize > 15728640)
                    {
                        return false;
                    }
                }
                else
                {
                    EdfHdrBlockList[handle].recordsize *= 2;
                    if (EdfHdrBlockList[handle].recordsize > 10485760)
                    {
                        return false;
                    }
                }

                //'予約領域
                offset = signals * 224;
                // Per-signal reserved text starts at 224 × signals, 32 bytes each, closing the
                // 256-byte-per-signal block.
                for (sig = 0; sig < signals; sig++)
                {
                    chars = GetEdfHeaderChars(buff, offset + 32 * sig, 32);
                    for (i = 0; i < 32; i++)
                    {
                        EdfSignalParamBlockList[handle][sig].reserved[i] = chars[i];
                    }
                }

                //'EDF+/BDF+ 患者情報、記録情報
                buff = new byte[256];
                // buff now holds the signal headers, so the fixed header is read again from the
                // start to reach the patient and recording text.
                fs.Seek(0L, SeekOrigin.Begin);
                if (fs.Read(buff, 0, 256) != 256)
                {
                    return false;
                }
                // For plus files, the patient field is trimmed and split on single spaces into
                // code, sex, birthdate, name and an optional fifth token; fewer than four tokens
                // fails. Runs of spaces produce empty tokens and shift the later fields.
                if (EdfHdrBlockList[handle].edfplus == 1 || EdfHdrBlockList[handle].bdfplus == 1)
                {
                    text = new string(GetEdfHeaderChars(buff, 8, 80));
                    sub = text.Trim();
                    string[] patientFields = sub.Split(new char[] { ' ' });
                    if (patientFields.Length < 4)
                    {
                        return false;
                    }
                    EdfHdrBlockList[handle].plusPatientcode = patientFields[0];
                    EdfHdrBlockList[handle].plusGender = patientFields[1];
                    EdfHdrBlockList[handle].plusBirthdate = patientFields[2];
                    EdfHdrBlockList[handle].plusPatientName = patientFields[3];
                    if (patientFields.Length >= 5)
                    {
                        EdfHdrBlockList[handle].plusPatientAdditional = patientFields[4];
                    }
                    else
                    {
                        EdfHdrBlockList[handle].plusPatientAdditional = "";
                    }
                }
                // The recording field must have at least five tokens. Token 0 is skipped, and
                // tokens 1 to 4 give start date, admin code, technician and equipment.
                if (EdfHdrBlockList[handle].edfplus == 1 || EdfHdrBlockList[handle].bdfplus == 1)
                {
                    text = new string(GetEdfHeaderChars(buff, 88, 80));
                    sub = text.Trim();
                    string[] recordingFields = sub.Split(new char[] { ' ' });
                    if (recordingFields.Length < 5)
                    {
                        return false;
                    }
                    EdfHdrBlockList[handle].plusStartdate = recordingFields[1];
                    EdfHdrBlockList[handle].plusAdmincode = recordingFields[2];
                    EdfHdrBlockList[handle].plusTechnician = recordingFields[3];
                    EdfHdrBlockList[handle].plusEquipment = recordingFields[4];
                    // The additional recording text is everything after the fifth space, keeping
                    // its inner spaces, or empty when the field has no more text.
                    spaceCount = 0;
                    pos = -1;
                    for (i = 0; i < sub.Length; i++)
                    {
                        if (sub.Substring(i, 1) == " ")
                        {
                            spaceCount++;
                            if (spaceCount == 5)
                            {
                                pos = i + 1;
                                break;
                            }
                        }
                    }
                    if (pos != -1)
                    {
                        if (pos < sub.Length)
                        {
                            EdfHdrBlockList[handle].plusRecordingAdditional = sub.Substring(pos);
                        }
                        else
                        {
                            EdfHdrBlockList[handle].plusRecordingAdditional = "";
                        }
                    }
                    else
                    {
                        EdfHdrBlockList[handle].plusRecordingAdditional = "";
                    }
                }

                //'ファイルサイズの確認
                EdfHdrBlockList[handle].hdrsize = signals * 256 + 256;
                // The file length must equal header size plus records × record size; the example
                // record of 532 bytes with 60 records and a 768-byte header needs exactly 32688
                // bytes.
                if (fs.Length != EdfHdrBlockList[handle].recordsize * EdfHdrBlockList[handle].datarecords + EdfHdrBlockList[handle].hdrsize)
                {
                    return false;
                }

                //'信号のバッファオフセット、変換係数
                pos = 0;
                // Second pass over the signals: byte offsets within a record are assigned
                // cumulatively, so in the example signal 0 starts at 0 and signal 1 at 512.
                for (sig = 0; sig < signals; sig++)
                {
                    EdfSignalParamBlockList[handle][sig].bufOffset = pos;
                    if (EdfHdrBlockList[handle].bdf == 1)
                    {
                        pos += EdfSignalParamBlockList[handle][sig].smpPerRecord * 3;
                    }
                    else
                    {
                        pos += EdfSignalParamBlockList[handle][sig].smpPerRecord * 2;
                    }
                    // Physical scale: -100..100 mapped to -32768..32767 gives bitvalue 200 /
                    // 65535.
                    EdfSignalParamBlockList[handle][sig].bitvalue = (EdfSignalParamBlockList[handle][sig].physMax - EdfSignalParamBlockList[handle][sig].physMin) / (EdfSignalParamBlockList[handle][sig].digMax - EdfSignalParamBlockList[handle][sig].digMin);
                    // offset = physMax / bitvalue - digMax. In the example this is 32767.5 - 32767
                    // = 0.5, so digital 32767 maps to bitvalue × 32767.5 = 100 and -32768 to -100.
                    EdfSignalParamBlockList[handle][sig].offset = EdfSignalParamBlockList[handle][sig].physMax / EdfSignalParamBlockList[handle][sig].bitvalue - EdfSignalParamBlockList[handle][sig].digMax;
                }
            }
            return true;
        }

        //'EDFファイルの物理値データの読込
        public static bool LoadPhysicalDataEdfFile(int edfHandle, int gchanIndex)
        {
            // Reads every ordinary signal into group gchanIndex, one channel per signal index,
            // asking for all its samples. Each signal continues from its own samplePntr, and the
            // readers' status values are not checked.
            for (int sig = 0; sig < EdfHdrList[edfHandle].edfsignals; sig++)
            {
                // smpInFile is narrowed to int, which is the type the sample reader takes for its
                // count.
                int smpNum = (int)EdfSignalParamList[edfHandle][sig].smpInFile;
                EdfreadPhysicalSamples(edfHandle, gchanIndex, sig, smpNum);
            }
            return true;
        }

        //'物理値サンプルの読込
        public static int EdfreadPhysicalSamples(int handle, int gchanIndex, int edfsignal, int n)
        {
            // Appends up to n physical values of one ordinary signal to channel edfsignal of group
            // gchanIndex, starting at the signal's samplePntr. It returns the number read, 0 when
            // nothing is left, or -1 for bad arguments or a short read.
            int sampleBytes = 2;
            int i, k, channel;
            double bitvalue, offset;
            long smpInFile, filePos, smpPntr, smpPerRecord, jump;
            int value24;
            short value16;
            byte[] buff16 = new byte[2];
            byte[] buff24 = new byte[4];
            // The handle must be in range, open and not in write mode, and edfsignal must index an
            // ordinary (non-annotation) signal.
            if (handle < 0)
            {
                return -1;
            }
            if (handle >= EDFLIB_MAXFILES)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].handle == -1)
            {
                return -1;
            }
            if (edfsignal < 0)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].writemode == 1)
            {
                return -1;
            }
            if (edfsignal >= EdfHdrBlockList[handle].edfsignals - EdfHdrBlockList[handle].nrAnnotChns)
            {
                return -1;
            }
            // Converts the caller's signal number to the raw header index through mappedSignals.
            channel = EdfHdrBlockList[handle].mappedSignals[edfsignal];
            if (n < 0)
            {
                return -1;
            }
            // A request for zero samples returns 0 without touching the file.
            if (n == 0)
            {
                return 0;
            }
            // Sample width follows the base format: 2 bytes for EDF, 3 for BDF.
            if (EdfHdrBlockList[handle].edf == 1)
            {
                sampleBytes = 2;
            }
            if (EdfHdrBlockList[handle].bdf == 1)
            {
                sampleBytes = 3;
            }
            // Requests past the end are cut down to what is left. With 15360 samples and the
            // pointer at 15000, asking for 1000 reads 360.
            smpInFile = EdfSignalParamBlockList[handle][channel].smpPerRecord * EdfHdrBlockList[handle].datarecords;
            if (EdfSignalParamBlockList[handle][channel].samplePntr + n > smpInFile)
            {
                n = (int)(smpInFile - EdfSignalParamBlockList[handle][channel].samplePntr);
                if (n == 0)
                {
                    return 0;
                }
                if (n < 0)
                {
                    return -1;
                }
            }
            double physValue;
            // The file is opened and closed on every call; only samplePntr carries position
            // between calls.
            using (FileStream fs = new FileStream(EdfHdrBlockList[handle].fname, FileMode.Open, FileAccess.Read))
            {
                // File position of the next sample: header size, plus whole records before it ×
                // record size, plus the signal's offset within a record, plus its index within the
                // record × sample width.
                filePos = EdfHdrBlockList[handle].hdrsize;
                // Record index is samplePntr / smpPerRecord. With pointer 300, 256 samples per
                // record, 532-byte records and a 768-byte header, record 1 starts at 1300.
                filePos += EdfSignalParamBlockList[handle][channel].samplePntr / EdfSignalParamBlockList[handle][channel].smpPerRecord * EdfHdrBlockList[handle].recordsize;
                filePos += EdfSignalParamBlockList[handle][channel].bufOffset;
                // Within the record, 300 % 256 = 44 samples × 2 bytes adds 88, giving file
                // position 1388 for a signal at offset 0.
                filePos += EdfSignalParamBlockList[handle][channel].samplePntr % EdfSignalParamBlockList[handle][channel].smpPerRecord * sampleBytes;
                fs.Seek(filePos, SeekOrigin.Begin);
                smpPntr = EdfSignalParamBlockList[handle][channel].samplePntr;
                smpPerRecord = EdfSignalParamBlockList[handle][channel].smpPerRecord;
                // After a signal's last sample in one record, the stream skips the rest of that
                // record, i.e. the other signals; in the example 532 - 512 = 20 bytes.
                jump = EdfHdrBlockList[handle].recordsize - smpPerRecord * sampleBytes;
                bitvalue = EdfSignalParamBlockList[handle][channel].bitvalue;
                offset = EdfSignalParamBlockList[handle][channel].offset;
                if (EdfHdrBlockList[handle].edf == 1)
                {
                    for (i = 0; i < n; i++)
                    {
                        // The skip happens whenever the pointer lands on a record boundary, except
                        // for the first sample, which the initial Seek already positioned.
                        if (smpPntr % smpPerRecord == 0L && i != 0)
                        {
                            fs.Seek(jump, SeekOrigin.Current);
                        }
                        if (fs.Read(buff16, 0, sampleBytes) < sampleBytes)
                        {
                            return -1;
                        }
                        // BitConverter decodes the two bytes in the machine's byte order.
                        value16 = BitConverter.ToInt16(buff16, 0);
                        // Physical value = bitvalue × (offset + digital), using the factors
                        // computed at header time.
                        physValue = bitvalue * (offset + value16);
                        MsrChannel.AppendChannelData(gchanIndex, edfsignal, physValue, 0, 0);
                        smpPntr++;
                    }
                }
                if (EdfHdrBlockList[handle].bdf == 1)
                {
                    for (i = 0; i < n; i++)
                    {
                        // The BDF loop follows the same position and record-skip logic with 3-byte
                        // samples.
                        if (smpPntr % smpPerRecord == 0L && i != 0)
                        {
                            fs.Seek(jump, SeekOrigin.Current);
                        }
                        // The 4-byte buffer is cleared so the unused top byte does not carry a
                        // previous value.
                        for (k = 0; k < 4; k++)
                        {
                            buff24[k] = 0;
                        }
                        if (fs.Read(buff24, 0, 3) < 3)
                        {
                            return -1;
                        }
                        // Sign extension: if the top bit of the third byte is set, the fourth byte
                        // becomes 255, so bytes FF FF FF read as -1 and 00 00 80 as -8388608.
                        if ((buff24[2] & 128) != 0)
                        {
                            buff24[3] = 255;
                        }
                        else
                        {
                            buff24[3] = 0;
                        }
                        value24 = BitConverter.ToInt32(buff24, 0);
                        physValue = bitvalue * (offset + value24);
                        MsrChannel.AppendChannelData(gchanIndex, edfsignal, physValue, 0, 0);
                        smpPntr++;
                    }
                }
                // The advanced pointer is saved so the next call continues after the last sample
                // read.
                EdfSignalParamBlockList[handle][channel].samplePntr = smpPntr;
            }
            return n;
        }

        //'ディジタル値サンプルの読込
        public static int EdfreadDigitalSamples(int handle, int edfsignal, int n, int[] buff)
        {
            // Same checks, clamping, positioning and record skipping as EdfreadPhysicalSamples,
            // but the raw digital values go into the caller's array. buff must hold at least n
            // entries.
            int sampleBytes = 2;
            int i, k, channel;
            long smpInFile, filePos, smpPntr, smpPerRecord, jump;
            int value24;
            short value16;
            byte[] buff16 = new byte[2];
            byte[] buff24 = new byte[4];
            if (handle < 0)
            {
                return -1;
            }
            if (handle >= EDFLIB_MAXFILES)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].handle == -1)
            {
                return -1;
            }
            if (edfsignal < 0)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].writemode == 1)
            {
                return -1;
            }
            if (edfsignal >= EdfHdrBlockList[handle].edfsignals - EdfHdrBlockList[handle].nrAnnotChns)
            {
                return -1;
            }
            channel = EdfHdrBlockList[handle].mappedSignals[edfsignal];
            if (n < 0)
            {
                return -1;
            }
            if (n == 0)
            {
                return 0;
            }
            if (EdfHdrBlockList[handle].edf == 1)
            {
                sampleBytes = 2;
            }
            if (EdfHdrBlockList[handle].bdf == 1)
            {
                sampleBytes = 3;
            }
            smpInFile = EdfSignalParamBlockList[handle][channel].smpPerRecord * EdfHdrBlockList[handle].datarecords;
            if (EdfSignalParamBlockList[handle][channel].samplePntr + n > smpInFile)
            {
                n = (int)(smpInFile - EdfSignalParamBlockList[handle][channel].samplePntr);
                if (n == 0)
                {
                    return 0;
                }
                if (n < 0)
                {
                    return -1;
                }
            }
            using (FileStream fs = new FileStream(EdfHdrBlockList[handle].fname, FileMode.Open, FileAccess.Read))
            {
                filePos = EdfHdrBlockList[handle].hdrsize;
                filePos += EdfSignalParamBlockList[handle][channel].samplePntr / EdfSignalParamBlockList[handle][channel].smpPerRecord * EdfHdrBlockList[handle].recordsize;
                filePos += EdfSignalParamBlockList[handle][channel].bufOffset;
                filePos += EdfSignalParamBlockList[handle][channel].samplePntr % EdfSignalParamBlockList[handle][channel].smpPerRecord * sampleBytes;
                fs.Seek(filePos, SeekOrigin.Begin);
                smpPntr = EdfSignalParamBlockList[handle][channel].samplePntr;
                smpPerRecord = EdfSignalParamBlockList[handle][channel].smpPerRecord;
                jump = EdfHdrBlockList[handle].recordsize - smpPerRecord * sampleBytes;
                if (EdfHdrBlockList[handle].edf == 1)
                {
                    for (i = 0; i < n; i++)
                    {
                        if (smpPntr % smpPerRecord == 0L && i != 0)
                        {
                            fs.Seek(jump, SeekOrigin.Current);
                        }
                        if (fs.Read(buff16, 0, sampleBytes) < sampleBytes)
                        {
                            return -1;
                        }
                        value16 = BitConverter.ToInt16(buff16, 0);
                        // The raw 16-bit value is stored without scaling.
                        buff[i] = value16;
                        smpPntr++;
                    }
                }
                if (EdfHdrBlockList[handle].bdf == 1)
                {
                    for (i = 0; i < n; i++)
                    {
                        if (smpPntr % smpPerRecord == 0L && i != 0)
                        {
                            fs.Seek(jump, SeekOrigin.Current);
                        }
                        for (k = 0; k < 4; k++)
                        {
                            buff24[k] = 0;
                        }
                        if (fs.Read(buff24, 0, 3) < 3)
                        {
                            return -1;
                        }
                        if ((buff24[2] & 128) != 0)
                        {
                            buff24[3] = 255;
                        }
                        else
                        {
                            buff24[3] = 0;
                        }
                        value24 = BitConverter.ToInt32(buff24, 0);
                        // The sign-extended 24-bit value is stored without scaling.
                        buff[i] = value24;
                        smpPntr++;
                    }
                }
                // The pointer is shared with EdfreadPhysicalSamples, so mixing the two readers on
                // one signal continues from a common position.
                EdfSignalParamBlockList[handle][channel].samplePntr = smpPntr;
            }
            return n;
        }

        //'アノンテーションの取得
        public static int EdfGetAnnotation(int handle, int n, ref structEdfAnnotation annot)
        {
            // The output is cleared first, so every -1 return leaves onset 0 and empty texts.
            annot.onset = 0L;
            annot.duration = "";
            annot.annotation = "";
            if (handle < 0)
            {
                return -1;
            }
            if (handle >= EDFLIB_MAXFILES)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].handle == -1)
            {
                return -1;
            }
            if (EdfHdrBlockList[handle].writemode == 1)
            {
                return -1;
            }
            if (n < 0)
            {
                return -1;
            }
            // Only annotations already collected during open are available; n must be below
            // annotsInFile.
            if (n >= EdfHdrBlockList[handle].annotsInFile)
            {
                return -1;
            }
            // The copied fields come from AnnotationsBlockList as filled by EdflibGetAnnotations.
            annot.onset = AnnotationsBlockList[handle][n].onset;
            annot.duration = AnnotationsBlockList[handle][n].duration;
            annot.annotation = AnnotationsBlockList[handle][n].annotation;
            return 0;
        }

        //'アノンテーションの読込
        public static int EdflibGetAnnotations(int hdl, int readAnnotations)
        {
            // Walks every data record and parses the time-stamped annotation lists (TALs) held in
            // each annotation signal. It validates record time-keeping and appends annotations to
            // AnnotationsBlockList[hdl]. It returns 0 on success and 9 on the first format error.
            int rec, i, k, bufOffset;
            int annot;
            int pos, edfsignals, datarecords, recordsize, discontinuous;
            int[] annotChannels = new int[EDFLIB_MAXSIGNALS];
            int nrAnnotChns, bytesInSignal, onset, duration, durationStart, zero, maxTalLen, error, annotsInSignal, annotsInTal;
            int sampleBytes = 2;
            byte[] scratchpad, recordBuff, timeInTxt, durationInTxt;
            long dataRecordDuration, prevElapsedTime;
            long elapsedTime = 0L;
            string text;
            // edfsignals here is the raw count including annotation signals, which is the count
            // the header size depends on.
            edfsignals = EdfHdrBlockList[hdl].edfsignals;
            recordsize = EdfHdrBlockList[hdl].recordsize;
            nrAnnotChns = EdfHdrBlockList[hdl].nrAnnotChns;
            datarecords = (int)EdfHdrBlockList[hdl].datarecords;
            dataRecordDuration = EdfHdrBlockList[hdl].longDataRecordDuration;
            discontinuous = EdfHdrBlockList[hdl].discontinuous;
            for (i = 0; i < EDFLIB_MAXSIGNALS; i++)
            {
                annotChannels[i] = EdfHdrBlockList[hdl].annotCh[i];
            }
            // Annotation samples are 2 bytes in EDF+ and 3 in BDF+, so a signal's byte length is
            // samples × this width.
            if (EdfHdrBlockList[hdl].edfplus == 1)
            {
                sampleBytes = 2;
            }
            if (EdfHdrBlockList[hdl].bdfplus == 1)
            {
                sampleBytes = 3;
            }
            // One buffer holds a whole data record; each annotation signal is then read from it at
            // its bufOffset.
            recordBuff = new byte[recordsize];
            // The working buffers must hold the longest annotation signal, with at least 128 bytes
            // and 3 spare.
            maxTalLen = 0;
            for (i = 0; i < nrAnnotChns; i++)
            {
                if (maxTalLen < EdfSignalParamBlockList[hdl][annotChannels[i]].smpPerRecord * sampleBytes)
                {
                    maxTalLen = EdfSignalParamBlockList[hdl][annotChannels[i]].smpPerRecord * sampleBytes;
                }
            }
            if (maxTalLen < 128)
            {
                maxTalLen = 128;
            }
            scratchpad = new byte[maxTalLen + 3];
            timeInTxt = new byte[maxTalLen + 3];
            durationInTxt = new byte[maxTalLen + 3];
            using (FileStream fs = new FileStream(EdfHdrBlockList[hdl].fname, FileMode.Open, FileAccess.Read))
            {
                // Data records start right after the header, (raw signals + 1) × 256 bytes from
                // the start.
                fs.Seek((long)((edfsignals + 1) * 256), SeekOrigin.Begin);
                prevElapsedTime = 0L;
                for (rec = 0; rec < datarecords; rec++)
                {
                    // Records are read one after another into recordBuff; the Read return value is
                    // not checked.
                    fs.Read(recordBuff, 0, recordsize);
                    error = 0;
                    // Each annotation signal in the record is parsed with fresh state; any error
                    // is checked after the signal and aborts the whole parse.
                    for (annot = 0; annot < nrAnnotChns; annot++)
                    {
                        pos = 0;
                        zero = 0;
                        onset = 0;
                        duration = 0;
                        durationStart = 0;
                        scratchpad[0] = 0;
                        annotsInTal = 0;
                        annotsInSignal = 0;
                        bufOffset = EdfSignalParamBlockList[hdl][annotChannels[annot]].bufOffset;
                        bytesInSignal = EdfSignalParamBlockList[hdl][annotChannels[annot]].smpPerRecord * sampleBytes;
                        // An annotation signal must end with a zero byte; otherwise error 5.
                        if (recordBuff[bufOffset + bytesInSignal - 1] != 0)
                        {
                            error = 5;
                        }
                        else
                        {
                            bool timeKeepingError = false;
                            //'タイムキーピング TAL
                            if (annot == 0)
                            {
                                // error starts at 1 and is cleared only when the double 20 is
                                // found, so a signal without one makes the parse fail.
                                error = 1;
                                // Stops two bytes short so the look-ahead at i + 1 stays inside
                                // the signal and the last byte stays the required zero.
                                for (i = 0; i < bytesInSignal - 2; i++)
                                {
                                    scratchpad[i] = recordBuff[bufOffset + i];
                                    if (scratchpad[i] != 20)
                                    {
                                        continue;
                                    }
                                    if (recordBuff[bufOffset + i + 1] != 20)
                                    {
                                        error = 6;
                                        timeKeepingError = true;
                                        break;
                                    }
                                    // The first 20 is replaced by 0 to end the onset text before
                                    // it is validated and converted.
                                    scratchpad[i] = 0;
                                    if (EdflibIsOnsetNumber(scratchpad) != 0)
                                    {
                                        error = 36;
                                        timeKeepingError = true;
                                        break;
                                    }
                                    // The onset text becomes 100 ns units; "+12.5" gives
                                    // 125,000,000.
                                    elapsedTime = EdflibGetLongTime(scratchpad);
                                    if (rec != 0)
                                    {
                                        // For later records, a discontinuous file only needs time
                                        // to move forward by at least one record duration (error
                                        // 4). A continuous file needs exactly one record duration
                                        // between records (error 3), e.g. 10,000,000 for
                                        // one-second records.
                                        if (discontinuous != 0)
                                        {
                                            if (elapsedTime - prevElapsedTime < dataRecordDuration)
                                            {
                                                error = 4;
                                                timeKeepingError = true;
                                                break;
                                            }
                                        }
                                        else if (elapsedTime - prevElapsedTime != dataRecordDuration)
                                        {
                                            error = 3;
                                            timeKeepingError = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The first record's onset must be under one second (error
                                        // 2) and becomes the sub-second start offset.
                                        if (elapsedTime >= EDFLIB_TIME_DIMENSION)
                                        {
                                            error = 2;
                                            timeKeepingError = true;
                                            break;
                                        }
                                        EdfHdrBlockList[hdl].starttimeOffset = elapsedTime;
                                    }
                                    prevElapsedTime = elapsedTime;
                                    error = 0;
                                    break;
                                }
                            }
                            //'アノンテーション TAL
                            if (!timeKeepingError)
                            {
                                // Second pass over the whole signal, copying bytes into
                                // scratchpad. A 0 ends a TAL, 21 ends the onset and starts a
                                // duration, and 20 ends a field or an annotation text.
                                for (i = 0; i < bytesInSignal; i++)
                                {
                                    scratchpad[pos] = recordBuff[bufOffset + i];
                                    if (scratchpad[pos] == 0)
                                    {
                                        // The first 0 after TAL content must follow a 20 (error
                                        // 33) and resets the per-TAL state; further zeros are
                                        // padding.
                                        if (zero == 0)
                                        {
                                            if (i != 0 && recordBuff[bufOffset + i - 1] != 20)
                                            {
                                                error = 33;
                                                break;
                                            }
                                            pos = 0;
                                            onset = 0;
                                            duration = 0;
                                            durationStart = 0;
                                            scratchpad[0] = 0;
                                            annotsInTal = 0;
                                        }
                                        zero++;
                                    }
                                    else
                                    {
                                        // Non-zero bytes after two or more zeros are rejected
                                        // (error 34).
                                        if (zero > 1)
                                        {
                                            error = 34;
                                            break;
                                        }
                                        zero = 0;
                                        if (scratchpad[pos] == 20 || scratchpad[pos] == 21)
                                        {
                                            // A duration marker 21 is only valid right after the
                                            // onset, before any duration or annotation in the same
                                            // TAL (error 35).
                                            if (scratchpad[pos] == 21)
                                            {
                                                if (duration != 0 || durationStart != 0 || onset != 0 || annotsInTal != 0)
                                                {
                                                    error = 35;
                                                    break;
                                                }
                                                durationStart = 1;
                                            }
                                            // A 20 after the onset, with no duration pending, ends
                                            // one annotation text.
                                            if (scratchpad[pos] == 20 && onset != 0 && durationStart == 0)
                                            {
                                                // The very first annotation of the first annotation
                                                // signal in each record is the time-keeping entry
                                                // and is not stored; every other one is.
                                                if (annot != 0 || annotsInSignal != 0)
                                                {
                                                    if (pos >= 0)
                                                    {
                                                        // Storage grows by EDFLIB_ANNOT_MEMBLOCKSZ entries
                                                        // whenever it is full. Array.Resize also creates the
                                                        // array on first use, when it is still null.
                                                        if (EdfHdrBlockList[hdl].annotsInFile >= EdfHdrBlockList[hdl].annotlistSz)
                                                        {
                                                            Array.Resize(ref AnnotationsBlockList[hdl], EdfHdrBlockList[hdl].annotlistSz + EDFLIB_ANNOT_MEMBLOCKSZ);
                                                            EdfHdrBlockList[hdl].annotlistSz += EDFLIB_ANNOT_MEMBLOCKSZ;
                                                        }
                                                        AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile].annotation = "";
                                                        // The duration text is stored only if this TAL
                                                        // carried one; the onset comes from the TAL's saved
                                                        // onset text, shared by every annotation in the TAL.
                                                        if (duration != 0)
                                                        {
                                                            text = MyCsBase.ConvertToStringFromByte(durationInTxt);
                                                            AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile].duration = text;
                                                        }
                                                        else
                                                        {
                                                            AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile].duration = "";
                                                        }
                                                        scratchpad[pos] = 0;     //'区切りの位置で文字列を終える
                                                        text = MyCsBase.ConvertToStringFromByte(scratchpad);
                                                        AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile].annotation = text;
                                                        AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile].onset = EdflibGetLongTime(timeInTxt);
                                                        EdfHdrBlockList[hdl].annotsInFile++;
                                                        // In mode 1, with a single annotation signal, an
                                                        // annotation starting with "Recording ends" stops
                                                        // scanning the rest of this signal in this record.
                                                        if (readAnnotations == EDFLIB_READ_ANNOTATIONS)
                                                        {
                                                            text = AnnotationsBlockList[hdl][EdfHdrBlockList[hdl].annotsInFile - 1].annotation;
                                                            if (text != null && text.StartsWith("Recording ends", StringComparison.Ordinal) && nrAnnotChns == 1)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Counters move on and pos resets so the next
                                                // annotation text starts at scratchpad[0].
                                                annotsInTal++;
                                                annotsInSignal++;
                                                pos = 0;
                                                continue;
                                            }
                                            // The first separator of a TAL ends its onset text,
                                            // which must pass EdflibIsOnsetNumber (error 36) and
                                            // is saved in timeInTxt for the annotations that
                                            // follow.
                                            if (onset == 0)
                                            {
                                                scratchpad[pos] = 0;     //'区切りの位置で文字列を終える
                                                if (EdflibIsOnsetNumber(scratchpad) != 0)
                                                {
                                                    error = 36;
                                                    break;
                                                }
                                                onset = 1;
                                                pos = 0;
                                                MyCsBase.StrCpy(timeInTxt, scratchpad);
                                                continue;
                                            }
                                            // A 20 while a duration is pending ends the duration
                                            // text, which must pass EdflibIsDurationNumber (error
                                            // 37).
                                            if (durationStart != 0)
                                            {
                                                scratchpad[pos] = 0;
                                                if (EdflibIsDurationNumber(scratchpad) != 0)
                                                {
                                                    error = 37;
                                                    break;
                                                }
                                                // At most 15 duration characters are kept. Bytes
                                                // outside the printable range 32 to 126 become byte
                                                // 46, the ASCII period, and a 0 ends the copy.
                                                for (k = 0; k < pos; k++)
                                                {
                                                    if (k == 15)
                                                    {
                                                        break;
                                                    }
                                                    durationInTxt[k] = scratchpad[k];
                                                    if (durationInTxt[k] < 32 || durationInTxt[k] > 126)
                                                    {
                                                        durationInTxt[k] = 46;
                                                    }
                                                }
                                                durationInTxt[k] = 0;
                                                duration = 1;
                                                durationStart = 0;
                                                pos = 0;
                                                continue;
                                            }
                                        }
                                        pos++;
                                    }
                                }
                            }
                        }
                        // Any nonzero error code is collapsed to 9, which ReadEdfRecord turns into
                        // a format-error status.
                        if (error != 0)
                        {
                            return 9;
                        }
                    }
                }
            }
            return 0;
        }

        //'時刻文字列を100ns単位の値に変換
        public static long EdflibGetLongTime(byte[] bytebuff)
        {
            int i, len;
            int hasDot = 0;
            int dotPos = 0;
            int negative = 0;
            long value = 0L;
            long radix;
            // Parses a signed decimal seconds value into 100 ns units. An empty text would fail at
            // the sign check below, so callers pass text already checked by EdflibIsOnsetNumber.
            string text = MyCsBase.ConvertToStringFromByte(bytebuff);
            // A leading sign is stripped and remembered; unsigned text is treated as positive.
            if (text[0] == '+')
            {
                text = text.Substring(1);
            }
            else if (text[0] == '-')
            {
                negative = 1;
                text = text.Substring(1);
            }
            len = text.Length;
            // Finds the first dot; digits before it are integer seconds, digits after it the
            // fraction.
            for (i = 0; i < len; i++)
            {
                if (text[i] == '.')
                {
                    hasDot = 1;
                    dotPos = i;
                    break;
                }
            }
            if (hasDot != 0)
            {
                radix = EDFLIB_TIME_DIMENSION;
                // Integer digits are weighted from 10,000,000 for the ones place upward, so "12"
                // gives 1 × 100,000,000 + 2 × 10,000,000.
                for (i = dotPos - 1; i >= 0; i--)
                {
                    value += (text[i] - '0') * radix;
                    radix *= 10L;
                }
                // Fraction digits are weighted from 1,000,000 downward, so ".5" adds 5,000,000.
                // The eighth and later fraction digits get weight 0 and are ignored.
                radix = 1000000L;
                for (i = dotPos + 1; i < len; i++)
                {
                    value += (text[i] - '0') * radix;
                    radix /= 10L;
                }
            }
            else
            {
                // Without a dot the whole text is integer seconds; "+3" gives 30,000,000.
                radix = EDFLIB_TIME_DIMENSION;
                for (i = len - 1; i >= 0; i--)
                {
                    value += (text[i] - '0') * radix;
                    radix *= 10L;
                }
            }
            // The sign is applied last, so "-1.5" gives -15,000,000.
            if (negative != 0)
            {
                value = -value;
            }
            return value;
        }

        //'継続時間の数値形式チェック (0:正常 1:不正)
        public static int EdflibIsDurationNumber(byte[] str)
        {
            int i, len;
            int dotCount = 0;
            //'NUL までの文字列を調べる
            len = MyCsBase.ConvertToStringFromByte(str).Length;
            // Length is the text as produced by ConvertToStringFromByte, while characters are
            // checked in the raw bytes. Empty text is invalid.
            if (len == 0)
            {
                return 1;
            }
            // A dot may not be first or last: "1.5" passes, while ".5" and "1." fail.
            if (str[0] == '.' || str[len - 1] == '.')
            {
                return 1;
            }
            // Only digits and at most one dot are allowed; "1.2.3" and "1a" fail.
            for (i = 0; i < len; i++)
            {
                if (str[i] == '.')
                {
                    if (dotCount != 0)
                    {
                        return 1;
                    }
                    dotCount++;
                }
                else if (str[i] < '0' || str[i] > '9')
                {
                    return 1;
                }
            }
            return 0;
        }

        //'開始時刻の数値形式チェック (0:正常 1:不正)
        public static int EdflibIsOnsetNumber(byte[] byteBuff)
        {
            int i, len;
            int dotCount = 0;
            //'NUL までの文字列を調べる
            len = MyCsBase.ConvertToStringFromByte(byteBuff).Length;
            // An onset needs a sign plus at least one more character, so "+" alone fails.
            if (len < 2)
            {
                return 1;
            }
            // The first character must be '+' or '-'; "5" fails even though it is numeric.
            if (byteBuff[0] != '+' && byteBuff[0] != '-')
            {
                return 1;
            }
            // A dot may not directly follow the sign or end the text: "+.5" and "+5." fail.
            if (byteBuff[1] == '.' || byteBuff[len - 1] == '.')
            {
                return 1;
            }
            // The rest must be digits with at most one dot, so "+12.5" and "-0" pass.
            for (i = 1; i < len; i++)
            {
                if (byteBuff[i] == '.')
                {
                    if (dotCount != 0)
                    {
                        return 1;
                    }
                    dotCount++;
                }
                else if (byteBuff[i] < '0' || byteBuff[i] > '9')
                {
                    return 1;
                }
            }
            return 0;
        }

        //'保存設定の準備
        public static void SetupSaveFileConfig(int srcDsHandle, int destDattype)
        {
            // Copies the source dataset's identity into SaveTextConfig and always resets the
            // attribute to ReadWrite. The channel setup below runs only for the listed source data
            // types; other types leave the previous channel setup in place.
            SaveTextConfig.srcDsHandle = srcDsHandle;
            SaveTextConfig.srcCgHandle = clsDataset.Datasets[srcDsHandle].ChannelGroupHandle;
            SaveTextConfig.srcDataType = clsDataset.Datasets[srcDsHandle].DataType;
            SaveTextConfig.srcDataHandle = clsDataset.Datasets[srcDsHandle].DataTypeHandle;
            SaveTextConfig.FileAttribute = enumFileAttribute.ReadWrite;
            SaveTextConfig.srcTitle = clsDataset.Datasets[srcDsHandle].Title;
            int ch;
            double interval;
            int cg = SaveTextConfig.srcCgHandle;
            switch (SaveTextConfig.srcDataType)
            {
                case 2:
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                case 10:
                case 11:
                case 12:
                    // Channel and row counts come from the source group's GDataChannel entry.
                    SaveTextConfig.ChannelNum = MsrChannel.GDataChannel[cg].ChannelNum;
                    SaveTextConfig.DataNum = MsrChannel.GDataChannel[cg].DataNum;
                    // The group interval is converted to its default unit before inversion; an
                    // interval of 0.001 in that unit gives 1000 samples per second.
                    interval = MsrUnit.GetDefValueFromSymbol(cg, MsrChannel.GDataChannel[cg].IntervalUnit, MsrChannel.GDataChannel[cg].IntervalSymbol, MsrChannel.GDataChannel[cg].Interval);
                    SaveTextConfig.SamplingFreq = 1d / interval;
                    // Channels below the group's channel count are filled from the group and
                    // selected; all others are cleared and deselected, so a fresh setup saves
                    // every channel the group has.
                    for (ch = 0; ch < 96; ch++)
                    {
                        if (ch < MsrChannel.GDataChannel[cg].ChannelNum)
                        {
                            SaveTextConfig.ChannelName[ch] = MsrChannel.DataChannel[cg, ch].Name;
                            SaveTextConfig.ChannelUnit[ch] = MsrUnit.GetDefaultSymbolName(cg, MsrChannel.DataChannel[cg, ch].Unit);
                            SaveTextConfig.ChannelDataNum[ch] = MsrChannel.DataChannel[cg, ch].DataNumMax;
                            SaveTextConfig.ChannelSamplingFreq[ch] = 1d / interval;
                            SaveTextConfig.ChannelOn[ch] = true;
                        }
                        else
                        {
                            SaveTextConfig.ChannelName[ch] = "";
                            SaveTextConfig.ChannelUnit[ch] = "";
                            SaveTextConfig.ChannelDataNum[ch] = 0;
                            SaveTextConfig.ChannelSamplingFreq[ch] = 0d;
                            SaveTextConfig.ChannelOn[ch] = false;
                        }
                    }
                    break;
            }
            // Destination type picks the title and format defaults: types 2, 3, 5 and 6 reuse the
            // source title, while type 4 uses "Dataset" plus the 1-based dataset number.
            switch (destDattype)
            {
                case 2:
                    SaveTextConfig.destTitle = SaveTextConfig.srcTitle;
                    break;
                case 3:
                    SaveTextConfig.destTitle = SaveTextConfig.srcTitle;
                    // Type 3 also restores the text options to a header, no X column and
                    // comma-separated .csv.
                    SaveTextConfig.TextFileHeaderOn = true;
                    SaveTextConfig.XDataSaveOn = false;
                    SaveTextConfig.TextFileType = enumTextFileType.Csv;
                    SaveTextConfig.TextFileExt = enumTextFileExt.Csv;
                    break;
                case 4:
                    // Handle 0 becomes "Dataset1", and MatDatatype is set to 1.
                    SaveTextConfig.destTitle = "Dataset" + (srcDsHandle + 1).ToString();
                    SaveTextConfig.MatDatatype = 1;
                    break;
                case 5:
                    SaveTextConfig.destTitle = SaveTextConfig.srcTitle;
                    SaveTextConfig.ChartDataType = 1;
                    break;
                case 6:
                    SaveTextConfig.destTitle = SaveTextConfig.srcTitle;
                    break;
            }
        }
    }
}
