/*
 * Keeps measurement data in static tables shared by the whole program: 32 channel groups of up to
 * 96 channels, each channel holding its settings and a sample array, plus 1024 event markers per
 * group and a spare group with its own channels that the ConfigBuff methods stream. Initial resets
 * the tables. The Create and Update methods rebuild a group through CreateChannelGroup, then
 * overwrite names and units from a file header, DAQ hardware or an analysis. AppendChannelData or
 * another class fills the arrays, and GetChannelGroupDataMaxMin then sets the display range. The
 * ToByteBuff and FromByteBuff pairs stream settings through MyCsBase, and each reader must match
 * its writer's field order.
 */
using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// チャンネルデータ操作クラス
    /// Channel data operation class
    /// </summary>
    class MsrChannel
    {
        /// <summary>
        /// データ群数
        /// Number of channel group
        /// </summary>
        public const int DATA_GROUP_MAX = 32;

        /// <summary>
        /// データチャンネル数
        /// Number of data channel
        /// </summary>
        public const int DATA_CHANNEL_MAX = 96;

        /// <summary>
        /// イベント数
        /// Number of event marker
        /// </summary>
        public const int EVENTMARKER_MAX = 1024;

        /// <summary>
        /// データチャンネルサンプリング点数初期値
        /// Default sample number of data channel
        /// </summary>
        public const int DATA_CHANNEL_DEFMAX = 36;

        /// <summary>
        /// データチャンネルサンプリング点数格納域初期値
        /// Default range size of sample number of data channel
        /// </summary>
        public const int DATA_CHANNEL_DEFDNUM = 1000;

        /// <summary>
        /// 見出し表示桁数初期値
        /// Default decimal number of the heading display
        /// </summary>
        public const int DECIMAL_MAX = 9;

        /// <summary>
        /// DBL_INVAILD equals Double.MinValue. That is the most negative finite double, about
        /// -1.8e308, and not the smallest positive one, so it lies below every other finite double.
        /// </summary>
        public const double DBL_INVAILD = Double.MinValue;

        /// <summary>
        /// CgType codes: under CGTYPE_TIME a group's Interval is a step in seconds, and under
        /// CGTYPE_FREQ it is a step in hertz. CreateChannelGroup pairs them with interval unit
        /// codes 4 and 3 respectively.
        /// </summary>
        public const int CGTYPE_TIME = 0;
        public const int CGTYPE_FREQ = 1;

        /// <summary>
        /// データフォーマット
        /// Data type
        /// </summary>
        public enum enumDataType
        {
            /// <summary>
            /// ConfigToByteBuff writes these numeric values as ints, and ConfigFromByteBuff casts
            /// them back, so renumbering a member changes how saved settings are read.
            /// CreateChannel and the DAQ setup methods set Double. With None, AppendChannelData,
            /// AppendRingChannelData and GetChannelData return false.
            /// </summary>
            None = 0,
            Word = 1,
            Integer = 2,
            Double = 3,
        }

        /// <summary>
        /// チャンネルデータ構造体
        /// Channel data structure 
        /// </summary>
        public struct stChannelConfig
        {
            /// <summary>
            /// These structs are stored directly in the static arrays, so every method updates them
            /// in place through DataChannel[g, c].Field. Copying an element into a local variable
            /// and changing that copy would leave the table untouched. Enable is the gate that the
            /// append and read methods test first.
            /// </summary>
            public bool Enable;             // 有効 Enable=true、指定なし Enable=false
            public string Name;             // チャンネル名 
            public string Comment;          // コメント情報 
            public int DecmalPoint;         // 数値表示桁数
            public DateTime StartTime;      // 記録開始時刻
            public int Unit;                // 単位コードNo. 
            public int UnitSymbol;          // 工業単位コードNo. 
            public String UnitName;         // 単位名 
            public String SymbolName;       // 工業単位記号名 

            public MsrChannel.enumDataType DataType;  // データフォーマット enumDataType:None,Double,Word

            /// <summary>
            /// DataNumMax is the capacity given when DataDbl is allocated. DataNum counts the
            /// samples placed by AppendChannelData, which refuses to go past DataNumMax, so 0 &lt;=
            /// DataNum &lt;= DataNumMax holds for linear filling. Readers treat any index at or
            /// above DataNum as absent, even when the array still holds older values there.
            /// </summary>
            public int DataNumMax;          // データ配列数＝今回のデータ取得数 
            public int DataNum;             // データ取得数＝0以上で有効なデータ数
            /// <summary>
            /// Ring fields: DataWriteLast is the slot written last, or -1 before any write, and
            /// DataWriteNum counts every ring write without stopping at capacity. With DataNumMax
            /// 4, six writes go to slots 0, 1, 2, 3, 0, 1, leaving DataWriteLast 1 and DataWriteNum
            /// 6.
            /// </summary>
            public int DataWriteLast;       // データ格納位置（循環バッファ時）
            public int DataWriteNum;        // データ格納総数（循環バッファ時）
            public int DataTriggerPnt;      // トリガ位置
            /// <summary>
            /// The creation methods here allocate only DataDbl and leave DataInt and DataWord null.
            /// The getters read DataInt or DataWord when DataType is Integer or Word.
            /// </summary>
            public double[] DataDbl;        // 取得データ実数 
            public int[] DataInt;           // 取得データ整数
            public UInt16[] DataWord;       // 取得データワード
            /// <summary>
            /// After Initial, DataMax and DataMin are 10 and -10; CreateChannel sets them to 1 and
            /// -1, and ClearDataChannel sets both to 0. When GetChannelGroupDataMaxMin runs, it
            /// replaces them with the real extremes of the filled samples, including any limits
            /// copied from DAQ settings.
            /// </summary>
            public double DataMax;          // 最大値（表示スケール範囲設定） 
            public double DataMin;          // 最小値（表示スケール範囲設定） 
        }

        /// <summary>
        /// チャンネル群データ構造体
        /// Channel group data structure 
        /// </summary>
        public struct stChannelGroupConfig
        {
            /// <summary>
            /// GetEnableChannelGroup treats a group whose Enable is false as free.
            /// CreateChannelGroup and SetupChannelGroupDa set it true, and in this class only
            /// Initial clears it again.
            /// </summary>
            public bool Enable;               // 有効 Enable=true、指定なし Enable=false

            public String DataName;           // データ群名 
            public String Comment;            // データ群コメント 
            public DateTime StartTime;        // 記録開始時刻
            /// <summary>
            /// ChannelNum is the group's loop bound: channels 0 to ChannelNum-1 belong to it. The
            /// append modes of the Update methods place a new channel at index ChannelNum and then
            /// raise the count.
            /// </summary>
            public int ChannelNum;            // チャンネル数（＝配列数）：＞０がデータあり
            /// <summary>
            /// DataNum is the group's sample length. The filter, integral and function generator
            /// update paths only raise it when the new input is longer, while the FFT overwrite
            /// path sets it to the frame size outright.
            /// </summary>
            public int DataNum;               // データ数（個数Index数）
            public int CgType;                // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            /// <summary>
            /// Interval is the x step between samples: sample n sits at n × Interval. A 1 kHz
            /// source gives 0.001, so sample 250 plots at 0.25 s.
            /// </summary>
            public double Interval;           // 横軸単位1変化（時間間隔:sec、周波数:Hz）

            public int IntervalUnit;          // 単位コードNo. 
            public int IntervalSymbol;        // 工業単位コードNo. 
        }

        /// <summary>
        /// イベントマーカーデータ構造体
        /// Event marker data structure
        /// </summary>
        public struct stEventMarker
        {
            /// <summary>
            /// After Initial or ClearEventData, an unused marker slot has ChannelNum -1, Position
            /// -1 and empty Text. Position is the sample index passed to AppendEventData.
            /// </summary>
            public int ChannelNum;          // チャンネルNo. 
            public int Position;            // 位置 
            public string Text;             // テキスト
        }

        /// <summary>
        /// チャンネル群データ
        /// Channel group data
        /// </summary>
        public static stChannelGroupConfig[] GDataChannel = new stChannelGroupConfig[DATA_GROUP_MAX];

        /// <summary>
        /// チャンネル群データ（バッファ用）
        /// Channel group buffer data
        /// </summary>
        public static stChannelGroupConfig GDataChannelBuff = new stChannelGroupConfig();

        /// <summary>
        /// チャンネルデータ
        /// Channel data
        /// </summary>
        public static stChannelConfig[,] DataChannel = new stChannelConfig[DATA_GROUP_MAX, DATA_CHANNEL_MAX];

        /// <summary>
        /// チャンネルデータ（バッファ用）
        /// Channel buffer data
        /// </summary>
        public static stChannelConfig[] DataChannelBuff = new stChannelConfig[DATA_CHANNEL_MAX];

        /// <summary>
        /// イベント数
        /// Event marker count
        /// </summary>
        public static int[] EventDataCount = new int[DATA_GROUP_MAX];

        /// <summary>
        /// イベントマーカーデータ
        /// Event marker data
        /// </summary>
        public static stEventMarker[,] EventData = new stEventMarker[DATA_GROUP_MAX, EVENTMARKER_MAX];

        /// <summary>
        /// データ群データ初期化
        /// データ群態データを初期化する
        /// Initial channel group data
        /// Initial channel group
        /// </summary>
        public static void Initial()
        {
            int i, j;

            // Every group is reset. The group index goes to MsrUnit.GetDefaultSymbolNo for the
            // interval symbol, while the channel symbols below are always looked up for group 0
            // with unit code 0.
            for (i = 0; i < DATA_GROUP_MAX; i++)
            {
                GDataChannel[i].Enable = false;               // 取得データ有効 Enable=true、指定なし Enable=false
                GDataChannel[i].DataName = "";                // データ群名 
                GDataChannel[i].StartTime = DateTime.MinValue;  // 取得開始時間
                GDataChannel[i].ChannelNum = 0;               // データ群中のチャンネル数＝配列数
                GDataChannel[i].DataNum = 0;                  // データ数（個数Index数）
                GDataChannel[i].CgType = CGTYPE_TIME;         // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
                GDataChannel[i].Interval = 1.0;               // 横軸単位1変化（時間間隔:sec、周波数:Hz）
                // CreateChannelGroup also uses unit code 4 for CGTYPE_TIME, so the default
                // interval of 1.0 is labelled to match the time type set just above.
                GDataChannel[i].IntervalUnit = 4;             // 横軸単位1変化単位コードNo. 
                GDataChannel[i].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(i, 4);  // 横軸単位1変化工業単位記号コードNo. 

                for (j = 0; j < DATA_CHANNEL_MAX; j++)
                {
                    DataChannel[i, j].Enable = false;               // 有効 Enable=true、指定なし Enable=false
                    // Default names are one-based, DataCH1 to DataCH96, while the index j is
                    // zero-based.
                    DataChannel[i, j].Name = ("DataCH" + (j + 1));  // チャンネル名 
                    DataChannel[i, j].Unit = 0;                     // 単位コードNo. 
                    DataChannel[i, j].UnitSymbol = MsrUnit.GetDefaultSymbolNo(0, (int)DataChannel[i, j].Unit);  // 工業単位記号コードNo. 
                    DataChannel[i, j].Comment = "";                 // コメント情報 
                    DataChannel[i, j].DecmalPoint = 3;              // 数値表示桁数
                    DataChannel[i, j].DataType = enumDataType.None;       // データフォーマット enumDataType:None,Double,Word
                    // The sample arrays are not touched, so an older DataDbl stays referenced.
                    // With DataNum 0 and Enable false, the append and read methods return before
                    // indexing it.
                    DataChannel[i, j].DataNumMax = 0;               // データ配列数＝今回のデータ取得数
                    DataChannel[i, j].DataNum = 0;                  // データ数（個数Index数）
                    // -1 means the ring has no write yet, so the first AppendRingChannelData call
                    // lands in slot 0.
                    DataChannel[i, j].DataWriteLast = -1;           // データ格納位置（循環バッファ時）
                    DataChannel[i, j].DataWriteNum = 0;             // データ格納総数（循環バッファ時）
                    DataChannel[i, j].DataTriggerPnt = 0;           // トリガ位置
                    DataChannel[i, j].StartTime = DateTime.MinValue;  // 取得開始時間
                    DataChannel[i, j].DataMax = 10.0;               // 最大値（表示スケール範囲設定） 
                    DataChannel[i, j].DataMin = -10.0;              // 最小値（表示スケール範囲設定） 
                }
                // Markers are reset exactly as ClearEventData resets them, with the count back to
                // 0.
                EventDataCount[i] = 0;
                for (j = 0; j < EVENTMARKER_MAX; j++)
                {
                    EventData[i, j].ChannelNum = -1;
                    EventData[i, j].Position = -1;
                    EventData[i, j].Text = "";
                }
            }

            // バッファ用
            GDataChannelBuff.Enable = false;               // 取得データ有効 Enable=true、指定なし Enable=false
            // The spare group gets the same defaults, and its interval symbol is looked up for
            // group 0.
            GDataChannelBuff.DataName = "";                // データ群名 
            GDataChannelBuff.StartTime = DateTime.MinValue;  // 取得開始時間
            GDataChannelBuff.ChannelNum = 0;               // データ群中のチャンネル数＝配列数
            GDataChannelBuff.DataNum = 0;                  // データ数（個数Index数）
            GDataChannelBuff.CgType = CGTYPE_TIME;         // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            GDataChannelBuff.Interval = 1.0;               // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            GDataChannelBuff.IntervalUnit = 4;             // 横軸単位1変化単位コードNo. 
            GDataChannelBuff.IntervalSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);  // 横軸単位1変化工業単位記号コードNo. 

            for (j = 0; j < DATA_CHANNEL_MAX; j++)
            {
                DataChannelBuff[j].Enable = false;               // 有効 Enable=true、指定なし Enable=false
                DataChannelBuff[j].Name = ("DataCH" + (j + 1));  // チャンネル名 
                DataChannelBuff[j].Unit = 0;                     // 単位コードNo. 
                DataChannelBuff[j].UnitSymbol = MsrUnit.GetDefaultSymbolNo(0, (int)DataChannelBuff[j].Unit);  // 工業単位記号コードNo. 
                DataChannelBuff[j].Comment = "";                 // コメント情報 
                DataChannelBuff[j].DecmalPoint = 3;              // 数値表示桁数
                DataChannelBuff[j].DataType = enumDataType.None;       // データフォーマット enumDataType:None,Double,Word
                DataChannelBuff[j].DataNumMax = 0;               // データ配列数＝今回のデータ取得数
                DataChannelBuff[j].DataNum = 0;                  // データ数（個数Index数）
                DataChannelBuff[j].DataWriteLast = -1;           // データ格納位置（バッファ時）
                DataChannelBuff[j].DataWriteNum = 0;             // データ格納総数（バッファ時）
                DataChannelBuff[j].DataTriggerPnt = 0;           // トリガ位置
                DataChannelBuff[j].StartTime = DateTime.MinValue;  // 取得開始時間
                DataChannelBuff[j].DataMax = 10.0;               // 最大値（表示スケール範囲設定） 
                DataChannelBuff[j].DataMin = -10.0;              // 最小値（表示スケール範囲設定） 
            }
        }



        /// <summary>
        /// データ群データ８バイト域へ書き出し
        /// データ群態データを８バイトのBufferへ書き出す
        /// Channel group data to byte buffer conversion
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static int ConfigToByteBuff(int cgHandle)
        {
            int ch;
            int size;

            // MyCsBase.SaveByteCount grows with each value written. Keeping it here and
            // subtracting at the end gives the bytes this call appended: 120 before and 9000 after
            // returns 8880.
            size = MyCsBase.SaveByteCount;

            // The write order is the record layout. ConfigFromByteBuff reads the same fields in
            // the same order, so adding, removing or moving a field here needs the same change
            // there.
            MyCsBase.BoolToBinary(MsrChannel.GDataChannel[cgHandle].Enable);            // 取得データ有効 Enable=true、指定なし Enable=false
            MyCsBase.StringToBinary(MsrChannel.GDataChannel[cgHandle].DataName);        // データ群名 
            MyCsBase.StringToBinary(MsrChannel.GDataChannel[cgHandle].Comment);         // データ群コメント 
            MyCsBase.DateTimeToBinary(MsrChannel.GDataChannel[cgHandle].StartTime);     // 取得開始時間
            MyCsBase.IntToBinary(MsrChannel.GDataChannel[cgHandle].ChannelNum);         // データ群中のチャンネル数＝配列数
            MyCsBase.IntToBinary(MsrChannel.GDataChannel[cgHandle].DataNum);    // 表示対象データ部のサンプル総数＝取得データ総数
            MyCsBase.IntToBinary(MsrChannel.GDataChannel[cgHandle].CgType);             // 横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            MyCsBase.DoubleToBinary(MsrChannel.GDataChannel[cgHandle].Interval);        // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            MyCsBase.IntToBinary(MsrChannel.GDataChannel[cgHandle].IntervalUnit);       // 単位コードNo. 
            MyCsBase.IntToBinary(MsrChannel.GDataChannel[cgHandle].IntervalSymbol);     // 工業単位記号コードNo. 

            // All 96 channel slots are written, whatever ChannelNum or Enable says, so the record
            // holds settings for every slot. Channel Enable, UnitName, SymbolName and the sample
            // arrays are not part of the record.
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                MyCsBase.StringToBinary(MsrChannel.DataChannel[cgHandle, ch].Name);          // チャンネル名 
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].Unit);             // 単位コードNo. 
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].UnitSymbol);       // 工業単位記号コードNo. 
                MyCsBase.StringToBinary(MsrChannel.DataChannel[cgHandle, ch].Comment);       // コメント情報 
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DecmalPoint);      // 数値表示桁数
                // The enum is written as its int value, so the numbering in enumDataType is part
                // of the format.
                MyCsBase.IntToBinary((int)MsrChannel.DataChannel[cgHandle, ch].DataType);    // データフォーマット enumDataType:None,Double,Word
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DataNumMax);       // データ配列数＝今回のデータ取得数
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DataNum);          // データ数（個数Index数）
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DataWriteLast);    // データ格納位置（循環バッファ時）
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DataWriteNum);     // データ格納総数（循環バッファ時）
                MyCsBase.IntToBinary(MsrChannel.DataChannel[cgHandle, ch].DataTriggerPnt);   // トリガ位置
                MyCsBase.DateTimeToBinary(MsrChannel.DataChannel[cgHandle, ch].StartTime);   // 取得開始時間
                MyCsBase.DoubleToBinary(MsrChannel.DataChannel[cgHandle, ch].DataMax);       // 最大値（表示スケール範囲設定） 
                MyCsBase.DoubleToBinary(MsrChannel.DataChannel[cgHandle, ch].DataMin);       // 最小値（表示スケール範囲設定） 
            }
            size = MyCsBase.SaveByteCount - size;

            return (size);
        }
        /// <summary>
        /// データ群データ８バイト域から読み込み
        /// データ群態データを８バイトのBufferから読み込む
        /// Channel group data from byte buffer conversion
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static int ConfigFromByteBuff(int cgHandle)
        {
            int ch;
            int size;

            // This mirrors ConfigToByteBuff. MyCsBase's read position must sit at the start of a
            // record that it wrote, because one mismatched field shifts every read after it.
            // LoadByteCount before and after gives the bytes consumed.
            size = MyCsBase.LoadByteCount;

            MsrChannel.GDataChannel[cgHandle].Enable = MyCsBase.BoolFromBinary();               // 取得データ有効 Enable=true、指定なし Enable=false
            MsrChannel.GDataChannel[cgHandle].DataName = MyCsBase.StringFromBinary();           // データ群名 
            MsrChannel.GDataChannel[cgHandle].Comment = MyCsBase.StringFromBinary();            // データ群コメント 
            MsrChannel.GDataChannel[cgHandle].StartTime = MyCsBase.DateTimeFromBinary();        // 取得開始時間
            MsrChannel.GDataChannel[cgHandle].ChannelNum = MyCsBase.IntFromBinary();            // データ群中のチャンネル数＝配列数
            MsrChannel.GDataChannel[cgHandle].DataNum = MyCsBase.IntFromBinary();       // 表示対象データ部のサンプル総数＝取得データ総数
            MsrChannel.GDataChannel[cgHandle].CgType = MyCsBase.IntFromBinary();                // 横軸単位（0:sec、1:Hz）
            MsrChannel.GDataChannel[cgHandle].Interval = MyCsBase.DoubleFromBinary();           // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            MsrChannel.GDataChannel[cgHandle].IntervalUnit = MyCsBase.IntFromBinary();          // 単位コードNo. 
            MsrChannel.GDataChannel[cgHandle].IntervalSymbol = MyCsBase.IntFromBinary();        // 工業単位記号コードNo. 

            // Fields that are not in the record, such as channel Enable, UnitName, SymbolName and
            // the sample arrays, keep whatever the table held before this call.
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                MsrChannel.DataChannel[cgHandle, ch].Name = MyCsBase.StringFromBinary();            // チャンネル名 
                MsrChannel.DataChannel[cgHandle, ch].Unit = MyCsBase.IntFromBinary();               // 単位コードNo. 
                MsrChannel.DataChannel[cgHandle, ch].UnitSymbol = MyCsBase.IntFromBinary();         // 工業単位記号コードNo. 
                MsrChannel.DataChannel[cgHandle, ch].Comment = MyCsBase.StringFromBinary();         // コメント情報 
                MsrChannel.DataChannel[cgHandle, ch].DecmalPoint = MyCsBase.IntFromBinary();        // 数値表示桁数
                // The int is cast back to the enum without a range check.
                MsrChannel.DataChannel[cgHandle, ch].DataType = (MsrChannel.enumDataType)MyCsBase.IntFromBinary();      // データフォーマット enumDataType:None,Double,Word
                MsrChannel.DataChannel[cgHandle, ch].DataNumMax = MyCsBase.IntFromBinary();         // データ配列数＝今回のデータ取得数
                MsrChannel.DataChannel[cgHandle, ch].DataNum = MyCsBase.IntFromBinary();            // データ数（個数Index数）
                MsrChannel.DataChannel[cgHandle, ch].DataWriteLast = MyCsBase.IntFromBinary();      // データ格納位置（循環バッファ時）
                MsrChannel.DataChannel[cgHandle, ch].DataWriteNum = MyCsBase.IntFromBinary();       // データ格納総数（循環バッファ時）
                MsrChannel.DataChannel[cgHandle, ch].DataTriggerPnt = MyCsBase.IntFromBinary();     // トリガ位置
                MsrChannel.DataChannel[cgHandle, ch].StartTime = MyCsBase.DateTimeFromBinary();     // 取得開始時間
                MsrChannel.DataChannel[cgHandle, ch].DataMax = MyCsBase.DoubleFromBinary();         // 最大値（表示スケール範囲設定） 
                MsrChannel.DataChannel[cgHandle, ch].DataMin = MyCsBase.DoubleFromBinary();         // 最小値（表示スケール範囲設定） 
            }
            size = MyCsBase.LoadByteCount - size;

            return (size);
        }


        /// <summary>
        /// データ群データBUFF８バイト域へ書き出し
        /// データ群態データを８バイトのBufferへ書き出す
        /// Channel group Buffer data to byte buffer conversion
        /// </summary>
        /// <returns></returns>
        public static int ConfigBuffToByteBuff()
        {
            int ch;
            int size;

            // The layout matches ConfigToByteBuff field for field, but the source is the spare
            // group GDataChannelBuff and DataChannelBuff. A record written by either writer can
            // therefore be read by either reader.
            size = MyCsBase.SaveByteCount;

            MyCsBase.BoolToBinary(MsrChannel.GDataChannelBuff.Enable);          // 取得データ有効 Enable=true、指定なし Enable=false
            MyCsBase.StringToBinary(MsrChannel.GDataChannelBuff.DataName);      // データ群名 
            MyCsBase.StringToBinary(MsrChannel.GDataChannelBuff.Comment);       // データ群コメント 
            MyCsBase.DateTimeToBinary(MsrChannel.GDataChannelBuff.StartTime);   // 取得開始時間
            MyCsBase.IntToBinary(MsrChannel.GDataChannelBuff.ChannelNum);       // データ群中のチャンネル数＝配列数
            MyCsBase.IntToBinary(MsrChannel.GDataChannelBuff.DataNum);          // 表示対象データ部のサンプル総数＝取得データ総数
            MyCsBase.IntToBinary(MsrChannel.GDataChannelBuff.CgType);           // 横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            MyCsBase.DoubleToBinary(MsrChannel.GDataChannelBuff.Interval);      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            MyCsBase.IntToBinary(MsrChannel.GDataChannelBuff.IntervalUnit);     // 単位コードNo. 
            MyCsBase.IntToBinary(MsrChannel.GDataChannelBuff.IntervalSymbol);   // 工業単位記号コードNo. 

            // All 96 spare channel slots are written, in the same per-channel order as the main
            // writer.
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                MyCsBase.StringToBinary(MsrChannel.DataChannelBuff[ch].Name);             // チャンネル名 
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].Unit);                // 単位コードNo. 
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].UnitSymbol);          // 工業単位記号コードNo. 
                MyCsBase.StringToBinary(MsrChannel.DataChannelBuff[ch].Comment);          // コメント情報 
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DecmalPoint);         // 数値表示桁数
                MyCsBase.IntToBinary((int)MsrChannel.DataChannelBuff[ch].DataType);       // データフォーマット enumDataType:None,Double,Word
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DataNumMax);          // データ配列数＝今回のデータ取得数
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DataNum);             // データ数（個数Index数）
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DataWriteLast);       // データ格納位置（バッファ時）
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DataWriteNum);        // データ格納総数（バッファ時）
                MyCsBase.IntToBinary(MsrChannel.DataChannelBuff[ch].DataTriggerPnt);      // トリガ位置
                MyCsBase.DateTimeToBinary(MsrChannel.DataChannelBuff[ch].StartTime);      // 取得開始時間
                MyCsBase.DoubleToBinary(MsrChannel.DataChannelBuff[ch].DataMax);          // 最大値（表示スケール範囲設定） 
                MyCsBase.DoubleToBinary(MsrChannel.DataChannelBuff[ch].DataMin);          // 最小値（表示スケール範囲設定） 
            }
            size = MyCsBase.SaveByteCount - size;

            return (size);
        }
        /// <summary>
        /// データ群データBUFFから読み込み
        /// データ群態データをBUFFから読み込む
        /// Channel group buffer frome byte buffer conversion
        /// </summary>
        /// <returns></returns>
        public static int ConfigBuffFromByteBuff()
        {
            int ch;
            int size;

            // Fills the spare group from a record in the ConfigToByteBuff layout. Group slots 0 to
            // 31 are not touched.
            size = MyCsBase.LoadByteCount;

            MsrChannel.GDataChannelBuff.Enable = MyCsBase.BoolFromBinary();             // 取得データ有効 Enable=true、指定なし Enable=false
            MsrChannel.GDataChannelBuff.DataName = MyCsBase.StringFromBinary();         // データ群名 
            MsrChannel.GDataChannelBuff.Comment = MyCsBase.StringFromBinary();          // データ群コメント 
            MsrChannel.GDataChannelBuff.StartTime = MyCsBase.DateTimeFromBinary();      // 取得開始時間
            MsrChannel.GDataChannelBuff.ChannelNum = MyCsBase.IntFromBinary();          // データ群中のチャンネル数＝配列数
            MsrChannel.GDataChannelBuff.DataNum = MyCsBase.IntFromBinary();             // 表示対象データ部のサンプル総数＝取得データ総数
            MsrChannel.GDataChannelBuff.CgType = MyCsBase.IntFromBinary();              // 横軸単位（0:sec、1:Hz）
            MsrChannel.GDataChannelBuff.Interval = MyCsBase.DoubleFromBinary();         // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            MsrChannel.GDataChannelBuff.IntervalUnit = MyCsBase.IntFromBinary();        // 単位コードNo. 
            MsrChannel.GDataChannelBuff.IntervalSymbol = MyCsBase.IntFromBinary();      // 工業単位記号コードNo. 

            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                MsrChannel.DataChannelBuff[ch].Name = MyCsBase.StringFromBinary();            // チャンネル名 
                MsrChannel.DataChannelBuff[ch].Unit = MyCsBase.IntFromBinary();               // 単位コードNo. 
                MsrChannel.DataChannelBuff[ch].UnitSymbol = MyCsBase.IntFromBinary();         // 工業単位記号コードNo. 
                MsrChannel.DataChannelBuff[ch].Comment = MyCsBase.StringFromBinary();         // コメント情報 
                MsrChannel.DataChannelBuff[ch].DecmalPoint = MyCsBase.IntFromBinary();        // 数値表示桁数
                MsrChannel.DataChannelBuff[ch].DataType = (MsrChannel.enumDataType)MyCsBase.IntFromBinary();      // データフォーマット enumDataType:None,Double,Word
                MsrChannel.DataChannelBuff[ch].DataNumMax = MyCsBase.IntFromBinary();         // データ配列数＝今回のデータ取得数
                MsrChannel.DataChannelBuff[ch].DataNum = MyCsBase.IntFromBinary();            // データ数（個数Index数）
                MsrChannel.DataChannelBuff[ch].DataWriteLast = MyCsBase.IntFromBinary();      // データ格納位置（バッファ時）
                MsrChannel.DataChannelBuff[ch].DataWriteNum = MyCsBase.IntFromBinary();       // データ格納総数（バッファ時）
                MsrChannel.DataChannelBuff[ch].DataTriggerPnt = MyCsBase.IntFromBinary();     // トリガ位置
                MsrChannel.DataChannelBuff[ch].StartTime = MyCsBase.DateTimeFromBinary();     // 取得開始時間
                MsrChannel.DataChannelBuff[ch].DataMax = MyCsBase.DoubleFromBinary();         // 最大値（表示スケール範囲設定） 
                MsrChannel.DataChannelBuff[ch].DataMin = MyCsBase.DoubleFromBinary();         // 最小値（表示スケール範囲設定） 
            }
            size = MyCsBase.LoadByteCount - size;

            return (size);
        }


        /// <summary>
        /// イベント８バイト域へ書き出し
        /// Channel group event data to byte buffer conversion
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static int ConfigToByteBuff2(int cgHandle)
        {
            int i;
            int size;

            // The event record is the count followed by all 1024 slots as channel, position and
            // text. Slots past the count are written too, so the record size varies only with the
            // text lengths.
            size = MyCsBase.SaveByteCount;

            MyCsBase.IntToBinary(MsrChannel.EventDataCount[cgHandle]);
            for (i = 0; i < EVENTMARKER_MAX; i++)
            {
                MyCsBase.IntToBinary(MsrChannel.EventData[cgHandle, i].ChannelNum);
                MyCsBase.IntToBinary(MsrChannel.EventData[cgHandle, i].Position);
                MyCsBase.StringToBinary(MsrChannel.EventData[cgHandle, i].Text);
            }
            size = MyCsBase.SaveByteCount - size;

            return (size);
        }

        /// <summary>
        /// イベント８バイト域から読み込み
        /// Channel group event data from byte buffer conversion
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static int ConfigFromByteBuff2(int cgHandle)
        {
            int i;
            int size;

            // Reads back the record of ConfigToByteBuff2 in the same order. The count is restored
            // first and every slot is overwritten, so entries beyond the count return as they were
            // saved.
            size = MyCsBase.LoadByteCount;

            MsrChannel.EventDataCount[cgHandle] = MyCsBase.IntFromBinary();
            for (i = 0; i < EVENTMARKER_MAX; i++)
            {
                MsrChannel.EventData[cgHandle, i].ChannelNum = MyCsBase.IntFromBinary();
                MsrChannel.EventData[cgHandle, i].Position = MyCsBase.IntFromBinary();
                MsrChannel.EventData[cgHandle, i].Text = MyCsBase.StringFromBinary();
            }
            size = MyCsBase.LoadByteCount - size;

            return (size);
        }

        /// <summary>
        /// データチャンネルデータを初期化する
        /// Clear channel data
        /// </summary>
        /// <param name="gDataChannel"></param>
        /// <param name="dataChannel"></param>
        public static void ClearDataChannel(int gDataChannel, int dataChannel)
        {
            // Like Initial, a cleared channel is marked unused, but with an empty name, no arrays
            // and a 0..0 range.
            DataChannel[gDataChannel, dataChannel].Enable = false;         // 有効 Enable=true、指定なし Enable=false
            DataChannel[gDataChannel, dataChannel].Name = "";              // チャンネル名 
            DataChannel[gDataChannel, dataChannel].Comment = "";           // コメント情報 
            DataChannel[gDataChannel, dataChannel].DecmalPoint = 3;        // 数値表示桁数
            DataChannel[gDataChannel, dataChannel].DataType = enumDataType.None; // データフォーマット  enumDataType:None,Double,Word

            // With the arrays set to null, Enable false is what keeps AppendChannelData,
            // GetChannelData and the text getters from indexing them. GetChannelGroupDataMaxMin is
            // kept off them by DataNum 0.
            DataChannel[gDataChannel, dataChannel].DataDbl = null;         // 取得データ実数 
            DataChannel[gDataChannel, dataChannel].DataInt = null;        // 取得データ整数
            DataChannel[gDataChannel, dataChannel].DataWord = null;  // 取得データワード

            DataChannel[gDataChannel, dataChannel].DataNumMax = 0;         // データ配列数＝今回のデータ取得数
            DataChannel[gDataChannel, dataChannel].DataNum = 0;            // データ数（個数Index数）
            DataChannel[gDataChannel, dataChannel].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
            DataChannel[gDataChannel, dataChannel].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
            DataChannel[gDataChannel, dataChannel].DataTriggerPnt = 0;     // トリガ位置
            // Initial uses DateTime.MinValue here, but a cleared channel gets the current time.
            DataChannel[gDataChannel, dataChannel].StartTime = DateTime.Now;    // 取得開始時間
            DataChannel[gDataChannel, dataChannel].DataMax = 0.0;          // 最大値（表示スケール範囲設定） 
            DataChannel[gDataChannel, dataChannel].DataMin = 0.0;          // 最小値（表示スケール範囲設定） 
        }
        /// <summary>
        /// データグループのイベント情報 を初期化する
        /// Clear channel event data
        /// </summary>
        /// <param name="cgHandle"></param>
        public static void ClearEventData(int cgHandle)
        {
            int ch;

            // The count goes to 0, so AppendEventData restarts at slot 0, and every slot gets the
            // empty marker of -1, -1 and an empty text.
            EventDataCount[cgHandle] = 0;
            for (ch = 0; ch < EVENTMARKER_MAX; ch++)
            {
                EventData[cgHandle, ch].ChannelNum = -1;
                EventData[cgHandle, ch].Position = -1;
                EventData[cgHandle, ch].Text = "";
            }
        }

        /// <summary>
        /// データチャンネルチェックボックスの初期設定
        /// Setup channel check list box
        /// </summary>
        /// <param name="gdch"></param>
        /// <param name="lst"></param>
        /// <param name="uniton"></param>
        public static void SetupChannelCheckList(int gdch, CheckedListBox lst, bool uniton)
        {
            int ch;
            int index;
            string str;

            // The list is rebuilt from scratch, and every item added starts unchecked.
            lst.Items.Clear();
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                // Only enabled channels are listed, so once a disabled slot is skipped the list
                // index no longer equals the channel index. With channels 0 and 2 enabled, the
                // items are 001 at index 0 and 003 at index 1; the three-digit prefix carries ch +
                // 1.
                if (DataChannel[gdch, ch].Enable)
                {
                    str = (ch + 1).ToString("000");
                    if (uniton)
                    {
                        // When uniton is true, the unit name that MsrUnit.GetUnitName returns for
                        // the channel's unit code is appended in parentheses after the channel
                        // name.
                        str += (" " + DataChannel[gdch, ch].Name + "(" + MsrUnit.GetUnitName(gdch, DataChannel[gdch, ch].Unit) + ")");
                    }
                    else
                    {
                        str += (" " + DataChannel[gdch, ch].Name);
                    }
                    index = lst.Items.Add(str);
                    lst.SetItemChecked(index, false);
                }
            }
        }

        /// <summary>
        /// データチャンネルコンボボックスの初期設定
        /// Setup channel combo list box
        /// </summary>
        /// <param name="gdch"></param>
        /// <param name="lst"></param>
        /// <param name="uniton"></param>
        public static void SetupChannelCombo(int gdch, ComboBox lst, bool uniton)
        {
            int ch;
            string str;

            // All 96 slots are listed, enabled or not, so the combo index always equals the
            // channel index. Labels are built as in SetupChannelCheckList, with a three-digit
            // prefix.
            lst.Items.Clear();
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                str = (ch + 1).ToString("000");
                if (uniton)
                {
                    str += (" " + DataChannel[gdch, ch].Name + "(" + MsrUnit.GetUnitName(gdch, DataChannel[gdch, ch].Unit) + ")");
                }
                else
                {
                    str += (" " + DataChannel[gdch, ch].Name);
                }
                lst.Items.Add(str);
            }
        }
        /// <summary>
        /// データチャンネルコンボボックスの初期設定
        /// Setup channel combo list box
        /// </summary>
        /// <param name="gdch"></param>
        /// <param name="lst"></param>
        /// <param name="uniton"></param>
        /// <param name="maxch">登録最大チャンネル番号</param>
        public static void SetupChannelComboByMax(int gdch, ComboBox lst, bool uniton, int maxch)
        {
            int ch;
            string str;

            lst.Items.Clear();
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                // Here the prefix has four digits, so channel 0 shows as 0001.
                str = (ch + 1).ToString("0000");
                if (uniton)
                {
                    str += (" " + DataChannel[gdch, ch].Name + "(" + MsrUnit.GetUnitName(gdch, DataChannel[gdch, ch].Unit) + ")");
                }
                else
                {
                    str += (" " + DataChannel[gdch, ch].Name);
                }
                lst.Items.Add(str);
                // The break comes after the add, so channels 0 through maxch are listed. Maxch 3
                // gives four items, 0001 to 0004. A negative maxch still gives one item, and maxch
                // 95 or more lists all 96.
                if (ch >= maxch)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 未使用データチャンネル番号取得
        /// Get free channel number
        /// </summary>
        /// <param name="gdch"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static bool GetEnableChannel(int gdch, ref int channel)
        {
            int ch;

            // channel stays -1 unless a free slot is found. The first channel with Enable false
            // wins and the method returns true; false means all 96 are enabled.
            channel = -1;
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)
            {
                if (!DataChannel[gdch, ch].Enable)
                {
                    channel = ch;
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// 単位情報を設定
        /// Set channel unit info
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="ch"></param>
        /// <param name="unitName"></param>
        /// <param name="symbolName"></param>
        public static void SetChannelUnit(int cgHandle, int ch, string unitName, string symbolName)
        {
            Int32 idx;
            // Each channel owns a custom unit code of 100 plus its index, so channel 5 uses code
            // 105 with symbol index 0. The names go into the channel struct and into row 100+ch of
            // that group's MsrUnit.UnitConfig, with the symbol in element 0.
            idx = 100 + ch;
            MsrChannel.DataChannel[cgHandle, ch].Unit = idx;
            MsrChannel.DataChannel[cgHandle, ch].UnitSymbol = 0;
            MsrChannel.DataChannel[cgHandle, ch].UnitName = unitName;
            MsrChannel.DataChannel[cgHandle, ch].SymbolName = symbolName;
            MsrUnit.UnitConfig[cgHandle, idx].UnitName = unitName;
            MsrUnit.UnitConfig[cgHandle, idx].SymbolName[0] = symbolName;
        }

        /// <summary>
        /// データチャンネルデータ設定（通常データ取込）
        /// Append data to channel
        /// 固定型リニアデータバッファ、データ実数型および整数型レイアウト
        /// 固定型リニアデータバッファは常に0から順に追記される
        /// </summary>
        /// <param name="grindex"></param>
        /// <param name="chindex"></param>
        /// <param name="ddata"></param>
        /// <param name="idata"></param>
        /// <param name="wdata"></param>
        /// <returns></returns>
        public static bool AppendChannelData(int grindex, int chindex, double ddata, int idata, UInt16 wdata)
        {
            // Linear append returns false without writing when the channel is disabled, full
            // because DataNum has reached DataNumMax, or of type None. Otherwise one value goes in
            // at index DataNum.
            if (!DataChannel[grindex, chindex].Enable)
            {
                return false;
            }
            if (DataChannel[grindex, chindex].DataNum >= DataChannel[grindex, chindex].DataNumMax)
            {
                return false;
            }
            // The caller passes one value in each of three forms, and DataType picks which one is
            // kept. Every case stores into DataDbl, converting an integer or a word to double, so
            // a Word channel given wdata 500 holds 500.0.
            switch (DataChannel[grindex, chindex].DataType)
            {
                case enumDataType.None:
                    return false;
                case enumDataType.Word:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataNum] = wdata;
                    break;
                case enumDataType.Integer:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataNum] = idata;
                    break;
                case enumDataType.Double:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataNum] = ddata;
                    break;
            }
            // DataNum advances only after a store, and once it reaches DataNumMax later calls
            // return false. CreateChannelGroupSample sizes the capacity to its sample count, so
            // every generated sample fits.
            DataChannel[grindex, chindex].DataNum++;
            return true;
        }
        /// <summary>
        /// データチャンネルデータ設定（循環バッファ時取込）
        /// Append data to ring channel
        /// 循環型Ringデータバッファ、データ実数型および整数型レイアウト
        ///  データ更新数がデータ配列数に達した時、それ以降の取込は先頭に戻りデータを上書きする
        /// </summary>
        /// <param name="grindex"></param>
        /// <param name="chindex"></param>
        /// <param name="ddata"></param>
        /// <param name="idata"></param>
        /// <param name="wdata"></param>
        /// <returns></returns>
        public static bool AppendRingChannelData(int grindex, int chindex, double ddata, int idata, UInt16 wdata)
        {
            if (!DataChannel[grindex, chindex].Enable)
            {
                return false;
            }
            // Ring append leaves DataNum unchanged. The position moves first: from -1 to 0 on the
            // first call, and up by one after that.
            if (DataChannel[grindex, chindex].DataWriteLast < 0)
            {
                DataChannel[grindex, chindex].DataWriteLast = 0;
            }
            else
            {
                DataChannel[grindex, chindex].DataWriteLast++;
            }
            // At DataNumMax the position wraps to 0 and overwrites the oldest sample. With
            // capacity 1000, the 1001st write lands in slot 0 again.
            if (DataChannel[grindex, chindex].DataWriteLast >= DataChannel[grindex, chindex].DataNumMax)
            {
                DataChannel[grindex, chindex].DataWriteLast = 0;
            }
            // As in AppendChannelData, the chosen value is stored into DataDbl, and DataWriteNum
            // counts each stored sample.
            switch (DataChannel[grindex, chindex].DataType)
            {
                case enumDataType.None:
                    return false;
                case enumDataType.Word:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataWriteLast] = wdata;
                    DataChannel[grindex, chindex].DataWriteNum++;
                    break;
                case enumDataType.Integer:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataWriteLast] = idata;
                    DataChannel[grindex, chindex].DataWriteNum++;
                    break;
                case enumDataType.Double:
                    DataChannel[grindex, chindex].DataDbl[DataChannel[grindex, chindex].DataWriteLast] = ddata;
                    DataChannel[grindex, chindex].DataWriteNum++;
                    break;
            }
            return true;
        }

        /// <summary>
        /// イベントマーカー追加
        /// Append event marker
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="spno"></param>
        /// <param name="channel"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool AppendEventData(int grch, int spno, int channel, string text)
        {
            // Once 1024 markers are stored this returns false. Otherwise the marker goes into slot
            // EventDataCount and the count moves up, so markers stay in call order.
            if (MsrChannel.EventDataCount[grch] >= EVENTMARKER_MAX)
            {
                return (false);
            }
            MsrChannel.EventData[grch, MsrChannel.EventDataCount[grch]].ChannelNum = channel;            // チャンネル番号
            MsrChannel.EventData[grch, MsrChannel.EventDataCount[grch]].Position = spno;                 // 位置  
            MsrChannel.EventData[grch, MsrChannel.EventDataCount[grch]].Text = text;         // テキスト 
            MsrChannel.EventDataCount[grch]++;

            return (true);
        }

        /// <summary>
        /// データチャンネル工業単位記号情報を取得
        /// Get symbol name of unit
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="chindex"></param>
        /// <returns></returns>
        public static string GetChannelDataSymbol(int grch, int chindex)
        {
            // The symbol is resolved from the channel's unit code and symbol index, the pair that
            // SetChannelUnit sets to 100+ch and 0.
            return (MsrUnit.GetSymbolName(grch, MsrChannel.DataChannel[grch, chindex].Unit, MsrChannel.DataChannel[grch, chindex].UnitSymbol));
        }
        /// <summary>
        /// データチャンネルデータ取得
        /// Get channel data
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="chindex"></param>
        /// <param name="spno"></param>
        /// <param name="xvalue"></param>
        /// <param name="yvalue"></param>
        /// <returns></returns>
        public static bool GetChannelData(int grch, int chindex, int spno, ref double xvalue, ref double yvalue)
        {
            double dTime, data;

            // Both outputs start at 0.0, so every false return leaves them at zero.
            xvalue = 0.0;
            yvalue = 0.0;

            if (!DataChannel[grch, chindex].Enable)
            {
                return (false);
            }
            // An empty channel, or an index at or past DataNum, returns false. The bound is
            // DataNum rather than DataNumMax, so values beyond the fill count are not read.
            if (DataChannel[grch, chindex].DataNum <= 0)
            {
                return (false);
            }
            if (spno >= DataChannel[grch, chindex].DataNum)
            {
                return (false);
            }

            // The sample is read from the array that matches DataType and widened to double.
            switch (DataChannel[grch, chindex].DataType)
            {
                case MsrChannel.enumDataType.None:
                    return (false);
                case MsrChannel.enumDataType.Word:
                    data = (double)DataChannel[grch, chindex].DataWord[spno];
                    break;
                case MsrChannel.enumDataType.Integer:
                    data = (double)DataChannel[grch, chindex].DataInt[spno];
                    break;
                case MsrChannel.enumDataType.Double:
                    data = (double)DataChannel[grch, chindex].DataDbl[spno];
                    break;
                default:
                    data = 0.0;
                    break;
            }
            // x is the sample index times the group Interval: spno 250 with Interval 0.001 gives
            // 0.25. That is seconds for a time group and hertz for a frequency group.
            dTime = (double)(spno) * GDataChannel[grch].Interval;
            xvalue = dTime;
            yvalue = data;

            return (true);
        }

        /// <summary>
        /// データチャンネルデータ取得
        /// Get chanel x value
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="spno"></param>
        /// <param name="xvalue"></param>
        /// <returns></returns>
        public static bool GetChannelXDateTime(int grch, int spno, out DateTime xvalue)
        {
            double dTime;
            DateTime dtValue;

            xvalue = DateTime.MinValue;

            // The offset spno × Interval is added to the group's StartTime as seconds, so spno
            // 1500 at 0.001 gives StartTime plus 1.5 s. There is no range check, and the method
            // always returns true.
            dTime = (double)(spno) * GDataChannel[grch].Interval;
            dtValue = GDataChannel[grch].StartTime.AddSeconds(dTime);
            xvalue = dtValue;

            return (true);
        }


        /// <summary>
        /// データチャンネルデータ取得
        /// Get channel text data
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="ch"></param>
        /// <param name="spno"></param>
        /// <param name="supress"></param>
        /// <returns></returns>
        public static string GetChannelYDataText(int grch, int ch, int spno, bool supress)
        {
            string text;

            // The fallback text is zero formatted with the channel's DecmalPoint, using
            // FloatToStrByDigits when supress is true and FloatToStrByDigitsNoSp otherwise. It is
            // returned for a disabled or empty channel and for any spno outside 0 to DataNum-1.
            if (supress)
            {
                text = MyCsBase.FloatToStrByDigits(0.0, DataChannel[grch, ch].DecmalPoint);
            }
            else
            {
                text = MyCsBase.FloatToStrByDigitsNoSp(0.0, DataChannel[grch, ch].DecmalPoint);
            }

            if (!DataChannel[grch, ch].Enable)
            {
                return (text);
            }
            if (DataChannel[grch, ch].DataNum <= 0)
            {
                return (text);
            }
            if (spno >= DataChannel[grch, ch].DataNum)
            {
                return (text);
            }
            if (spno < 0)
            {
                return (text);
            }

            // Word and Integer samples use plain ToString and ignore DecmalPoint; only Double uses
            // DecmalPoint and supress. A None type keeps the zero fallback.
            switch (DataChannel[grch, ch].DataType)
            {
                case MsrChannel.enumDataType.Word:
                    text = DataChannel[grch, ch].DataWord[spno].ToString();
                    break;

                case MsrChannel.enumDataType.Integer:
                    text = DataChannel[grch, ch].DataInt[spno].ToString();
                    break;

                case MsrChannel.enumDataType.Double:
                    if (supress)
                    {
                        text = MyCsBase.FloatToStrByDigits(DataChannel[grch, ch].DataDbl[spno], DataChannel[grch, ch].DecmalPoint);
                    }
                    else
                    {
                        text = MyCsBase.FloatToStrByDigitsNoSp(DataChannel[grch, ch].DataDbl[spno], DataChannel[grch, ch].DecmalPoint);
                    }
                    break;
            }
            return (text);
        }

        /// <summary>
        /// データチャンネル実数データテキスト取得
        /// Get channel text data
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="ch"></param>
        /// <param name="value"></param>
        /// <param name="supress"></param>
        /// <returns></returns>
        public static string GetChannelYDataTextFromDbl(int grch, int ch, double value, bool supress)
        {
            string text = "";

            // Formats any value with a channel's DecmalPoint and the same supress choice, so a
            // value computed elsewhere reads like that channel's samples.
            if (supress)
            {
                text = MyCsBase.FloatToStrByDigits(value, DataChannel[grch, ch].DecmalPoint);
            }
            else
            {
                text = MyCsBase.FloatToStrByDigitsNoSp(value, DataChannel[grch, ch].DecmalPoint);
            }
            return (text);
        }

        /// <summary>
        /// データチャンネルデータ統計処理取得
        /// Get channel statistics text data
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="ch"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="dy"></param>
        /// <param name="max"></param>
        /// <param name="avg"></param>
        /// <param name="min"></param>
        /// <param name="sigma"></param>
        /// <returns></returns>
        public static bool GetChannelStatisticsByText(int grch, int ch, int start, int end,
            out string dy, out string max, out string avg, out string min, out string sigma)
        {
            dy = "";
            max = "";
            avg = "";
            min = "";
            sigma = "";

            string text = "";

            // Every output stays empty on a false return. Both start and end must lie in 0 to
            // DataNum-1, but they may come in either order and may be equal.
            if (!DataChannel[grch, ch].Enable)
            {
                return (false);
            }
            if (DataChannel[grch, ch].DataNum <= 0)
            {
                return (false);
            }
            if (start < 0 || DataChannel[grch, ch].DataNum <= start)
            {
                return (false);
            }
            if (end < 0 || DataChannel[grch, ch].DataNum <= end)
            {
                return (false);
            }

            text = "";
            // dy is the sample at end minus the sample at start, so it is negative when the value
            // falls from start to end. Word values are promoted to int before subtracting: 10 at
            // end and 300 at start give -290. Only the Double case uses DecmalPoint.
            switch (DataChannel[grch, ch].DataType)
            {
                case MsrChannel.enumDataType.Word:
                    text = (DataChannel[grch, ch].DataWord[end] - DataChannel[grch, ch].DataWord[start]).ToString();
                    break;
                case MsrChannel.enumDataType.Integer:
                    text = (DataChannel[grch, ch].DataInt[end] - DataChannel[grch, ch].DataInt[start]).ToString();
                    break;
                case MsrChannel.enumDataType.Double:
                    text = MyCsBase.FloatToStrByDigitsNoSp(
                        DataChannel[grch, ch].DataDbl[end] - DataChannel[grch, ch].DataDbl[start],
                        DataChannel[grch, ch].DecmalPoint);
                    break;
            }
            dy = text;

            int pa, pb;
            // pa and pb put the range in ascending order, and the scan includes both ends. Start 5
            // and end 2 therefore cover samples 2 to 5, which is four points.
            if (start < end)
            {
                pa = start;
                pb = end;
            }
            else
            {
                pa = end;
                pb = start;
            }

            int point;
            double dataMax, dataMin, dataAvg, data;

            dataMax = 0.0;
            dataMin = 0.0;
            dataAvg = 0.0;
            data = 0.0;
            point = 0;

            // Values of every type are widened to double before they are compared or summed. A
            // None channel contributes 0.0 for each point.
            for (int i = pa; i <= pb; i++)
            {
                data = 0.0;
                switch (DataChannel[grch, ch].DataType)
                {
                    case MsrChannel.enumDataType.Word:
                        data = (double)DataChannel[grch, ch].DataWord[i];
                        break;
                    case MsrChannel.enumDataType.Integer:
                        data = (double)DataChannel[grch, ch].DataInt[i];
                        break;
                    case MsrChannel.enumDataType.Double:
                        data = (double)DataChannel[grch, ch].DataDbl[i];
                        break;
                }
                // The first sample seeds both max and min, so an all-negative range does not
                // report 0 as its maximum.
                if (i == pa)
                {
                    dataMax = data;
                    dataMin = data;
                    dataAvg += data;
                }
                else
                {
                    if (data > dataMax)
                    {
                        dataMax = data;
                    }
                    if (data < dataMin)
                    {
                        dataMin = data;
                    }
                    dataAvg += data;
                }
                point++;
            }
            if (point == 0)
            {
                dataAvg = 0.0;
            }
            else
            {
                dataAvg /= point;
            }
            // Max, min and average are formatted with the channel's DecmalPoint for every data
            // type, including Word and Integer.
            max = MyCsBase.FloatToStrByDigitsNoSp(dataMax, DataChannel[grch, ch].DecmalPoint);
            min = MyCsBase.FloatToStrByDigitsNoSp(dataMin, DataChannel[grch, ch].DecmalPoint);
            avg = MyCsBase.FloatToStrByDigitsNoSp(dataAvg, DataChannel[grch, ch].DecmalPoint);

            double sum = 0.0;

            point = 0;
            // A second pass is needed because the squared deviations use the finished average.
            for (int i = pa; i <= pb; i++)
            {
                data = 0.0;
                switch (DataChannel[grch, ch].DataType)
                {
                    case MsrChannel.enumDataType.Word:
                        data = (double)DataChannel[grch, ch].DataWord[i];
                        break;
                    case MsrChannel.enumDataType.Integer:
                        data = (double)DataChannel[grch, ch].DataInt[i];
                        break;
                    case MsrChannel.enumDataType.Double:
                        data = (double)DataChannel[grch, ch].DataDbl[i];
                        break;
                }
                sum += Math.Pow((data - dataAvg), 2.0);
                point++;
            }
            if (point == 0)
            {
                sum = 0.0;
            }
            else
            {
                // sigma is the population standard deviation, dividing by the point count rather
                // than the count minus one. Samples 1, 2 and 3 give average 2, a squared sum of 2
                // and sigma sqrt(2/3), about 0.816. A single point gives 0.
                sum = Math.Sqrt(sum / point);
            }
            sigma = MyCsBase.FloatToStrByDigitsNoSp(sum, DataChannel[grch, ch].DecmalPoint);

            return (true);
        }


        /// <summary>
        /// データ群の登録位置番号取得
        /// </summary>
        /// <returns></returns>
        public static int GetEnableChannelGroup()
        {
            int i;
            int ch;

            ch = -1;
            // Returns the first group whose Enable is false, scanning from 0, or -1 when all 32
            // are enabled.
            for (i = 0; i < DATA_GROUP_MAX; i++)
            {
                if (!GDataChannel[i].Enable)
                {
                    ch = i;
                    break;
                }
            }
            return (ch);
        }

        /// <summary>
        /// チャンネル情報の作成 
        /// Create data channel
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="ch"></param>
        /// <param name="dt"></param>
        /// <param name="dataNum"></param>
        /// <param name="channelUnit"></param>
        /// <param name="channelSymbol"></param>
        /// <returns></returns>
        public static bool CreateChannel(int cgHandle, int ch, DateTime dt, int dataNum, string channelUnit, string channelSymbol)
        {
            // Any exception from the body makes the method return false, possibly after some
            // fields were already set. Examples are an index outside the tables, or a negative
            // dataNum, which new double[] rejects.
            try
            {
                MsrChannel.DataChannel[cgHandle, ch].Enable = true;          // 有効 Enable=true、指定なし Enable=false
                // The name is reset to the default DataCH(ch+1), so callers that want another name
                // set it after this call.
                MsrChannel.DataChannel[cgHandle, ch].Name = "DataCH" + (ch + 1);              // チャンネル名 
                MsrChannel.DataChannel[cgHandle, ch].Comment = "";           // コメント情報 
                MsrChannel.DataChannel[cgHandle, ch].DecmalPoint = 3;        // 数値表示桁数
                MsrChannel.DataChannel[cgHandle, ch].StartTime = dt;         // 記録開始時刻
                // SetChannelUnit also sets Unit to the custom code 100+ch and UnitSymbol to 0.
                SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                MsrChannel.DataChannel[cgHandle, ch].DataType = enumDataType.Double; // データフォーマット enumDataType:None,Double,Integer,Word

                // A new zeroed array of dataNum values replaces any previous one. DataNum 0 and
                // DataWriteLast -1 make both append methods start at slot 0.
                MsrChannel.DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                MsrChannel.DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                MsrChannel.DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                MsrChannel.DataChannel[cgHandle, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                MsrChannel.DataChannel[cgHandle, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                MsrChannel.DataChannel[cgHandle, ch].DataTriggerPnt = 0;     // トリガ位置
                // The display range is -1 to 1 until GetChannelGroupDataMaxMin runs.
                MsrChannel.DataChannel[cgHandle, ch].DataMax = 1.0;           // 最大値（表示スケール範囲設定） 
                MsrChannel.DataChannel[cgHandle, ch].DataMin = -1.0;           // 最小値（表示スケール範囲設定） 
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群情報の作成 
        /// Create channel group
        /// </summary>
        /// <param name="cgIndex"></param>
        /// <param name="cgName"></param>
        /// <param name="channelNum"></param>
        /// <param name="dataNum"></param>
        /// <param name="cgType"></param>
        /// <param name="interval"></param>
        /// <param name="channelUnit"></param>
        /// <param name="channelSymbol"></param>
        /// <returns></returns>
        public static bool CreateChannelGroup(int cgIndex, string cgName, int channelNum, int dataNum, int cgType, double interval, string channelUnit, string channelSymbol)
        {
            int ch;

            // Only upper bounds are checked: cgIndex must be below 32 and channelNum below 96, so
            // a group built here holds at most 95 channels. Both checks come before any field
            // changes.
            if (cgIndex >= DATA_GROUP_MAX)
            {
                return (false);
            }
            if (channelNum >= DATA_CHANNEL_MAX)
            {
                return (false);
            }
            // The start time is the current time. The file loaders later replace it with the time
            // from their header.
            MsrChannel.GDataChannel[cgIndex].Enable = true;                  // 取得データ有効 Enable=true、指定なし Enable=false
            MsrChannel.GDataChannel[cgIndex].DataName = cgName;              // データ群名 
            MsrChannel.GDataChannel[cgIndex].Comment = "";               // データ群コメント 
            MsrChannel.GDataChannel[cgIndex].StartTime = DateTime.Now;       // 記録開始時刻
            MsrChannel.GDataChannel[cgIndex].ChannelNum = channelNum;        // データ群中のチャンネル数＝配列数
            MsrChannel.GDataChannel[cgIndex].DataNum = dataNum;          // 表示対象データ部のサンプル総数＝取得データ総数
            MsrChannel.GDataChannel[cgIndex].CgType = cgType;                // 横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            // A CgType other than the two codes is still stored, but Interval and its unit codes
            // keep their previous values.
            switch (cgType)
            {
                case CGTYPE_TIME:   // "Time";
                    MsrChannel.GDataChannel[cgIndex].Interval = interval;    // 横軸単位1変化（時間間隔:sec、周波数:Hz）
                    MsrChannel.GDataChannel[cgIndex].IntervalUnit = 4;   // 横軸単位1変化単位コードNo. 
                    MsrChannel.GDataChannel[cgIndex].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(cgIndex, 4);   // 横軸単位1変化工業単位記号コードNo. 
                    break;
                case CGTYPE_FREQ:   // "Frequency":
                    MsrChannel.GDataChannel[cgIndex].Interval = interval;    // 横軸単位1変化（時間間隔:sec、周波数:Hz）
                    MsrChannel.GDataChannel[cgIndex].IntervalUnit = 3;   // 横軸単位1変化単位コードNo. 
                    MsrChannel.GDataChannel[cgIndex].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(cgIndex, 3);   // 横軸単位1変化工業単位記号コードNo. 
                    break;
            }
            // Events are cleared before the channel loop and again after it, so the group starts
            // with no markers.
            EventDataCount[cgIndex] = 0;
            ClearEventData(cgIndex);

            // Channels below ChannelNum get a fresh DataDbl of dataNum elements. The rest go
            // through ClearDataChannel, which leaves them unused with a null array and DataNum 0.
            for (ch = 0; ch < DATA_CHANNEL_MAX; ch++)              // 単位、単位記号以外を初期化
            {
                if (ch < MsrChannel.GDataChannel[cgIndex].ChannelNum)
                {
                    if (!CreateChannel(cgIndex, ch, GDataChannel[cgIndex].StartTime, dataNum, channelUnit, channelSymbol))
                    {
                        // A failure in CreateChannel returns at once, with the group already
                        // marked enabled and the earlier channels already built.
                        return (false);
                    }
                }
                else
                {
                    ClearDataChannel(cgIndex, ch);
                }
            }
            ClearEventData(cgIndex);

            return (true);
        }

        /// <summary>
        /// チャンネル群データサンプルを作成 
        /// Create channel group sample data
        /// </summary>
        /// <param name="cgHandle"></param>
        public static void CreateChannelGroupSample(int cgHandle)
        {
            int ch, i;
            double freqSignal, freqFs, tau;
            string label;

            // Make Channel config area
            string cgName = "Sample Data";    // データ群名 
            // There are thirteen channels, one for each waveform case below, each of
            // DATA_CHANNEL_DEFDNUM (1000) samples. At the 1 ms interval below, that is 1 s of
            // data.
            int channelNum = 13;     // データ群中のチャンネル数＝配列数
            int dataNum = DATA_CHANNEL_DEFDNUM;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            // An interval of 1/1000 s places sample n at n milliseconds on the x axis.
            double interval = 1.0 / 1000.0;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = "Volt";
            string channelSymbol = "Volt";
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            freqSignal = 10.0;              // 信号基本周波数
            tau = 2.0;                      // 振幅減衰
            // The sampling rate is the inverse of the interval, 1000 Hz here. It goes to each
            // generator along with the 10 Hz signal frequency.
            freqFs = 1.0 / interval;        // サンプリング周波数

            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                double[] data = new double[dataNum];
                // Each channel index picks one generator and its Japanese label. The default
                // branch would only be reached if channelNum grew past 13.
                switch (ch)
                {
                    case 0:
                        label = "正弦波";
                        clsDataset.CurFuncGen.GenerateSineWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 1:
                        label = "高調波歪正弦波";
                        clsDataset.CurFuncGen.GenerateSine2Wave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 2:
                        label = "矩形波";
                        clsDataset.CurFuncGen.GenerateSquareWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 3:
                        label = "三角波";
                        clsDataset.CurFuncGen.GenerateTriangleWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 4:
                        label = "鋸波";
                        clsDataset.CurFuncGen.GenerateSawtoothWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 5:
                        label = "振幅変調波(正弦振幅)";
                        clsDataset.CurFuncGen.GenerateAMWave(tau, freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 6:
                        label = "振幅変調波(単調減少)";
                        clsDataset.CurFuncGen.GenerateAM2Wave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 7:
                        label = "振幅変調波(振幅減衰)";
                        clsDataset.CurFuncGen.GenerateAM3Wave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    case 8:
                        label = "インパルス信号";
                        clsDataset.CurFuncGen.GenerateImpulseWave(ref data, dataNum);
                        break;
                    case 9:
                        label = "ステップ信号";
                        clsDataset.CurFuncGen.GenerateStepWave(ref data, dataNum);
                        break;
                    case 10:
                        label = "ガウス分布雑音";
                        clsDataset.CurFuncGen.GenerateGaussianNoise(ref data, dataNum);
                        break;
                    case 11:
                        label = "一様分布雑音";
                        clsDataset.CurFuncGen.GenerateUniformNoise(ref data, dataNum);
                        break;
                    case 12:
                        label = "掃引波";
                        clsDataset.CurFuncGen.GenerateChirpWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                    default:
                        label = "正弦波";
                        clsDataset.CurFuncGen.GenerateSineWave(freqSignal, freqFs, ref data, dataNum);
                        break;
                }

                // Samples are appended one at a time through AppendChannelData, whose capacity
                // equals dataNum, so all 1000 are kept. The label replaces the default DataCH
                // name.
                for (i = 0; i < dataNum; i++)
                {
                    MsrChannel.DataChannel[cgHandle, ch].Name = label;
                    MsrChannel.AppendChannelData(cgHandle, ch, data[i], 0, 0);
                }
            }

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
        }

        /// <summary>
        /// チャンネル群データラブデータファイル展開ラブデータを作成
        /// Create channel group labdaq file data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="labHandle"></param>
        public static bool CreateChannelGroupLabdaq(int cgHandle, int labHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = MsrFile.LabdaqConfig[labHandle].Title;    // データ群名 
            int channelNum = MsrFile.LabdaqConfig[labHandle].ChannelNum;     // データ群中のチャンネル数＝配列数
            int dataNum = MsrFile.LabdaqConfig[labHandle].DataNum;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            // The interval is the inverse of the header's sampling rate. The division is done in
            // double, so a rate of 0 gives an infinite interval rather than an exception.
            double interval = 1.0 / (double)MsrFile.LabdaqConfig[labHandle].SamplingFreq;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）

            ch = 0;
            // The first channel's trimmed unit seeds every channel in CreateChannelGroup, and the
            // loop below replaces it per channel.
            string channelUnit = MsrFile.LabdaqConfig[labHandle].ChannelUnit[ch].Trim();
            string channelSymbol = MsrFile.LabdaqConfig[labHandle].ChannelUnit[ch].Trim();
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            // The header's date and time, with milliseconds 0, replace the current time set by
            // CreateChannelGroup. An impossible date makes the DateTime constructor throw out of
            // this method.
            GDataChannel[cgHandle].StartTime = new DateTime(MsrFile.LabdaqConfig[labHandle].StartdateYear,
                                                        MsrFile.LabdaqConfig[labHandle].StartdateMonth,
                                                        MsrFile.LabdaqConfig[labHandle].StartdateDay,
                                                        MsrFile.LabdaqConfig[labHandle].StarttimeHour,
                                                        MsrFile.LabdaqConfig[labHandle].StarttimeMinute,
                                                        MsrFile.LabdaqConfig[labHandle].StarttimeSec,
                                                        0);
            // Only names and units are set here. The arrays from CreateChannelGroup stay zeroed
            // with DataNum 0.
            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                DataChannel[cgHandle, ch].Name = MsrFile.LabdaqConfig[labHandle].ChannelName[ch].Trim();
                DataChannel[cgHandle, ch].Unit = 100 + ch;           // 単位コードNo. 
                DataChannel[cgHandle, ch].UnitSymbol = 0;  // 工業単位記号コードNo. 
                SetChannelUnit(cgHandle, ch, MsrFile.LabdaqConfig[labHandle].ChannelUnit[ch].Trim(), MsrFile.LabdaqConfig[labHandle].ChannelUnit[ch].Trim());
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データ二次元展開ラブデータを作成
        /// Create channel group FFT result data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        public static bool CreateChannelGroupFft(int cgHandle, int inputCgHandle, int inputChannel)
        {
            int ch;

            // Make Channel config area
            int outputChA = 0;
            int outputChB = 1;

            // Check input condition
            if (DataChannel[inputCgHandle, inputChannel].DataNum <= 0)
            {
                // An input channel with no samples stops here with a message box, before the FFT
                // settings or the target group change.
                MessageBox.Show("対象チャンネルにデータがありません");
                return (false);
            }
            // FftAnalyze takes its input group and its two output channels from FftAnalyzeConfig,
            // so these must be set before AnalyzeFft runs.
            FftAnalyze.FftAnalyzeConfig.InputCgHandle = inputCgHandle;
            FftAnalyze.FftAnalyzeConfig.OutputCgHandle = cgHandle;
            FftAnalyze.FftAnalyzeConfig.OutputChannel1 = outputChA;
            FftAnalyze.FftAnalyzeConfig.OutputChannel2 = outputChB;

            // The result group has two channels, amplitude in 0 and phase in 1, with FrameSize
            // samples each, on a frequency axis whose step is FreqResolution.
            string cgName = "fft data";    // データ群名 
            int channelNum = 2;     // データ群中のチャンネル数＝配列数
            int dataNum = FftAnalyze.FftAnalyzeConfig.FrameSize;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_FREQ;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = FftAnalyze.FftAnalyzeConfig.FreqResolution;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = "";
            string channelSymbol = "";
            // CreateChannelGroup must run before AnalyzeFft, because it allocates the two output
            // arrays. cgHandle should differ from inputCgHandle, since rebuilding the target group
            // replaces its channels before the input is analysed.
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            ch = outputChA;
            if (FftAnalyze.FftAnalyzeConfig.AmpOutMode == FftAnalyze.enumAmpOutMode.Rms)
            {
                DataChannel[cgHandle, ch].Name = "実効値振幅";
            }
            else
            {
                DataChannel[cgHandle, ch].Name = "ピーク値振幅";
            }
            // The amplitude channel takes the input's UnitName for both unit and symbol, while the
            // phase channel is fixed to deg.
            channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
            channelSymbol = DataChannel[inputCgHandle, inputChannel].UnitName;
            SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);

            ch = outputChB;
            if (FftAnalyze.FftAnalyzeConfig.PhaseOutMode == FftAnalyze.enumPhaseOutMode.Unwrap)
            {
                DataChannel[cgHandle, ch].Name = "アンラップ位相";
            }
            else
            {
                DataChannel[cgHandle, ch].Name = "ラップ位相";
            }
            channelUnit = "deg";
            channelSymbol = "deg";
            SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);

            // FFT analysis
            FftAnalyze.AnalyzeFft();

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データ二次元展開ラブデータを作成
        /// Update channel group FFT result data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="addmode"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        /// <returns></returns>
        public static bool UpdateChannelGroupFft(int cgHandle, int addmode, int inputCgHandle, int inputChannel)
        {
            int ch;
            int outputChA = 0;
            int outputChB = 0;
            int dataNum;
            string channelUnit, channelSymbol;

            // addmode 0 rewrites the group's last two channels, and addmode 1 adds two after them.
            // Any other value changes no channel setup before the analysis and the max/min pass.
            switch (addmode)
            {
                case 0:        // 上書き
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum <= 0)
                    {
                        return (false);
                    }

                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum > 0)
                    {
                        // Overwrite targets channels ChannelNum-2 and ChannelNum-1, so ChannelNum
                        // 4 rewrites channels 2 and 3. A group with one channel returns false,
                        // because outputChA would be -1.
                        outputChA = GDataChannel[cgHandle].ChannelNum - 2;
                        if (outputChA < 0)
                        {
                            return (false);
                        }
                        outputChB = GDataChannel[cgHandle].ChannelNum - 1;
                        if (outputChB < 0)
                        {
                            return (false);
                        }
                    }
                    FftAnalyze.FftAnalyzeConfig.InputCgHandle = inputCgHandle;
                    FftAnalyze.FftAnalyzeConfig.OutputCgHandle = cgHandle;
                    FftAnalyze.FftAnalyzeConfig.OutputChannel1 = outputChA;
                    FftAnalyze.FftAnalyzeConfig.OutputChannel2 = outputChB;

                    // In overwrite mode the group length is set to the frame size outright, which
                    // can shorten it. The x step becomes FreqResolution for every channel in the
                    // group.
                    dataNum = FftAnalyze.FftAnalyzeConfig.FrameSize;

                    GDataChannel[cgHandle].DataNum = dataNum;
                    GDataChannel[cgHandle].Interval = FftAnalyze.FftAnalyzeConfig.FreqResolution;

                    ch = outputChA;
                    // New arrays of one frame replace the old ones, DataNum goes back to 0, and
                    // units come from the input channel's UnitName and SymbolName.
                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
                    channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    if (FftAnalyze.FftAnalyzeConfig.AmpOutMode == FftAnalyze.enumAmpOutMode.Rms)
                    {
                        DataChannel[cgHandle, ch].Name = "実効値振幅";
                    }
                    else
                    {
                        DataChannel[cgHandle, ch].Name = "ピーク値振幅";
                    }

                    ch = outputChB;
                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    channelUnit = "deg";
                    channelSymbol = "deg";
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    if (FftAnalyze.FftAnalyzeConfig.PhaseOutMode == FftAnalyze.enumPhaseOutMode.Unwrap)
                    {
                        DataChannel[cgHandle, ch].Name = "アンラップ位相";
                    }
                    else
                    {
                        DataChannel[cgHandle, ch].Name = "ラップ位相";
                    }
                    break;

                case 1:       // 追加
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    // Append puts amplitude at ChannelNum and phase at ChannelNum+1. Both must be
                    // below 96, so ChannelNum may be at most 94.
                    outputChA = MsrChannel.GDataChannel[cgHandle].ChannelNum;
                    if (outputChA >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    outputChB = MsrChannel.GDataChannel[cgHandle].ChannelNum + 1;
                    if (outputChB >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    FftAnalyze.FftAnalyzeConfig.InputCgHandle = inputCgHandle;
                    FftAnalyze.FftAnalyzeConfig.OutputCgHandle = cgHandle;
                    FftAnalyze.FftAnalyzeConfig.OutputChannel1 = outputChA;
                    FftAnalyze.FftAnalyzeConfig.OutputChannel2 = outputChB;

                    // ChannelNum grows by two before the channels are created. The group length
                    // only grows, and only when the frame size is longer.
                    GDataChannel[cgHandle].ChannelNum += 2;

                    dataNum = FftAnalyze.FftAnalyzeConfig.FrameSize;

                    ch = outputChA;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    // Each appended channel is created with an array of one frame, as the
                    // filter path does.
                    channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
                    channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    // CreateChannel gives the new channels default DataCH names, which this mode
                    // keeps, and repeats the SetChannelUnit call made just before it.
                    CreateChannel(cgHandle, ch, DateTime.Now, dataNum, channelUnit, channelSymbol);

                    ch = outputChB;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
                    channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    CreateChannel(cgHandle, ch, DateTime.Now, dataNum, channelUnit, channelSymbol);

                    // The phase channel then moves off its custom unit slot to code 20, with the
                    // default symbol for that code in the input group.
                    DataChannel[cgHandle, outputChB].Unit = 20;
                    DataChannel[cgHandle, outputChB].UnitSymbol = MsrUnit.GetDefaultSymbolNo(inputCgHandle, 20);
                    break;
            }

            // Analyze FFT
            FftAnalyze.AnalyzeFft();

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }


        /// <summary>
        /// チャンネル群データフィルタ処理ラブデータ取込を作成
        /// Create channel group filter data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        public static bool CreateChannelGroupFilter(int cgHandle, int inputCgHandle, int inputChannel)
        {
            int ch;

            // Make Channel config area
            string cgName = "Filter out data";    // データ群名 
            int channelNum = 1;     // データ群中のチャンネル数＝配列数
            // The output has one channel, as long as the input's filled count DataNum, and copies
            // the input group's x step.
            int dataNum = DataChannel[inputCgHandle, inputChannel].DataNum;   // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = GDataChannel[inputCgHandle].Interval;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = "";
            string channelSymbol = "";
            // The input's length and interval are read into locals before this rebuild, but its
            // units and samples are read after it, so cgHandle must not equal inputCgHandle.
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            ch = 0;
            // The output channel takes the input's unit and symbol names.
            channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
            channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
            SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);

            //フィルタ
            DspFiler.FilteringChannelGroup(inputCgHandle, inputChannel, cgHandle, ch);


            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データフィルタ処理ラブデータ取込を作成
        /// Update channel group filter data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="addmode"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        /// <returns></returns>
        public static bool UpdateChannelGroupFilter(int cgHandle, int addmode, int inputCgHandle, int inputChannel)
        {
            int ch = 0;
            int dataNum;
            string channelUnit, channelSymbol;

            // addmode 0 refilters into the group's last channel, and addmode 1 into a new channel
            // at index ChannelNum. In both modes the group length only grows, to the input's
            // DataNumMax when that is longer.
            switch (addmode)
            {
                case 0:        // 上書き
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum <= 0)
                    {
                        return false;
                    }
                    // Overwrite needs at least one channel; ChannelNum 3 targets channel 2. The
                    // new array is sized from the input's DataNumMax, not from its DataNum as in
                    // CreateChannelGroupFilter.
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum - 1;
                    dataNum = DataChannel[inputCgHandle, inputChannel].DataNumMax;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }

                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
                    channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    break;

                case 1:       // 追加
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    // Append takes slot ChannelNum, so 95 is the last count that still fits. The
                    // count rises before CreateChannel builds the channel.
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum;
                    MsrChannel.GDataChannel[cgHandle].ChannelNum++;

                    dataNum = DataChannel[inputCgHandle, inputChannel].DataNumMax;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }

                    channelUnit = DataChannel[inputCgHandle, inputChannel].UnitName;
                    channelSymbol = DataChannel[inputCgHandle, inputChannel].SymbolName;
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    CreateChannel(cgHandle, ch, DateTime.Now, dataNum, channelUnit, channelSymbol);
                    break;
            }

            //フィルタ
            DspFiler.FilteringChannelGroup(inputCgHandle, inputChannel, cgHandle, ch);

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }


        /// <summary>
        /// チャンネル群データ積分処理ラブデータ取込を作成
        /// Create channel group integral data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        public static bool CreateChannelGroupIntegral(int cgHandle, int inputCgHandle, int inputChannel)
        {
            int ch;

            // Make Channel config area
            string cgName = "Integral data";    // データ群名 
            int channelNum = 1;     // データ群中のチャンネル数＝配列数
            int dataNum = DataChannel[inputCgHandle, inputChannel].DataNum;   // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = GDataChannel[inputCgHandle].Interval;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = "";
            string channelSymbol = "";
            // As with the filter, this rebuild happens before IntegralChannelGroup reads the input
            // channel, so the target group must differ from the input group.
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            ch = 0;
            // IntegralMode picks the result unit: mode 0 and any unknown mode give cm/s, while
            // modes 1 and 2 give μm.
            switch (DspFiler.IntegralConfig.IntegralMode)
            {
                case 0:
                default:
                    channelUnit = "cm/s";
                    channelSymbol = "cm/s";
                    break;
                case 1:
                    channelUnit = "μm";
                    channelSymbol = "μm";
                    break;
                case 2:
                    channelUnit = "μm";
                    channelSymbol = "μm";
                    break;
            }
            SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);

            //積分
            DspFiler.IntegralChannelGroup(inputCgHandle, inputChannel, cgHandle, ch);

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データ積分処理ラブデータ取込を作成
        /// Create channel group integral data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="addmode"></param>
        /// <param name="inputCgHandle"></param>
        /// <param name="inputChannel"></param>
        /// <returns></returns>
        public static bool UpdateChannelGroupIntegral(int cgHandle, int addmode, int inputCgHandle, int inputChannel)
        {
            int ch = 0;
            int dataNum;
            string channelUnit, channelSymbol;

            switch (addmode)
            {
                // Overwrite reuses the group's last channel with a new array sized from the
                // input's DataNumMax. The unit choice repeats the one in
                // CreateChannelGroupIntegral.
                case 0:        // 上書き
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum <= 0)
                    {
                        return false;
                    }
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum - 1;
                    dataNum = DataChannel[inputCgHandle, inputChannel].DataNumMax;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 

                    switch (DspFiler.IntegralConfig.IntegralMode)
                    {
                        case 0:
                        default:
                            channelUnit = "cm/s";
                            channelSymbol = "cm/s";
                            break;
                        case 1:
                            channelUnit = "μm";
                            channelSymbol = "μm";
                            break;
                        case 2:
                            channelUnit = "μm";
                            channelSymbol = "μm";
                            break;
                    }
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    break;

                // Append checks there is room below 96, adds the channel at index ChannelNum, sets
                // its unit and builds it with CreateChannel.
                case 1:       // 追加
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum;
                    MsrChannel.GDataChannel[cgHandle].ChannelNum++;

                    dataNum = DataChannel[inputCgHandle, inputChannel].DataNumMax;
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    switch (DspFiler.IntegralConfig.IntegralMode)
                    {
                        case 0:
                        default:
                            channelUnit = "cm/s";
                            channelSymbol = "cm/s";
                            break;
                        case 1:
                            channelUnit = "μm";
                            channelSymbol = "μm";
                            break;
                        case 2:
                            channelUnit = "μm";
                            channelSymbol = "μm";
                            break;
                    }
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    CreateChannel(cgHandle, ch, DateTime.Now, dataNum, channelUnit, channelSymbol);
                    break;
            }

            //積分
            DspFiler.IntegralChannelGroup(inputCgHandle, inputChannel, cgHandle, ch);

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データ任意の信号データを作成
        /// Create channel group function generator data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static bool CreateChannelGroupFuncGen(int cgHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = "Signal";             // データ群名 
            int channelNum = 1;     // データ群中のチャンネル数＝配列数
            // The sample count is duration times rate, truncated toward zero by the int cast. 2.5
            // s at 1000 Hz gives 2500, and 0.0015 s at 1000 Hz gives 1.
            int dataNum = (int)(clsDataset.CurFuncGen.FuncGenConfig.SignalDuration * clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq);          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;             // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = 1.0 / (double)(clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq);      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = clsDataset.CurFuncGen.FuncGenConfig.SignalUnit;
            string channelSymbol = clsDataset.CurFuncGen.FuncGenConfig.SignalUnit;
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            // channelNum is 1, so the signal goes to channel 0, which takes the generator's signal
            // name.
            ch = channelNum - 1;
            DataChannel[cgHandle, ch].Name = clsDataset.CurFuncGen.FuncGenConfig.SignalName;
            // CreateSignal is called only after the group and its array exist.
            clsDataset.CurFuncGen.CreateSignal(false);

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データ任意の信号データを作成
        /// Update channel group function generator data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="addmode"></param>
        /// <returns></returns>
        public static bool UpdateChannelGroupFuncGen(int cgHandle, int addmode)
        {
            int ch, dataNum;
            double interval;

            switch (addmode)
            {
                case 0:        // 上書き
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum <= 0)
                    {
                        return (false);
                    }
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum - 1;

                    // Overwrite reuses the last channel. The group's start time and x step are
                    // replaced by the generator's, which moves the time axis of every channel in
                    // the group.
                    dataNum = (int)(clsDataset.CurFuncGen.FuncGenConfig.SignalDuration * clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq);
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    GDataChannel[cgHandle].StartTime = DateTime.Now;
                    interval = 1.0 / (double)(clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq);
                    GDataChannel[cgHandle].Interval = interval;


                    // The array is replaced by one of the new length, and the channel copies the
                    // group's new start time.
                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    DataChannel[cgHandle, ch].Name = clsDataset.CurFuncGen.FuncGenConfig.SignalName;         // チャンネル名 
                    DataChannel[cgHandle, ch].StartTime = GDataChannel[cgHandle].StartTime;   // 取得開始時間

                    SetChannelUnit(cgHandle, ch, clsDataset.CurFuncGen.FuncGenConfig.SignalUnit, clsDataset.CurFuncGen.FuncGenConfig.SignalUnit);
                    break;

                case 1:       // 追加
                    if (MsrChannel.GDataChannel[cgHandle].ChannelNum >= DATA_CHANNEL_MAX)
                    {
                        return (false);
                    }
                    // Append takes the next slot and raises the count; the channel is created
                    // here, as the filter path does, and CreateSignal fills it.
                    ch = MsrChannel.GDataChannel[cgHandle].ChannelNum;
                    MsrChannel.GDataChannel[cgHandle].ChannelNum++;

                    // In append mode the group's Interval stays as it was, so the new channel is
                    // plotted on the existing x step.
                    dataNum = (int)(clsDataset.CurFuncGen.FuncGenConfig.SignalDuration * clsDataset.CurFuncGen.FuncGenConfig.SamplingFreq);
                    if (dataNum > GDataChannel[cgHandle].DataNum)
                    {
                        GDataChannel[cgHandle].DataNum = dataNum;
                    }
                    CreateChannel(cgHandle, ch, DateTime.Now, dataNum, clsDataset.CurFuncGen.FuncGenConfig.SignalUnit, clsDataset.CurFuncGen.FuncGenConfig.SignalUnit);
                    break;
            }
            // Both modes end with the same generator call, followed by the max/min pass over all
            // channels of the group.
            clsDataset.CurFuncGen.CreateSignal(false);

            // Calc max and min
            GetChannelGroupDataMaxMin(cgHandle);
            return (true);
        }

        /// <summary>
        /// チャンネル群データテキストデータを作成
        /// Create channel group text data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="textHandle"></param>
        public static bool CreateChannelGroupText(int cgHandle, int textHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = MsrFile.LoadTextConfig[textHandle].Title;    // データ群名 
            // Columns become channels and rows become samples. As in the other loaders, the first
            // channel's unit seeds CreateChannelGroup and the loop replaces it per channel.
            int channelNum = MsrFile.LoadTextConfig[textHandle].ColumnNum;     // データ群中のチャンネル数＝配列数
            int dataNum = MsrFile.LoadTextConfig[textHandle].RowNum;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = 1.0 / (double)MsrFile.LoadTextConfig[textHandle].SamplingFreq;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）

            ch = 0;
            string channelUnit = MsrFile.LoadTextConfig[textHandle].ChannelUnit[ch].Trim();
            string channelSymbol = MsrFile.LoadTextConfig[textHandle].ChannelUnit[ch].Trim();

            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            // Unlike the Labdaq and Matlab loaders, this one keeps the header's milliseconds in
            // the start time.
            GDataChannel[cgHandle].StartTime = new DateTime(MsrFile.LoadTextConfig[textHandle].StartdateYear,
                                                        MsrFile.LoadTextConfig[textHandle].StartdateMonth,
                                                        MsrFile.LoadTextConfig[textHandle].StartdateDay,
                                                        MsrFile.LoadTextConfig[textHandle].StarttimeHour,
                                                        MsrFile.LoadTextConfig[textHandle].StarttimeMinute,
                                                        MsrFile.LoadTextConfig[textHandle].StarttimeSec,
                                                        MsrFile.LoadTextConfig[textHandle].StarttimeMsec);

            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                DataChannel[cgHandle, ch].Name = MsrFile.LoadTextConfig[textHandle].ChannelName[ch].Trim();
                DataChannel[cgHandle, ch].Unit = 100 + ch;           // 単位コードNo. 
                DataChannel[cgHandle, ch].UnitSymbol = 0;  // 工業単位記号コードNo. 
                SetChannelUnit(cgHandle, ch, MsrFile.LoadTextConfig[textHandle].ChannelUnit[ch].Trim(), MsrFile.LoadTextConfig[textHandle].ChannelUnit[ch].Trim());
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データMatlabデータを作成
        /// Create channel group matlab data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="matHandle"></param>
        public static bool CreateChannelGroupMat(int cgHandle, int matHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = MsrFile.MatlabHeader[matHandle].Title;    // データ群名 
            // The steps match the Labdaq loader, reading the Matlab header's title, counts, rate
            // and start time, with milliseconds 0.
            int channelNum = MsrFile.MatlabHeader[matHandle].ChannelNum;     // データ群中のチャンネル数＝配列数
            int dataNum = MsrFile.MatlabHeader[matHandle].DataNum;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = 1.0 / (double)MsrFile.MatlabHeader[matHandle].SamplingFreq;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）

            ch = 0;
            string channelUnit = MsrFile.MatlabHeader[matHandle].ChannelUnit[ch].Trim();
            string channelSymbol = MsrFile.MatlabHeader[matHandle].ChannelUnit[ch].Trim();

            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            GDataChannel[cgHandle].StartTime = new DateTime(MsrFile.MatlabHeader[matHandle].StartdateYear,
                                                        MsrFile.MatlabHeader[matHandle].StartdateMonth,
                                                        MsrFile.MatlabHeader[matHandle].StartdateDay,
                                                        MsrFile.MatlabHeader[matHandle].StarttimeHour,
                                                        MsrFile.MatlabHeader[matHandle].StarttimeMinute,
                                                        MsrFile.MatlabHeader[matHandle].StarttimeSec,
                                                        0);
            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                DataChannel[cgHandle, ch].Name = MsrFile.MatlabHeader[matHandle].ChannelName[ch].Trim();
                DataChannel[cgHandle, ch].Unit = 100 + ch;           // 単位コードNo. 
                DataChannel[cgHandle, ch].UnitSymbol = 0;  // 工業単位記号コードNo. 
                SetChannelUnit(cgHandle, ch, MsrFile.MatlabHeader[matHandle].ChannelUnit[ch].Trim(), MsrFile.MatlabHeader[matHandle].ChannelUnit[ch].Trim());
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データラブチャートデータファイル展開ラブデータを作成
        /// Create channel group labchart file data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="chartHandle"></param>
        public static bool CreateChannelGroupChart(int cgHandle, int chartHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = MsrFile.LabChartHeader[chartHandle].Title;    // データ群名 
            int channelNum = MsrFile.LabChartHeader[chartHandle].NChannels;     // データ群中のチャンネル数＝配列数
            int dataNum = MsrFile.LabChartHeader[chartHandle].SamplesPerChannel;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = 1.0 / (double)(MsrFile.LabChartHeader[chartHandle].SamplingFreq);      // 横軸単位1変化（時間間隔:sec、周波数:Hz）

            ch = 0;
            // Units and Title are char arrays, turned into strings with new string(). Units are
            // trimmed here and below, but channel titles are not.
            string text = new string(MsrFile.LabChartChannel[chartHandle, ch].Units);
            string channelUnit = text.Trim();
            string channelSymbol = text.Trim();

            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);

            int sec, msec;
            double second;
            second = MsrFile.LabChartHeader[chartHandle].Seconds;
            // The header's seconds value is split into whole seconds and truncated milliseconds,
            // so 12.5 gives 12 and 500.
            sec = (int)second;
            msec = (int)((second - (double)sec) * 1000.0);

            GDataChannel[cgHandle].StartTime = new DateTime(
                MsrFile.LabChartHeader[chartHandle].Year,
                MsrFile.LabChartHeader[chartHandle].Month,
                MsrFile.LabChartHeader[chartHandle].Day,
                MsrFile.LabChartHeader[chartHandle].Hour,
                MsrFile.LabChartHeader[chartHandle].Minute,
                sec,
                msec);
            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                text = new string(MsrFile.LabChartChannel[chartHandle, ch].Title);
                DataChannel[cgHandle, ch].Name = text;
                DataChannel[cgHandle, ch].Unit = 100 + ch;           // 単位コードNo. 
                DataChannel[cgHandle, ch].UnitSymbol = 0;  // 工業単位記号コードNo. 
                text = new string(MsrFile.LabChartChannel[chartHandle, ch].Units);
                SetChannelUnit(cgHandle, ch, text.Trim(), text.Trim());
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データEDFデータファイル展開データを作成
        /// Create channel group EDF file data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="edfHandle"></param>
        public static bool CreateChannelGroupEdf(int cgHandle, int edfHandle)
        {
            int ch;

            // Make Channel config area
            string cgName = "EDFデータ";    // データ群名 
            int channelNum = MsrFile.EdfHdrList[edfHandle].edfsignals;     // データ群中のチャンネル数＝配列数（アノテーション以外の信号）
            // A group has one x step, so the first signal gives the length and the interval (the
            // record duration over its samples per record).
            int dataNum = (int)MsrFile.EdfSignalParamList[edfHandle][0].smpInFile;          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = MsrFile.EdfHdrBlockList[edfHandle].dataRecordDuration / MsrFile.EdfSignalParamList[edfHandle][0].smpInDatarecord;      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = MsrFile.EdfSignalParamList[edfHandle][0].physdimension.Trim();

            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelUnit);

            // The start time comes from the EDF header with whole-second resolution. The
            // constructor throws for impossible fields.
            GDataChannel[cgHandle].StartTime = new DateTime(MsrFile.EdfHdrList[edfHandle].startdateYear,
                                                        MsrFile.EdfHdrList[edfHandle].startdateMonth,
                                                        MsrFile.EdfHdrList[edfHandle].startdateDay,
                                                        MsrFile.EdfHdrList[edfHandle].starttimeHour,
                                                        MsrFile.EdfHdrList[edfHandle].starttimeMinute,
                                                        MsrFile.EdfHdrList[edfHandle].starttimeSecond);
            // Each channel takes its signal's trimmed label and physical dimension. The group's
            // length and x step still come from the first signal alone.
            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                DataChannel[cgHandle, ch].Name = MsrFile.EdfSignalParamList[edfHandle][ch].label.Trim();
                SetChannelUnit(cgHandle, ch, MsrFile.EdfSignalParamList[edfHandle][ch].physdimension.Trim(), MsrFile.EdfSignalParamList[edfHandle][ch].physdimension.Trim());
            }
            // The samples are read from each signal's read position: a reload starts again at 0.
            for (ch = 0; ch < MsrFile.EdfHdrBlockList[edfHandle].edfsignals; ch++)
            {
                // The rewind count comes from EdfHdrBlockList, not from the EdfHdrList count used
                // for ChannelNum.
                MsrFile.EdfSignalParamBlockList[edfHandle][ch].samplePntr = 0;
            }
            return (true);
        }

        /// <summary>
        /// 送出データバッファの設定
        /// </summary>
        /// <param name="srcType"></param>
        /// <param name="srcHandle"></param>
        /// <param name="changrp"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static bool SetupChannelGroupDa(int srcType, int srcHandle, int changrp, string title)
        {
            int ch, dataNum;
            string text;
            double minValue, maxValue;
            bool ret;

            // srcType picks the source of the output buffer: 0 for the function generator, 1 for a
            // text file and 2 for a Matlab file. Any other value returns true with nothing
            // changed. Unlike CreateChannelGroup, this fills the group fields directly and leaves
            // channels at or above ChannelNum as they were.
            switch (srcType)
            {
                case 0:       // ファンクションジェネレータ
                    GDataChannel[changrp].Enable = true;
                    GDataChannel[changrp].DataName = title;
                    GDataChannel[changrp].StartTime = DateTime.Now;
                    dataNum = DaqControl.DaGetSampleNum();
                    GDataChannel[changrp].DataNum = dataNum;
                    GDataChannel[changrp].ChannelNum = DaqControl.DaGetChannelNum();
                    GDataChannel[changrp].CgType = CGTYPE_TIME;
                    GDataChannel[changrp].Interval = 1.0 / DaqControl.DaGetSamplingFreq();
                    GDataChannel[changrp].IntervalUnit = 4;  // 横軸単位1変化単位コードNo. 
                    GDataChannel[changrp].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(changrp, 4);
                    try
                    {
                        for (ch = 0; ch < GDataChannel[changrp].ChannelNum; ch++)
                        {
                            if (ch >= DATA_CHANNEL_MAX)
                            {
                                break;      // Bound error.
                            }
                            DataChannel[changrp, ch].Enable = true;
                            // Every channel takes the name that DaGetChannelName returns, with its
                            // index appended, so a base name X gives X0, X1 and so on.
                            text = DaqControl.DaGetChannelName();
                            DataChannel[changrp, ch].Name = text + ch.ToString();
                            DataChannel[changrp, ch].Unit = 100 + ch;
                            DataChannel[changrp, ch].UnitSymbol = 0;
                            // Units go straight into row 100+ch of MsrUnit.UnitConfig, the same
                            // generator unit for every channel. The channel's own UnitName and
                            // SymbolName are not set here.
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].UnitName = clsDataset.CurDa.FuncGenConfig.SignalUnit;
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].SymbolName[0] = clsDataset.CurDa.FuncGenConfig.SignalUnit;
                            DataChannel[changrp, ch].DataType = MsrChannel.enumDataType.Double;

                            // Each channel gets a new array of the DA sample count, with its fill
                            // and ring counters reset.
                            DataChannel[changrp, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                            DataChannel[changrp, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                            DataChannel[changrp, ch].DataNum = 0;            // データ数（個数Index数） 
                            DataChannel[changrp, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                            DataChannel[changrp, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                            DataChannel[changrp, ch].DataTriggerPnt = 0;     // トリガ位置
                            // The output range comes from DaqControl and is the same for every
                            // channel. This mode sets no per-channel start time.
                            DaqControl.DaGetMinMaxValue(out minValue, out maxValue);
                            DataChannel[changrp, ch].DataMin = minValue;
                            DataChannel[changrp, ch].DataMax = maxValue;
                        }
                        ret = true;
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                    break;
                // For the text source, header fields fill the group and each channel copies the
                // group start time. Names still come from DaqControl.DaGetChannelName, not from
                // the file.
                case 1:        // テキストデータ
                    GDataChannel[changrp].Enable = true;
                    GDataChannel[changrp].DataName = MsrFile.LoadTextConfig[srcHandle].Title;
                    GDataChannel[changrp].StartTime = new DateTime(MsrFile.LoadTextConfig[srcHandle].StartdateYear,
                                                                MsrFile.LoadTextConfig[srcHandle].StartdateMonth,
                                                                MsrFile.LoadTextConfig[srcHandle].StartdateDay,
                                                                MsrFile.LoadTextConfig[srcHandle].StarttimeHour,
                                                                MsrFile.LoadTextConfig[srcHandle].StarttimeMinute,
                                                                MsrFile.LoadTextConfig[srcHandle].StarttimeSec,
                                                                0);
                    // Rows give the sample length and columns the channel count, and each channel
                    // gets an array of RowNum values.
                    GDataChannel[changrp].DataNum = MsrFile.LoadTextConfig[srcHandle].RowNum;
                    GDataChannel[changrp].ChannelNum = MsrFile.LoadTextConfig[srcHandle].ColumnNum;
                    GDataChannel[changrp].CgType = CGTYPE_TIME;
                    GDataChannel[changrp].Interval = 1.0 / MsrFile.LoadTextConfig[srcHandle].SamplingFreq;
                    GDataChannel[changrp].IntervalUnit = 4;  // 横軸単位1変化単位コードNo. 
                    GDataChannel[changrp].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(changrp, 4);
                    try
                    {
                        for (ch = 0; ch < GDataChannel[changrp].ChannelNum; ch++)
                        {
                            if (ch >= DATA_CHANNEL_MAX)
                            {
                                break;      // Bound error.
                            }
                            DataChannel[changrp, ch].Enable = true;
                            DataChannel[changrp, ch].StartTime = GDataChannel[changrp].StartTime;          // 取得開始時間
                            text = DaqControl.DaGetChannelName();
                            DataChannel[changrp, ch].Name = text + ch.ToString();
                            DataChannel[changrp, ch].Unit = 100 + ch;
                            DataChannel[changrp, ch].UnitSymbol = 0;
                            // Units come from the file's column units, trimmed, and are written
                            // only to the MsrUnit table.
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].UnitName = MsrFile.LoadTextConfig[srcHandle].ChannelUnit[ch].Trim();
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].SymbolName[0] = MsrFile.LoadTextConfig[srcHandle].ChannelUnit[ch].Trim();
                            DataChannel[changrp, ch].DataType = MsrChannel.enumDataType.Double;

                            dataNum = GDataChannel[changrp].DataNum;
                            DataChannel[changrp, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                            DataChannel[changrp, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                            DataChannel[changrp, ch].DataNum = 0;            // データ数（個数Index数） 
                            DataChannel[changrp, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                            DataChannel[changrp, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                            DataChannel[changrp, ch].DataTriggerPnt = 0;     // トリガ位置
                        }
                        ret = true;
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                    break;
                // The Matlab source follows the text steps with the Matlab header. Here the loop
                // bound is the header's channel count, and the group's markers are cleared
                // afterwards.
                case 2:         // Matlab データ
                    GDataChannel[changrp].Enable = true;
                    GDataChannel[changrp].DataName = MsrFile.MatlabHeader[srcHandle].Title;
                    GDataChannel[changrp].StartTime = new DateTime(MsrFile.MatlabHeader[srcHandle].StartdateYear,
                                                                MsrFile.MatlabHeader[srcHandle].StartdateMonth,
                                                                MsrFile.MatlabHeader[srcHandle].StartdateDay,
                                                                MsrFile.MatlabHeader[srcHandle].StarttimeHour,
                                                                MsrFile.MatlabHeader[srcHandle].StarttimeMinute,
                                                                MsrFile.MatlabHeader[srcHandle].StarttimeSec,
                                                                0);
                    GDataChannel[changrp].DataNum = MsrFile.MatlabHeader[srcHandle].DataNum;
                    GDataChannel[changrp].ChannelNum = MsrFile.MatlabHeader[srcHandle].ChannelNum;
                    GDataChannel[changrp].CgType = CGTYPE_TIME;
                    GDataChannel[changrp].Interval = 1.0 / (double)MsrFile.MatlabHeader[srcHandle].SamplingFreq;
                    GDataChannel[changrp].IntervalUnit = 4;  // 横軸単位1変化単位コードNo. 
                    GDataChannel[changrp].IntervalSymbol = MsrUnit.GetDefaultSymbolNo(changrp, 4);
                    try
                    {
                        for (ch = 0; ch < MsrFile.MatlabHeader[srcHandle].ChannelNum; ch++)
                        {
                            if (ch >= DATA_CHANNEL_MAX)
                            {
                                break;      // Bound error.
                            }
                            DataChannel[changrp, ch].Enable = true;
                            DataChannel[changrp, ch].Unit = 100 + ch;
                            DataChannel[changrp, ch].UnitSymbol = 0;
                            DataChannel[changrp, ch].StartTime = GDataChannel[changrp].StartTime;          // 取得開始時間
                            text = DaqControl.DaGetChannelName();
                            DataChannel[changrp, ch].Name = text + ch.ToString();
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].UnitName = MsrFile.MatlabHeader[srcHandle].ChannelUnit[ch].Trim();
                            MsrUnit.UnitConfig[changrp, DataChannel[changrp, ch].Unit].SymbolName[0] = MsrFile.MatlabHeader[srcHandle].ChannelUnit[ch].Trim();
                            DataChannel[changrp, ch].DataType = MsrChannel.enumDataType.Double;

                            DataChannel[changrp, ch].DataDbl = new double[MsrFile.MatlabHeader[srcHandle].DataNum];  // 取得データ実数 
                            DataChannel[changrp, ch].DataNumMax = MsrFile.MatlabHeader[srcHandle].DataNum;     // データ配列数＝今回のデータ取得数
                            DataChannel[changrp, ch].DataNum = 0;            // データ数（個数Index数） 
                            DataChannel[changrp, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                            DataChannel[changrp, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                            DataChannel[changrp, ch].DataTriggerPnt = 0;     // トリガ位置
                        }
                        ClearEventData(changrp);                            // イベント情報 の初期化
                        ret = true;
                    }
                    catch (Exception)
                    {
                        ret = false;
                    }
                    break;
                default:
                    return (true);
            }
            return (ret);
        }
        /// <summary>
        /// チャンネル群データ情報バッファにAD変換データバッファを作成
        /// Create channel group ad data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static bool CreateChannelGroupAD(int cgHandle)
        {
            int ch, i, j, k;
            int dataNum;

            // Make Channel config area
            string cgName = "ad";    // データ群名 
            // Channel count, sample count and rate come from DaqControl. The unit Volt is only a
            // seed that the board loop below replaces.
            int channelNum = DaqControl.AdGetChannelNum();    // データ群中のチャンネル数＝配列数
            int channelNum2;
            int useBoardNum;
            dataNum = DaqControl.AdGetSampleNum();          // 表示対象データ部のサンプル総数＝取得データ総数
            int cgType = CGTYPE_TIME;        // 波形横軸単位（CGTYPE_TIME=0、CGTYPE_FREQ=1）
            double interval = 1.0 / DaqControl.AdGetSamplingFreq();      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            string channelUnit = "Volt";
            string channelSymbol = "Volt";

            // データチャンネル情報を初期化
            for (i = 0; i < DATA_CHANNEL_MAX; i++)
            {
                // Clearing every slot first leaves each channel with Enable false, no arrays and
                // DataNum 0 before CreateChannelGroup rebuilds them.
                ClearDataChannel(cgHandle, i);
            }
            // The start time is set again right afterwards, to the moment the group was built.
            CreateChannelGroup(cgHandle, cgName, channelNum, dataNum, cgType, interval, channelUnit, channelSymbol);
            MsrChannel.GDataChannel[cgHandle].StartTime = DateTime.Now;
            for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
            {
                // Default names are two-digit and zero-based, from AD-CH00 upward. Board channels
                // get their real names below.
                DataChannel[cgHandle, ch].Name = "AD-CH" + ch.ToString("00");
                DataChannel[cgHandle, ch].Unit = 100 + ch;
                DataChannel[cgHandle, ch].UnitSymbol = 0;
                SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
            }

            //情報に基づきチャンネルの情報を設定
            k = DaqControl.AdGetUseBoardTop();      //リソースの確保に必要な境界値
            // Boards are walked from the first used board number k, and ch runs on across boards.
            // Boards of 8 and 4 channels therefore fill channels 0 to 7 and then 8 to 11, while k
            // moves from the top board to the next.
            useBoardNum = DaqControl.AdGetUseBoardNum();
            ch = 0;
            for (i = 0; i < useBoardNum; i++)
            {
                channelNum2 = DaqControl.AdGetChannelLen(k);
                for (j = 0; j < channelNum2; j++, ch++)
                {
                    // AdGetChannelName takes the board ordinal i and the board-local index j,
                    // while AdGetUnitInfo takes the board number k and the group-wide channel ch.
                    DataChannel[cgHandle, ch].Name = DaqControl.AdGetChannelName(i, j);     //アナログ入力のチャンネルの名前
                    // Each channel gets its unit, display range and decimal digits from the board
                    // settings, replacing the Volt seed and the -1 to 1 range.
                    DaqControl.AdGetUnitInfo(k, ch, out channelUnit, out channelSymbol, out double minValue, out double maxValue, out int decmalPoint);
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    DataChannel[cgHandle, ch].DataMin = minValue;
                    DataChannel[cgHandle, ch].DataMax = maxValue;
                    DataChannel[cgHandle, ch].DecmalPoint = decmalPoint;     // 数値表示桁数
                }
                k++;
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データ情報バッファにAD変換データチャンネルを追加する
        /// Create channel group ad data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static bool AddChannelGroupArOperation(int cgHandle)
        {
            // Does nothing and returns false while the operation channels are switched off.
            if (!DaqControl.ArOperationOn)
            {
                return (false);
            }

            int ch, ch2, m;
            int dataNum = DaqControl.AdGetSampleNum();          // 表示対象データ部のサンプル総数＝取得データ総数

            // Operation channels follow the AD channels. With 8 AD and 2 operation channels,
            // ChannelNum becomes 10 and channels 8 and 9 are set up.
            ch = DaqControl.AdGetChannelNum();
            ch2 = DaqControl.AdGetChannelNum() + DaqControl.ArOperationChannelNum;
            GDataChannel[cgHandle].ChannelNum = ch2;
            
            try
            {
                for (m = ch; m < ch2; m++)
                {
                    if (m >= DATA_CHANNEL_MAX)
                    {
                        break;      // Bound error.
                    }
                    DataChannel[cgHandle, m].Enable = true;
                    // The ArOperation arrays are indexed by the absolute channel number m, not by
                    // an offset from the first operation channel. An empty name becomes ArOp plus
                    // m, such as ArOp8.
                    if (DaqControl.ArOperationName[m] == "")
                    {
                        DataChannel[cgHandle, m].Name = ("ArOp" + m);               //アナログ入力のチャンネルの名前
                    }
                    else
                    {
                        DataChannel[cgHandle, m].Name = DaqControl.ArOperationName[m];     //アナログ入力のチャンネルの名前
                    }
                    string channelUnit = DaqControl.ArOperationUnit[m];
                    string channelSymbol = DaqControl.ArOperationUnit[m];
                    SetChannelUnit(cgHandle, m, channelUnit, channelSymbol);
                    DataChannel[cgHandle, m].DataMin = DaqControl.ArOperationDataMin[m];
                    DataChannel[cgHandle, m].DataMax = DaqControl.ArOperationDataMax[m];
                    DataChannel[cgHandle, m].DecmalPoint = DaqControl.ArOperationDecmalPoint[m];     // 数値表示桁数

                    DataChannel[cgHandle, m].DataType = MsrChannel.enumDataType.Double; // データフォーマット enumDataType:None,Double,Word

                    // The arrays use the AD sample count, so operation channels have the same
                    // length as the AD channels.
                    DataChannel[cgHandle, m].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, m].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, m].DataNum = 0;            // データ数（個数Index数） 
                    DataChannel[cgHandle, m].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                    DataChannel[cgHandle, m].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                    DataChannel[cgHandle, m].DataTriggerPnt = 0;     // トリガ位置
                }
                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }
        /// <summary>
        /// チャンネル群データ情報バッファに追加部分演算チャンネルを初期化する
        /// Create channel group ad data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static bool InitialChannelGroupArOperation(int cgHandle)
        {
            if (!DaqControl.ArOperationOn)
            {
                return (false);
            }

            int ch, ch2, m;

            // Resets only the fill and ring counters of the operation channels. Arrays and
            // settings stay, and DataNum 0 makes readers treat the channels as empty.
            ch = DaqControl.AdGetChannelNum();
            ch2 = DaqControl.AdGetChannelNum() + DaqControl.ArOperationChannelNum;

            try
            {
                for (m = ch; m < ch2; m++)
                {
                    if (m >= DATA_CHANNEL_MAX)
                    {
                        break;      // Bound error.
                    }
                    DataChannel[cgHandle, m].DataNum = 0;            // データ数（個数Index数） 
                    DataChannel[cgHandle, m].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                    DataChannel[cgHandle, m].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                    DataChannel[cgHandle, m].DataTriggerPnt = 0;     // トリガ位置
                }
                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// チャンネル群データ情報バッファにAD変換データバッファをリサイズを作成
        /// Create channel group ad data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <param name="channelNum"></param>
        /// <param name="dataNum"></param>
        /// <returns></returns>
        public static bool ResetChannelGroupAD(int cgHandle, int channelNum, int dataNum)
        {
            // The group fields change before the try, so an exception in the loop returns false
            // with the new counts and start time already in place.
            GDataChannel[cgHandle].ChannelNum = channelNum;    // データ群中のチャンネル数＝配列数
            GDataChannel[cgHandle].DataNum = dataNum;          // 表示対象データ部のサンプル総数＝取得データ総数
            GDataChannel[cgHandle].StartTime = DateTime.Now;

            int ch;
            string channelUnit, channelSymbol;
            double interval = 1.0 / DaqControl.AdGetSamplingFreq();      // 横軸単位1変化（時間間隔:sec、周波数:Hz）
            GDataChannel[cgHandle].Interval = interval;

            try
            {
                for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
                {
                    // Names, units, ranges and digits come from the DaqControl Def arrays, indexed
                    // by channel. Enable is left as it was, and AppendChannelData only accepts
                    // data for enabled channels.
                    DataChannel[cgHandle, ch].Name = DaqControl.DefChannelName[ch];               //アナログ入力のチャンネルの名前
                    DataChannel[cgHandle, ch].StartTime = GDataChannel[cgHandle].StartTime;
                    DataChannel[cgHandle, ch].DataType = MsrChannel.enumDataType.Double; // データフォーマット enumDataType:None,Double,Word

                    // Every channel below channelNum gets a new array of dataNum values.
                    DataChannel[cgHandle, ch].DataDbl = new double[dataNum];  // 取得データ実数 
                    DataChannel[cgHandle, ch].DataNumMax = dataNum;     // データ配列数＝今回のデータ取得数
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    DataChannel[cgHandle, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                    DataChannel[cgHandle, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                    DataChannel[cgHandle, ch].DataTriggerPnt = 0;     // トリガ位置
                    channelUnit = DaqControl.DefChannelUnit[ch];
                    channelSymbol = DaqControl.DefChannelUnit[ch];
                    SetChannelUnit(cgHandle, ch, channelUnit, channelSymbol);
                    DataChannel[cgHandle, ch].DataMin = DaqControl.DefChannelDataMin[ch];
                    DataChannel[cgHandle, ch].DataMax = DaqControl.DefChannelDataMax[ch];
                    DataChannel[cgHandle, ch].DecmalPoint = DaqControl.DefChannelDecmalPoint[ch];     // 数値表示桁数
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// チャンネル群データ情報バッファのAD変換データバッファを初期化を作成
        /// Create channel group ad data
        /// </summary>
        /// <param name="cgHandle"></param>
        /// <returns></returns>
        public static bool InitialChannelGroupAD(int cgHandle)
        {
            int ch;

            // Prepares a new run without reallocating. Channels below ChannelNum, including any
            // operation channels added by AddChannelGroupArOperation, share the new start time and
            // restart at slot 0.
            GDataChannel[cgHandle].StartTime = DateTime.Now;

            try
            {
                for (ch = 0; ch < GDataChannel[cgHandle].ChannelNum; ch++)
                {
                    DataChannel[cgHandle, ch].StartTime = GDataChannel[cgHandle].StartTime;
                    DataChannel[cgHandle, ch].DataNum = 0;            // データ数（個数Index数） 
                    DataChannel[cgHandle, ch].DataWriteLast = -1;     // データ格納位置（循環バッファ時）
                    DataChannel[cgHandle, ch].DataWriteNum = 0;       // データ格納総数（循環バッファ時）
                    DataChannel[cgHandle, ch].DataTriggerPnt = 0;     // トリガ位置
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// NIボード用チャンネル情報をコピーする
        /// NIボードの場合には、版下のAD変換データバッファのNIボードの情報をコピーする
        /// たとえば、nidevice1,nidevice2という２枚のNIボードが実装されていた場合は、版下の情報をNIボードで実装されている台数分コピー
        /// </summary>
        /// <param name="changrp"></param>
        public static void SetDataChanneInfoByNidevice(int changrp)
        {
            int ch, ch2, i, k;
            int i2;

            // NIポートの入力情報の確保に必要な情報
            k = DaqControl.AdGetUseBoardTop();      //nidevice1から順にnidevice2

            //NIボードの情報を一時的に保持するバッファ
            string channelUnit, channelSymbol;              //単位、単位記号
            double travMin, travMax;                        // 最小値,最大値
            int dataDigit;                                  //　数値表示桁数小数点以下の桁数
            int useBoardNum;                                //使用しているNiデバイスの合計数
            int channelNum2;                                //NIボードのチャンネル数
            int unitCode, unitSymbol;


            useBoardNum = DaqControl.AdGetUseBoardNum();

            // ch runs on across boards as in CreateChannelGroupAD, and each channel is set to unit
            // code 100+ch with symbol 0. The unit names go only into MsrUnit.UnitConfig; the
            // channel's UnitName and SymbolName stay as they were.
            ch = 0;
            for (i = 0; i < useBoardNum; i++)
            {
                channelNum2 = DaqControl.AdGetChannelLen(k);

                for (i2 = 0; i2 < channelNum2; i2++, ch++)
                {
                    DataChannel[changrp, ch].Name = DaqControl.AdGetChannelName(i, i2);
                    // The board number k and the group-wide ch select the unit info, while the
                    // board ordinal i and the local index i2 select the name.
                    DaqControl.AdGetUnitInfo(k, ch, out channelUnit, out channelSymbol, out travMin, out travMax, out dataDigit);
                    unitCode = 100 + ch;
                    unitSymbol = 0;
                    DataChannel[changrp, ch].Unit = unitCode;
                    DataChannel[changrp, ch].UnitSymbol = unitSymbol;
                    MsrUnit.UnitConfig[changrp, unitCode].UnitName = channelUnit;
                    MsrUnit.UnitConfig[changrp, unitCode].SymbolName[unitSymbol] = channelSymbol;
                    DataChannel[changrp, ch].DataMin = travMin;
                    DataChannel[changrp, ch].DataMax = travMax;
                    DataChannel[changrp, ch].DecmalPoint = dataDigit;     // 数値表示桁数
                }
                k++;
            }

            //演算チャンネルの場合の単位の設定
            if (DaqControl.ArOperationOn)
            {
                // Operation channels take their names from ArOperationName as given, with no ArOp
                // fallback for an empty name. Their unit comes from ArOperationUnit, again indexed
                // by absolute channel number.
                ch = DaqControl.AdGetChannelNum();
                ch2 = DaqControl.AdGetChannelNum() + DaqControl.ArOperationChannelNum;

                for (i2 = ch; i2 < ch2; i2++)
                {
                    if (i2 >= DATA_CHANNEL_MAX)
                    {
                        break;      // Bound error.
                    }

                    DataChannel[changrp, i2].Name = DaqControl.ArOperationName[i2];
                    unitCode = 100 + i2;
                    unitSymbol = 0;
                    DataChannel[changrp, i2].Unit = unitCode;
                    DataChannel[changrp, i2].UnitSymbol = unitSymbol;
                    MsrUnit.UnitConfig[changrp, unitCode].UnitName = DaqControl.ArOperationUnit[i2];
                    MsrUnit.UnitConfig[changrp, unitCode].SymbolName[unitSymbol] = DaqControl.ArOperationUnit[i2];
                    DataChannel[changrp, i2].DataMin = DaqControl.ArOperationDataMin[i2];
                    DataChannel[changrp, i2].DataMax = DaqControl.ArOperationDataMax[i2];
                    DataChannel[changrp, i2].DecmalPoint = DaqControl.ArOperationDecmalPoint[i2];     // 数値表示桁数
                }
            }
        }

        /// <summary>
        /// チャンネル群データ最大値、最小値取得
        /// </summary>
        /// <param name="changrp"></param>
		public static bool GetChannelGroupDataMaxMin(int changrp)
        {
            int ch, i;
            double dataMax, dataMin;

            // Scans only DataDbl up to DataNum for each channel below ChannelNum, and always
            // returns true.
            for (ch = 0; ch < GDataChannel[changrp].ChannelNum; ch++)
            {
                // An empty channel keeps 0 and 0 as its range.
                dataMax = 0.0;
                dataMin = 0.0;
                for (i = 0; i < DataChannel[changrp, ch].DataNum; i++)
                {
                    // The first sample seeds both extremes: samples -2, 5 and 3 give DataMax 5 and
                    // DataMin -2.
                    if (i == 0)
                    {
                        dataMax = DataChannel[changrp, ch].DataDbl[i];
                        dataMin = DataChannel[changrp, ch].DataDbl[i];
                    }
                    else
                    {
                        if (dataMax < DataChannel[changrp, ch].DataDbl[i])
                        {
                            dataMax = DataChannel[changrp, ch].DataDbl[i];
                        }
                        if (dataMin > DataChannel[changrp, ch].DataDbl[i])
                        {
                            dataMin = DataChannel[changrp, ch].DataDbl[i];
                        }
                    }
                }
                DataChannel[changrp, ch].DataMax = dataMax;
                DataChannel[changrp, ch].DataMin = dataMin;
            }
            return (true);
        }

        /// <summary>
        /// データチャンネルの複写
        /// </summary>
        /// <param name="srcCg"></param>
        /// <param name="srcCh"></param>
        /// <param name="dstCg"></param>
        /// <param name="dstCh"></param>
        public static void CopyChannelGroupData(int srcCg, int srcCh, int dstCg, int dstCh)
        {
            int i;

            // Copies settings, counters and samples from one channel slot to another, possibly in
            // another group. The destination group's ChannelNum does not change, and UnitName,
            // SymbolName, DataInt and DataWord are not copied.
            DataChannel[dstCg, dstCh].Enable = DataChannel[srcCg, srcCh].Enable;          // 有効 Enable=true、指定なし Enable=false
            DataChannel[dstCg, dstCh].Name = DataChannel[srcCg, srcCh].Name;              // チャンネル名 
            DataChannel[dstCg, dstCh].Unit = DataChannel[srcCg, srcCh].Unit;           // 単位コードNo. 
            DataChannel[dstCg, dstCh].UnitSymbol = DataChannel[srcCg, srcCh].UnitSymbol;  // 工業単位記号コードNo. 
            DataChannel[dstCg, dstCh].Comment = DataChannel[srcCg, srcCh].Comment;           // コメント情報 
            DataChannel[dstCg, dstCh].DecmalPoint = DataChannel[srcCg, srcCh].DecmalPoint;        // 数値表示桁数
            DataChannel[dstCg, dstCh].DataType = DataChannel[srcCg, srcCh].DataType; // データフォーマット  enumDataType:None,Double,Word

            // 取得データ実数の複写
            DataChannel[dstCg, dstCh].DataNumMax = DataChannel[srcCg, srcCh].DataNumMax; // データ配列数＝今回のデータ取得数
            // The destination gets its own new array, and the whole capacity is copied value by
            // value rather than just DataNum samples. Later changes to either channel therefore do
            // not affect the other.
            DataChannel[dstCg, dstCh].DataDbl = new double[DataChannel[dstCg, dstCh].DataNumMax]; // 取得データ実数 
            for (i = 0; i < DataChannel[dstCg, dstCh].DataNumMax; i++)
            {
                DataChannel[dstCg, dstCh].DataDbl[i] = DataChannel[srcCg, srcCh].DataDbl[i];
            }
            DataChannel[dstCg, dstCh].DataNum = DataChannel[srcCg, srcCh].DataNum;            // データ数（個数Index数） 
            DataChannel[dstCg, dstCh].DataWriteLast = DataChannel[srcCg, srcCh].DataWriteLast; // データ格納位置（循環バッファ時）
            DataChannel[dstCg, dstCh].DataWriteNum = DataChannel[srcCg, srcCh].DataWriteNum; // データ格納総数（循環バッファ時）
            DataChannel[dstCg, dstCh].DataTriggerPnt = DataChannel[srcCg, srcCh].DataTriggerPnt; // トリガ位置
            DataChannel[dstCg, dstCh].StartTime = DataChannel[srcCg, srcCh].StartTime;    // 取得開始時間
            DataChannel[dstCg, dstCh].DataMax = DataChannel[srcCg, srcCh].DataMax;          // 最大値（表示スケール範囲設定） 
            DataChannel[dstCg, dstCh].DataMin = DataChannel[srcCg, srcCh].DataMin;          // 最小値（表示スケール範囲設定）             
        }

        /// <summary>
        /// チャンネル群データゲイン変更
        /// </summary>
        /// <param name="changrp"></param>
        /// <param name="gain"></param>
		public static bool GetChannelGroupDataByGain(int changrp, double gain)
        {
            int ch, i;

            // Multiplies the filled samples of every channel below ChannelNum in place, so gain 2
            // turns 1.5 into 3.0. DataMax and DataMin are not updated, so
            // GetChannelGroupDataMaxMin has to run again for the display range to follow.
            for (ch = 0; ch < GDataChannel[changrp].ChannelNum; ch++)
            {
                for (i = 0; i < DataChannel[changrp, ch].DataNum; i++)
                {
                    DataChannel[changrp, ch].DataDbl[i] = DataChannel[changrp, ch].DataDbl[i] * gain;
                }
            }
            return (true);
        }

        /// <summary>
        /// 自動保存データ取込処理として、mdbファイルへの波形データ保存に際して小数点以下の桁数で表記する
        /// Get channel text data
        /// </summary>
        /// <param name="grch"></param>
        /// <param name="ch"></param>
        /// <param name="spno"></param>
        /// <param name="supress"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static string GetChannelYDataTextAtAutoSave(int grch, int ch, int spno, bool supress, int precision)
        {
            // A hyphen marks a disabled or empty channel, or an index at or past DataNum.
            string text = "-";

            if (!DataChannel[grch, ch].Enable)
            {
                return (text);
            }
            if (DataChannel[grch, ch].DataNum <= 0)
            {
                return (text);
            }
            if (spno >= DataChannel[grch, ch].DataNum)
            {
                return (text);
            }

            // Word and Integer samples use plain ToString, and precision applies only to Double.
            switch (DataChannel[grch, ch].DataType)
            {
                case MsrChannel.enumDataType.Word:
                    text = DataChannel[grch, ch].DataWord[spno].ToString();
                    break;

                case MsrChannel.enumDataType.Integer:
                    text = DataChannel[grch, ch].DataInt[spno].ToString();
                    break;

                case MsrChannel.enumDataType.Double:
                    // A precision up to 10 is a digit count for the channel formatter. 11 writes
                    // the value rounded to float, and any higher value writes the full double with
                    // its default ToString.
                    if (precision <= 10)
                    {
                        if (supress)
                        {
                            text = MyCsBase.FloatToStrByDigits(DataChannel[grch, ch].DataDbl[spno], precision);
                        }
                        else
                        {
                            text = MyCsBase.FloatToStrByDigitsNoSp(DataChannel[grch, ch].DataDbl[spno], precision);
                        }
                        break;
                    }
                    else if (precision == 11)
                    {
                        float flt = (float)DataChannel[grch, ch].DataDbl[spno];
                        text = flt.ToString();
                        break;
                    }
                    else
                    {
                        text = DataChannel[grch, ch].DataDbl[spno].ToString();
                        break;
                    }
            }
            return (text);
        }
    }
}
