/*
 * Static helpers for a WinForms data program: number and time text formatting, parsing with
 * fallback values, filling combo boxes whose item positions double as codes for parallel value
 * tables, a byte buffer written and read field by field, reading the head of a text file and
 * guessing its delimiter, a stopwatch-based clock, a timing recorder, and rounding of axis limits
 * to 1-2-5 steps. The shared state is all static. Binarybuff is used with the SaveByteCount and
 * LoadByteCount cursors, GetFieldFromStringLine fills StringField, and StartDatetime with
 * MainStopwatch and MStopWatch with its slots keep time. Call StartSaveByte before any writes and
 * StartLoadByte before reads, and read fields back in the order they were written.
 * InitialGetDateTime must run before GetDateTimeNow.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Labdaq7 {
    //メインクラス
    class MyCsBase {
        //定数
        public const int DEF_DATETIME_FMT = 6; //取り込みタイミングのデフォルトに設定する表示フォーマット番号- 0～7
        /// <summary>
        /// DEF_DATETIME_FMT (6) picks the format that GetDateTimeGraphString splits into two rows,
        /// time in s1 and yyyy/MM/dd in s2. This value (0) is the 1sec step, the first entry of the
        /// interval-name and interval-value tables.
        /// </summary>
        public const int DEF_DATETIME_DIV = 0; //取り込みタイミングのデフォルトに設定する取り込み間隔番号- 0～21

        public const int BINARY_BUFF_MAX = 5100544; //バイナリー編集バッファの最大サイズ = 5100544byte
        /// <summary>
        /// Equals the number of entries GetIntervalCycleList adds and returns (23).
        /// SetDateTimeCombo also uses it as the highest hour index.
        /// </summary>
        public const int INTERVAL_CYCLE_MAX = 23;
        /// <summary>
        /// Number of decimal places FloatToLogStr formats with in mode 1, before trailing zeros are
        /// trimmed off.
        /// </summary>
        static public int EXP_RANGE_MAX  = 50;
        static public double EXP_MINDBL  = 1.0E-15;
        static public double EXP_ZERODBL = 0.0001;
        static public double DBL_MIN = 0.000000000001;
        static public double DBL_MAX = 1000000000000;
        static public int DBL_POW_NUM = 25;
        /// <summary>
        /// Decades from 1e-12 to 1e12, 25 entries to match DBL_POW_NUM, with 1.0 at index 12.
        /// GetMaxRoundValue and GetMinRoundValue search it for the decade that encloses a value,
        /// and its two ends are their clamp limits.
        /// </summary>
        static public double[] DblPow = new double[] {1.0E-12, 1.0E-11, 1.0E-10, 1.0E-9, 1.0E-8, 1.0E-7, 1.0E-6, 1.0E-5, 0.0001, 0.001, 0.01, 0.1, 1.0, 10.0, 100.0, 1000.0, 10000.0, 100000.0, 1000000.0, 10000000.0, 100000000.0, 1000000000.0, 10000000000.0, 100000000000.0, 1000000000000.0};

        public const int MSTPWT_SAVE_MAX = 32; //計測ストップウォッチの最大保存数
        /// <summary>
        /// Independent cursors into Binarybuff. Each *ToBinary helper advances SaveByteCount, and
        /// each *FromBinary helper advances LoadByteCount, by that field's fixed size.
        /// </summary>
        public static int SaveByteCount;
        public static int LoadByteCount;
        /// <summary>
        /// One buffer is shared by saving and loading. No writer or reader checks a cursor against
        /// BINARY_BUFF_MAX, so going past the end raises IndexOutOfRangeException.
        /// </summary>
        public static byte[] Binarybuff = new byte[BINARY_BUFF_MAX];
        /// <summary>
        /// WaitSec polls this after every DoEvents pass. WaitSec never clears it, so a true left
        /// over from an earlier wait ends the next wait on its first pass.
        /// </summary>
        public static bool StopWaitSec; //True=WaitSecの実行中断要求
        /// <summary>
        /// Holds the fields of the last line split by GetFieldFromStringLine. A call with an
        /// unknown delimiter code leaves the earlier fields in place.
        /// </summary>
        public static String[] StringField;
        public static Stopwatch MStopWatch = new Stopwatch(); //計測用のストップウォッチ
        /// <summary>
        /// SaveMStopWatch fills these slots in order. MStopWatchSaveCount is the number filled, and
        /// DisplayMStopWatch reads only that many.
        /// </summary>
        public static long[] MStopWatchElapsemsec = new long[MSTPWT_SAVE_MAX]; //msec単位の経過時間用の配列
        public static int MStopWatchSaveCount;

        //時刻クラス用
        static public Stopwatch MainStopwatch = new Stopwatch();       //基準時間
        /// <summary>
        /// StartDatetime plus MainStopwatch.Elapsed gives GetDateTimeNow's result. Both are set by
        /// InitialGetDateTime.
        /// </summary>
        static public DateTime StartDatetime;         //基準時刻

        //色用
        static public int GraphColorMax = 36;
        /// <summary>
        /// Holds 36 entries, the same as GraphColorMax, so an index kept below GraphColorMax stays
        /// inside the array.
        /// </summary>
        static public Color[] GraphColor = new Color[] { Color.LightCyan   ,Color.Gold               ,Color.Yellow        ,Color.Coral ,
						                                 Color.Cyan        ,Color.Plum               ,Color.Lavender      ,Color.Fuchsia ,
                                                         Color.Orchid      ,Color.Gray               ,Color.PeachPuff     ,Color.Khaki ,
						                                 Color.Ivory       ,Color.Lime               ,Color.DarkGreen     ,Color.LightSteelBlue ,
                                                         Color.BlueViolet  ,Color.LavenderBlush      ,Color.Crimson       ,Color.Silver ,
						                                 Color.Tan         ,Color.DarkKhaki          ,Color.YellowGreen   ,Color.Aquamarine ,
                                                         Color.CadetBlue   ,Color.RoyalBlue          ,Color.DarkViolet    ,Color.Pink ,
						                                 Color.SlateBlue   ,Color.Navy               ,Color.Wheat         ,Color.Beige ,
				                                         Color.GreenYellow ,Color.Teal               ,Color.SkyBlue       ,Color.Indigo };


        //----------------------------------------------------------------------------------------
        //入力文字列を指定のデジット数にしたものを返す
        static public string GetFloatString(double da, int digits)
        {
            // Pads to exactly digits decimal places and keeps trailing zeros. For example, 3.14159
            // with digits 2 uses "#0.00" and gives "3.14", and 2 with digits 3 gives "2.000". A
            // negative digits makes new String throw.
            string str;
            string resStr;
            str = new String('0', digits);
            str = "#0." + str;
            resStr = da.ToString(str);
            return resStr;
        }

        //入力文字列の末尾の0を取り除いたものを返す
        static public string DeleteStringZeroPoint(string valstr)
        {
            // Trims trailing zeros but always keeps the first digit after the point. "1.500" gives
            // "1.5" and "2.000" gives "2.0". Text without a "." and empty text are returned as
            // they are.
            int ln, cnt, cnt2, i;
            string str;
            ln = valstr.Length;
            str = valstr;
            cnt = 0;
            if (ln <= 0)
            {
                return valstr;
            }
            //小数点以下が2桁目からチェック
            cnt2 = valstr.IndexOf(".");
            if (cnt2 == -1)
            {
                return valstr;
            }
            // The loop stops at index cnt2+2, so the digit right after the point is never counted.
            // For "2.000", with the point at 1, indexes 4 and 3 are counted and 2 is kept, which
            // gives Substring(0, 3) = "2.0".
            for (i = ln - 1; i > cnt2 + 1; i--)
            {
                if (valstr.Substring(i, 1) != "0")
                {
                    break;
                }
                cnt++;
            }
            str = valstr.Substring(0, ln - cnt);
            return str;
        }

        //数値をデジタル数に変換して文字列で返す。但し、小数点以下の0は削る。
        static public string FloatToStrByDigits(double value, int digits)
        {
            // Formats like FloatToStrByDigitsNoSp and then trims as DeleteStringZeroPoint does.
            // For example, 1.2 with digits 3 gives "1.200" and then "1.2", and 2 gives "2.0". With
            // digits 0 or less the format "#0" gives no point, so the integer text is returned at
            // once.
            string str;
            string dStr;
            dStr = new String('0', digits);
            if (digits <= 0)
                str = "#0";
            else
                str = "#0." + dStr;
            dStr = value.ToString(str);
            //小数点以下の0を取り除く
            int pos = dStr.IndexOf(".");
            if (pos == -1)
            {
                return dStr;
            }
            int cnt = 0;
            for (int i = dStr.Length - 1; i > pos + 1; i--)
            {
                if (dStr.Substring(i, 1) != "0")
                {
                    break;
                }
                cnt++;
            }
            return dStr.Substring(0, dStr.Length - cnt);
        }

        //数値をデジタル数に変換して文字列で返す。
        static public string FloatToStrByDigitsNoSp(double value, int digits)
        {
            // Same format choice as FloatToStrByDigits but without trimming, so the width stays
            // fixed. For example, 1.2 with digits 3 gives "1.200".
            string str;
            string dStr;
            dStr = new String('0', digits);
            if (digits <= 0)
                str = "#0";
            else
                str = "#0." + dStr;
            dStr = value.ToString(str);
            return dStr;
        }

        //数値を文字列に変換して返す
        static public string FloatToLogStr(int logmode, double value)
        {
            // Mode 1 writes plain decimals with up to EXP_RANGE_MAX places and trims trailing
            // zeros, keeping one digit after the point. For example, 0.00125 gives "0.00125" and 3
            // gives "3.0". Any other mode gives scientific text.
            string dStr;
            string str;
            str = new String('0', EXP_RANGE_MAX);
            str = "#0." + str;
            if (logmode == 1)
            {
                dStr = value.ToString(str);
                if(dStr.Length == 0)
                    return "";
                int pos = dStr.IndexOf(".");
                if (pos == -1)
                {
                    return dStr;
                }
                int cnt = 0;
                for (int i = dStr.Length - 1; i > pos + 1; i--)
                {
                    if (dStr.Substring(i, 1) != "0")
                        break;
                    cnt++;
                }
                return dStr.Substring(0, dStr.Length - cnt);
            }
            else
            {
                // Gives one decimal of mantissa and a signed three-digit exponent. For example,
                // 12345 gives "1.2E+004".
                dStr = value.ToString("0.0E+000");
                return dStr;
            }
        }

        //文字列のshift_jisでのバイト数を返す 文字列は最大で255文字
        static public int GetByteLength(string str)
        {
            // Counts Shift_JIS bytes of at most the first 255 characters. ASCII letters count one
            // byte and kana or kanji two, so "Aあ" gives 3. A null string gives 0.
            string tmpStr;
            int i;
            byte[] bytestr = new byte[512];
            if (str == null) return 0;
            if (str.Length > 255)
                tmpStr = str.Substring(0, 255); //長すぎたらカット
            else
                tmpStr = str;
            for (i = 0; i < 512; i++)
            {
                bytestr[i] = (byte)0;
            }
            bytestr = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(tmpStr);
            return bytestr.Length;
        }

        //文字列をIntに変換して値を返す（エラー時は０を返す）
        static public int StrToInt(string s)
        {
            // Any text TryParse rejects gives 0: null, empty, "1.5", or a value outside the Int32
            // range. Because of that, a failed parse looks the same as "0".
            int v;
            if (!Int32.TryParse(s, out v))
            {
                //エラー時の処理
                v = 0;
            }
            return v;
        }

        //文字列をlongに変換して値を返す（エラー時は０を返す）
        static public long StrToLong(string s)
        {
            // Same fallback rule as StrToInt, for the Int64 range.
            long v;
            if (!Int64.TryParse(s, out v))
            {
                //エラー時の処理
                v = 0;
            }
            return v;
        }

        //文字列をDoubleに変換して値を返す（エラー時は０を返す）
        static public double StrToDouble(string s)
        {
            // The no-format TryParse overload follows the current culture's number format, so the
            // accepted decimal separator depends on the machine. Rejected text gives 0.0.
            double db;
            if (!Double.TryParse(s, out db))
            {
                //エラー時の処理
                db = 0.0;
            }
            return db;
        }

        //文字列をDateTimeに変換して値を返す
        static public DateTime StrToDateTime(string s)
        {
            // Expects the decimal text of the Int64 that DateTime.ToBinary produces, the same
            // value DateTimeToBinary stores, not a readable date. Text that fails to parse gives
            // DateTime.MinValue.
            long v;
            if (!Int64.TryParse(s, out v))
            {
                //エラー時の処理
                return DateTime.MinValue;
            }
            return DateTime.FromBinary(v);
        }

        //文字列をBoolに変換して値を返す（エラー時はfalseを返す）
        static public bool StrToBool(string s)
        {
            // Accepts only "true" or "false" in any letter case, with surrounding spaces allowed.
            // "1", "yes" and null all give false.
            bool b;
            if (!Boolean.TryParse(s, out b))
            {
                //エラー時の処理
                b = false;
            }
            return b;
        }

        //文字列をHexからIntに変換して値を返す
        static public int HexToInt(string s)
        {
            // HexNumber takes bare hex digits only. "1A" gives 26, "0x1A" fails and gives 0, and
            // "FFFFFFFF" gives -1 because the bits are read as a signed Int32.
            int v;
            if (!Int32.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out v))
            {
                //エラー時の処理
                return 0;
            }
            return v;
        }
        //--------------------------------------------------------
        //文字列を指定のデリミタでの分割した配列に格納する
        static public void GetFieldFromStringLine(string str, int delimit)
        {
            // The delimiter codes are the same ones CheckTextFileDelimiter returns: 0 for comma
            // and 1 for tab. Split does no quote handling, so a comma inside quotes still starts a
            // new field.
            switch (delimit) {
                case 0: //コンマ
                    StringField = str.Split(',');
                    break;
                case 1: //タブ
                    StringField = str.Split('\t');
                    break;
                default:
                    break;
            }
        }

        //コロンより後の文字列を返す
        static public string GetColonField(string str)
        {
            int pos;
            // Splits at the first colon only. For example, "CH1:a:b" gives "a:b", a trailing colon
            // gives "", and text without a colon gives "".
            pos = str.IndexOf(":");
            if (pos < 0)
                return "";
            return str.Substring(pos + 1);
        }
        //---------------------------------------------------------------------------------
        //書式を変更する（日付時刻をGraphBack.csの表示書式で表示）
        //2022.11.26 時分秒の都合により文字列を作成してaddするように変更
        static public void GetDateTimeFormatList(ComboBox lst)
        {
            DateTime dt;
            string tmpstr;
            // One sample time is rendered in eight formats. The item positions are the format
            // codes 0 to 7 that GetDateTimeGraphString switches on, so the two must be reordered
            // together. The last two entries preview the two-row formats in one line.
            dt = DateTime.Now;
            lst.Items.Clear();
            tmpstr = dt.ToString("HH:mm:ss");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("yyyy/MM/dd HH:mm:ss");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("yy/MM/dd HH:mm:ss");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("yy/M/d H:m:s");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("MM/dd HH:mm:ss");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("M/d H:m:s");
            lst.Items.Add(tmpstr);

            tmpstr = dt.ToString("1段目yyyy/MM/dd 2段目HH:mm:ss");
            lst.Items.Add(tmpstr);
            tmpstr = dt.ToString("1段目yy/MM/dd 2段目HH:mm:ss");
            lst.Items.Add(tmpstr);
        }

        //---------------------------------------------------------------------------------
        //取得間隔セレクトボックスに名前をセットする
        static public void GetDateTimeDivList(ComboBox lst)
        {
            int i;
            string dtDivStr;
            lst.Items.Clear();
            // Each index 0 to 21 is a div code. The same code is used by GetDateTimeDivName,
            // GetDateTimeDivValue, GetDateTimeDivOverMin, IncDateTimeDiv and DecDateTimeDiv, so
            // the selected index can be passed straight to them.
            for (i = 0; i <= 21; i++) //取りこみ間隔のテーブルが0-21なので、0から21まで使います
            {
                dtDivStr = GetDateTimeDivName(i);
                lst.Items.Add(dtDivStr);
            }
        }

        //取得間隔セレクトボックスで指定されたインデックスから 取得間隔名称を返す セレクトボックスの並び順に依存しています
        static public String GetDateTimeDivName(int div)
        {
            String dtNameStr;
            // Codes outside 0 to 21 fall through the switch and return "". The names must stay
            // aligned with the second counts in GetDateTimeDivValue and GetDateTimeDivOverMin,
            // which repeat the same steps.
            dtNameStr = "";
            switch (div)
            {
                case 0:
                    dtNameStr = "1sec";
                    break;
                case 1:
                    dtNameStr = "2sec";
                    break;
                case 2:
                    dtNameStr = "5sec";
                    break;
                case 3:
                    dtNameStr = "10sec";
                    break;
                case 4:
                    dtNameStr = "20sec";
                    break;
                case 5:
                    dtNameStr = "30sec";
                    break;
                case 6:
                    dtNameStr = "1min";
                    break;
                case 7:
                    dtNameStr = "2min";
                    break;
                case 8:
                    dtNameStr = "5min";
                    break;
                case 9:
                    dtNameStr = "10min";
                    break;
                case 10:
                    dtNameStr = "20min";
                    break;
                case 11:
                    dtNameStr = "30min";
                    break;
                case 12:
                    dtNameStr = "1hour";
                    break;
                case 13:
                    dtNameStr = "2hour";
                    break;
                case 14:
                    dtNameStr = "3hour";
                    break;
                case 15:
                    dtNameStr = "6hour";
                    break;
                case 16:
                    dtNameStr = "12hour";
                    break;
                case 17:
                    dtNameStr = "1day";
                    break;
                case 18:
                    dtNameStr = "7day";
                    break;
                case 19:
                    dtNameStr = "10day";
                    break;
                case 20:
                    dtNameStr = "15day";
                    break;
                case 21:
                    dtNameStr = "20day";
                    break;
            }
            return dtNameStr;
        }

        //インデックスから 取得間隔を返す
        static public double GetDateTimeDivValue(int index)
        {
            // Gives the step length in seconds for a div code. For example, 8 gives 300 and 18
            // gives 7*24*60*60 = 604800. An unknown code gives 0, and a caller multiplying by it
            // then gets no time offset.
            double val;
            switch (index)
            {
                case 0:
                    val = 1.0;
                    break;
                case 1:
                    val = 2.0;
                    break;
                case 2:
                    val = 5.0;
                    break;
                case 3:
                    val = 10.0;
                    break;
                case 4:
                    val = 20.0;
                    break;
                case 5:
                    val = 30.0;
                    break;
                case 6:
                    val = 1 * 60.0;
                    break;
                case 7:
                    val = 2 * 60.0;
                    break;
                case 8:
                    val = 5 * 60.0;
                    break;
                case 9:
                    val = 10 * 60.0;
                    break;
                case 10:
                    val = 20 * 60.0;
                    break;
                case 11:
                    val = 30 * 60.0;
                    break;
                case 12:
                    val = 1 * 60 * 60.0;
                    break;
                case 13:
                    val = 2 * 60 * 60.0;
                    break;
                case 14:
                    val = 3 * 60 * 60.0;
                    break;
                case 15:
                    val = 6 * 60 * 60.0;
                    break;
                case 16:
                    val = 12 * 60 * 60.0;
                    break;
                case 17:
                    val = 24 * 60 * 60.0;
                    break;
                case 18:
                    val = 7 * 24 * 60 * 60.0;
                    break;
                case 19:
                    val = 10 * 24 * 60 * 60.0;
                    break;
                case 20:
                    val = 15 * 24 * 60 * 60.0;
                    break;
                case 21:
                    val = 20 * 24 * 60 * 60.0;
                    break;
                default:
                    val = 0;
                    break;
            }
            return val;
        }


        //時間経過が与えられた秒単位を超える時間経過に近い分ステップの配列の番号を返す
        static public void GetDateTimeDivOverMin(double sec, out int index)
        {
            // Finds the smallest step that covers sec by checking the half-open range from the
            // previous step (exclusive) to this step (inclusive). Starting at 21 means a sec above
            // 20 days, or a sec of zero or less, which no range matches, returns the largest step.
            index = 21;
            double tmpSec1 = 0.0;
            double tmpSec2;
            for (int i = 0; i < 22; i++)
            {
                switch (i)
                {
                    case 0:
                        tmpSec2 = 1.0;
                        break;
                    case 1:
                        tmpSec2 = 2.0;
                        break;
                    case 2:
                        tmpSec2 = 5.0;
                        break;
                    case 3:
                        tmpSec2 = 10.0;
                        break;
                    case 4:
                        tmpSec2 = 20.0;
                        break;
                    case 5:
                        tmpSec2 = 30.0;
                        break;
                    case 6:
                        tmpSec2 = 1 * 60.0;
                        break;
                    case 7:
                        tmpSec2 = 2 * 60.0;
                        break;
                    case 8:
                        tmpSec2 = 5 * 60.0;
                        break;
                    case 9:
                        tmpSec2 = 10 * 60.0;
                        break;
                    case 10:
                        tmpSec2 = 20 * 60.0;
                        break;
                    case 11:
                        tmpSec2 = 30 * 60.0;
                        break;
                    case 12:
                        tmpSec2 = 1 * 60 * 60.0;
                        break;
                    case 13:
                        tmpSec2 = 2 * 60 * 60.0;
                        break;
                    case 14:
                        tmpSec2 = 3 * 60 * 60.0;
                        break;
                    case 15:
                        tmpSec2 = 6 * 60 * 60.0;
                        break;
                    case 16:
                        tmpSec2 = 12 * 60 * 60.0;
                        break;
                    case 17:
                        tmpSec2 = 24 * 60 * 60.0;
                        break;
                    case 18:
                        tmpSec2 = 7 * 24 * 60 * 60.0;
                        break;
                    case 19:
                        tmpSec2 = 10 * 24 * 60 * 60.0;
                        break;
                    case 20:
                        tmpSec2 = 15 * 24 * 60 * 60.0;
                        break;
                    case 21:
                        tmpSec2 = 20 * 24 * 60 * 60.0;
                        break;
                    default:
                        tmpSec2 = 0;
                        break;
                }
                // Example: sec 45 fails (20,30] at i=5 and matches (30,60] at i=6, so it returns
                // the 1min step. sec 1 matches (0,1] at i=0, and exactly 60 still gives 6.
                if (((tmpSec1 < sec) && (sec <= tmpSec2)))
                {
                    index = i;
                    return;
                }
                tmpSec1 = tmpSec2;
            }
        }

        //日時セレクトボックスに選択肢を加えて初期化する
        static public void GetDateTimeInputList(ComboBox lst1, ComboBox lst2, ComboBox lst3, ComboBox lst4, ComboBox lst5, ComboBox lst6)
        {
            // Fills the six lists so that each index maps to a value: year 2000 plus the index
            // (2000 to 2099), month and day 1 plus the index, and hour, minute and second equal to
            // the index. SetDateTimeCombo and GetDateTimeCombo depend on this mapping.
            int i;
            string tmpStr;
            lst1.Items.Clear();
            for (i = 0; i < 100; i++)
            {
                tmpStr = (2000 + i).ToString();
                lst1.Items.Add(tmpStr);
            }
            lst2.Items.Clear();
            for (i = 0; i < 12; i++)
            {
                tmpStr = (1 + i).ToString();
                lst2.Items.Add(tmpStr);
            }
            lst3.Items.Clear();
            for (i = 0; i < 31; i++)
            {
                tmpStr = (1 + i).ToString();
                lst3.Items.Add(tmpStr);
            }
            lst4.Items.Clear();
            for (i = 0; i < 24; i++)
            {
                tmpStr = i.ToString();
                lst4.Items.Add(tmpStr);
            }
            lst5.Items.Clear();
            for (i = 0; i < 60; i++)
            {
                tmpStr = i.ToString();
                lst5.Items.Add(tmpStr);
            }
            lst6.Items.Clear();
            for (i = 0; i < 60; i++)
            {
                tmpStr = i.ToString();
                lst6.Items.Add(tmpStr);
            }
        }

        //日時セレクトボックスにDateTimeを設定する
        static public void SetDateTimeCombo(
              ComboBox lst1, ComboBox lst2, ComboBox lst3, ComboBox lst4, ComboBox lst5, ComboBox lst6, DateTime dt)
        {
            // Clamps each field to the ranges GetDateTimeInputList filled and then turns it into
            // an index by taking away the base. For example, year 2000+n selects item n and month
            // m selects item m-1. The lists must already be filled, or setting SelectedIndex
            // throws.
            int year = dt.Year;
            int month = dt.Month;
            int day = dt.Day;
            int hour = dt.Hour;
            int minute = dt.Minute;
            int second = dt.Second;
            if (year < 2000)
                year = 2000;
            else if (year > 2099)
                year = 2099;
            if (month < 1)
                month = 1;
            else if (month > 12)
                month = 12;
            if (day < 1)
                day = 1;
            else if (day > 31)
                day = 31;
            if (hour < 0)
                hour = 0;
            else if (hour > MyCsBase.INTERVAL_CYCLE_MAX)
                hour = MyCsBase.INTERVAL_CYCLE_MAX;
            if (minute < 0)
                minute = 0;
            else if (minute > 59)
                minute = 59;
            if (second < 0)
                second = 0;
            else if (second > 59)
                second = 59;
            lst1.SelectedIndex = year - 2000;
            lst2.SelectedIndex = month - 1;
            lst3.SelectedIndex = day - 1;
            lst4.SelectedIndex = hour;
            lst5.SelectedIndex = minute;
            lst6.SelectedIndex = second;
        }

        //グラフの指定番号にセットされる時刻文字列を返す
        static public int GetDateTimeGraphString(DateTime stdt, int div, int gnum, int format, out string s1, out string s2)
        {
            // The label time is stdt plus step seconds times gnum. For example, stdt 10:00:00, div
            // 3 (10s) and gnum 4 give 10:00:40, which is "10:00:40" for format 0.
            DateTime chgDt;
            double val;
            val = GetDateTimeDivValue(div) * gnum;
            chgDt = stdt.AddSeconds(val);
            s1 = "";
            s2 = "";
            int ret = 1;
            switch (format)
            {
                case 0:
                    //書式を変更する（日付時刻をGraphBack.csの表示書式で表示）
                    s1 = chgDt.ToString("HH:mm:ss");
                    ret = 1;
                    break;
                case 1:
                    s1 = chgDt.ToString("yyyy/MM/dd HH:mm:ss");
                    ret = 1;
                    break;
                case 2:
                    s1 = chgDt.ToString("yy/MM/dd HH:mm:ss");
                    ret = 1;
                    break;
                case 3:
                    s1 = chgDt.ToString("yy/M/d H:m:s");
                    ret = 1;
                    break;
                case 4:
                    s1 = chgDt.ToString("MM/dd HH:mm:ss");
                    ret = 1;
                    break;
                case 5:
                    s1 = chgDt.ToString("M/d H:m:s");
                    ret = 1;
                    break;
                case 6:
                    s1 = chgDt.ToString("HH:mm:ss");
                    s2 = chgDt.ToString("yyyy/MM/dd");
                    ret = 2;
                    break;
                case 7:
                    s1 = chgDt.ToString("HH:mm:ss");
                    s2 = chgDt.ToString("yy/MM/dd");
                    ret = 2;
                    break;
                default:
                    break;
            }
            // The return value is the number of text rows to draw: 1 for formats 0 to 5 and 2 for
            // 6 and 7. An unknown format still returns 1, but with both strings empty.
            return ret;
        }

        //ボタンの右クリックメニューで選択した時間単位の次の時間単位を返す
        static public bool IncDateTimeDiv(ref int div)
        {
            // Moves to the next coarser step. At the last code (21) it leaves div unchanged and
            // returns false, so the caller can tell it did not move.
            if (div >= 21)
                return false;
            div = div + 1;
            return true;
        }

        //ボタンの右クリックメニューで選択した時間単位の前の時間単位を返す
        static public bool DecDateTimeDiv(ref int div)
        {
            // Moves to the next finer step. At code 0 it returns false without changing div.
            if (div <= 0)
                return false;
            div = div - 1;
            return true;
        }

        //--画面を更新できる関数
        //input Textboxのオブジェクト入力欄
        //input mess 表示の最初に付ける文字
        //input sec 待つ秒数
        static public void WaitSec(TextBox textbox, string mess, int sec)
        {
            long Lsec;
            int lsec;
            Stopwatch sw = new Stopwatch();
            // Converting to long before multiplying keeps large second counts from overflowing int
            // arithmetic.
            Lsec = (long)sec * (long)1000;         //待つ時間をmsecに変換
            sw.Reset();         //ストップウォッチをリセット
            sw.Start();         //ストップウォッチを計測
            while (true)                    //ループ
            {
                // Lets pending window messages run on each pass. This keeps the form repainting
                // and lets a click handler set StopWaitSec, which is the only way to leave the
                // loop early. The loop spins without sleeping.
                Application.DoEvents();

                if (sw.ElapsedMilliseconds >= Lsec || StopWaitSec)  //待ち時間を超えたらループを抜ける
                    break;

                // Shows whole seconds elapsed against the total. For example, mess "wait " with
                // sec 10 shows "wait 3/10sec" after 3.4 seconds.
                lsec = (int)sw.ElapsedMilliseconds / 1000;
                textbox.Text = mess + lsec.ToString() + "/" + sec.ToString() + "sec";
                textbox.Refresh();
            }
        }
        //--------------------------------------------------------
        //入力秒数から判り易い時間単位に変換した文字列を作る
        static public string GetTimeStringFromSec(double dsecval)
        {
            int sectoint;
            int secint, miniint, hourint, dayint;
            int i, j;
            string str, dstr;
            string sstr;
            // Rounded first, so a fraction that rounds up to a whole second carries into it.
            dsecval = Math.Round(dsecval, 3, MidpointRounding.AwayFromZero);
            // Rounding to milliseconds first means the fraction text below never shows "1.000s".
            // For example, 59.9996 becomes 60.0, so it is shown as "1m0.000s", not "59" followed
            // by a rounded-up fraction.
            sectoint = (int)Math.Truncate(dsecval);
            sstr = Math.Abs(dsecval - Math.Truncate(dsecval)).ToString("0.000s");
            // Example 3725.5: secint 5, miniint (3720/60)%60 = 2, hourint (3725-5-120)/3600 = 1,
            // and the fraction gives ".500s", so the result is "1h2m5.500s". The minute and second
            // parts are not zero-padded.
            secint = sectoint % 60;
            miniint = ((sectoint - secint) / 60) % 60;
            hourint = (sectoint - secint - miniint*60) / 3600;
            dayint = ((sectoint - secint - miniint*60 - hourint*3600) / (3600*24));
            if(dayint == 0){
                if(hourint == 0){
                    if(miniint == 0){
                        str = secint.ToString();
                    }
                    else{
                        str = miniint.ToString()+"m"+secint.ToString();
                    }
                }
                else{
                    str = hourint.ToString()+"h"+miniint.ToString()+"m"+secint.ToString();
                }
            }
            else{
                str = dayint.ToString()+"d"+hourint.ToString()+"h"+miniint.ToString()+"m"+secint.ToString();
            }
            // Substring(1) drops the leading "0" of the fraction text "0.500s", leaving ".500s".
            // The fraction has no sign, so a negative value gets its minus in front: -0.5 gives
            // "-0.500s".
            str = (dsecval < 0 ? "-" : "") + str + sstr.Substring(1);
            dstr = "";
            // C# % keeps the dividend's sign, so negative inputs put a minus on every part. The
            // loop keeps only the first "-". For example, -65.25 builds "--1m-5.250s", and the
            // loop turns it into "-1m5.250s".
            j = 0;
            for (i = 0; i < str.Length; i++)
            {
                if (str.Substring(i, 1) == "-")
                {
                    j++;
                    if (j <= 1)
                        dstr += str.Substring(i, 1);
                }
                else
                    dstr += str.Substring(i, 1);
            }
            return dstr;
        }

        static public string GetTimeStringFromSecByDigit(double dsecval, int digit)
        {
            int sectoint;
            int secint, miniint, hourint, dayint;
            int i, j;
            string str, dstr;
            double tmpval;
            string sstr, pstr;
            // Rounding to digit places before formatting the fraction with "f"+digit keeps the
            // fraction from rounding up to a whole "1.0". With digit 0 the fraction text is "0s",
            // so Substring(1) leaves "s" and 5.0 gives "5s".
            dsecval = Math.Round(dsecval, digit, MidpointRounding.AwayFromZero);
            sectoint = (int)Math.Truncate(dsecval);
            tmpval = Math.Abs(dsecval - Math.Truncate(dsecval));
            // Same split as GetTimeStringFromSec, but the fraction has digit decimal places.
            // Example: 1.25 with digit 1 gives "1.3s".
            pstr = "f" + digit.ToString();
            sstr = tmpval.ToString(pstr) + "s";
            secint = sectoint % 60;
            miniint = ((sectoint - secint) / 60) % 60;
            hourint = (sectoint - secint - miniint * 60) / 3600;
            dayint = ((sectoint - secint - miniint * 60 - hourint * 3600) / (3600 * 24));
            if (dayint == 0)
            {
                if (hourint == 0)
                {
                    if (miniint == 0)
                    {
                        str = secint.ToString();
                    }
                    else
                    {
                        str = miniint.ToString() + "m" + secint.ToString();
                    }
                }
                else
                {
                    str = hourint.ToString() + "h" + miniint.ToString() + "m" + secint.ToString();
                }
            }
            else
            {
                str = dayint.ToString() + "d" + hourint.ToString() + "h" + miniint.ToString() + "m" + secint.ToString();
            }
            // Uses the same sign prefix and single-minus filter as GetTimeStringFromSec.
            str = (dsecval < 0 ? "-" : "") + str + sstr.Substring(1);
            dstr = "";
            j = 0;
            for (i = 0; i < str.Length; i++)
            {
                if (str.Substring(i, 1) == "-")
                {
                    j++;
                    if (j <= 1)
                        dstr += str.Substring(i, 1);
                }
                else
                    dstr += str.Substring(i, 1);
            }
            return dstr;
        }

        /// <summary>
        /// Includes milliseconds. GetDateTimeStringNoMsec gives the same text without the ".fff"
        /// part.
        /// </summary>
        static public string GetDateTimeString(DateTime dt)
        {
            string chgStr;
            chgStr = dt.ToString("yyyy/MM/dd HH:mm:ss.fff");
            return chgStr;
        }

        static public string GetDateTimeStringNoMsec(DateTime dt)
        {
            string chgStr;
            chgStr = dt.ToString("yyyy/MM/dd HH:mm:ss");
            return chgStr;
        }

        /// <summary>
        /// TryParse's result is ignored. On text it cannot read, dt is left at its default,
        /// DateTime.MinValue, and that value is returned.
        /// </summary>
        static public DateTime GetDateTimeFromString(string str)
        {
            DateTime dt;
            DateTime.TryParse(str, out dt);
            return dt;
        }

        /// <summary>
        /// Gives the time of data point dno when points are secpt seconds apart. For example, dno 3
        /// with secpt 0.5 is dt plus 1.5 seconds, shown with milliseconds.
        /// </summary>
        static public string GetDateTimeStringWithSpan(DateTime dt, double secpt, int dno)
        {
            double tmpSec;
            DateTime chgDt;
            string chgStr;
            tmpSec = dno * secpt; //秒数になっている
            chgDt = dt.AddSeconds(tmpSec);
            chgStr = chgDt.ToString("yyyy/MM/dd HH:mm:ss.fff");
            return chgStr;
        }

        //---------------------------------------------------------------------------------
        //データ取得間隔セレクトボックスに名前をセットする 戻りは設定数
        static public int GetIntervalCycleList(ComboBox lst)
        {
            // The item order must match the index-to-seconds switch in GetIntervalCycleValue. The
            // returned count, 23, equals INTERVAL_CYCLE_MAX.
            lst.Items.Clear();
            lst.Items.Add("10sec");
            lst.Items.Add("12sec");
            lst.Items.Add("15sec");
            lst.Items.Add("20sec");
            lst.Items.Add("30sec");
            lst.Items.Add("60sec");
            lst.Items.Add("2min");
            lst.Items.Add("3min");
            lst.Items.Add("4min");
            lst.Items.Add("5min");
            lst.Items.Add("6min");
            lst.Items.Add("10min");
            lst.Items.Add("12min");
            lst.Items.Add("15min");
            lst.Items.Add("20min");
            lst.Items.Add("30min");
            lst.Items.Add("60min");
            lst.Items.Add("2hour");
            lst.Items.Add("3hour");
            lst.Items.Add("4hour");
            lst.Items.Add("6hour");
            lst.Items.Add("12hour");
            lst.Items.Add("24hour");
            return 23; //データ取得間隔の設定数
        }

        //データ取得間隔設定で指定されたインデックスから データ取得間隔秒数を返す
        //DataTakeInterval.csの設定値と対応する
        static public int GetIntervalCycleValue(int index)
        {
            int cycnum;
            // The index is the list position from GetIntervalCycleList and the result is in
            // seconds. For example, 7 ("3min") gives 180 and 22 gives 86400. Any other index keeps
            // the start value of 10, the first entry.
            cycnum = 10;
            switch (index)
            {
                case 0:
                    cycnum = 10;
                    break;
                case 1:
                    cycnum = 12;
                    break;
                case 2:
                    cycnum = 15;
                    break;
                case 3:
                    cycnum = 20;
                    break;
                case 4:
                    cycnum = 30;
                    break;
                case 5:
                    cycnum = 60;
                    break;
                case 6:
                    cycnum = 120;
                    break;
                case 7:
                    cycnum = 180;
                    break;
                case 8:
                    cycnum = 240;
                    break;
                case 9:
                    cycnum = 300;
                    break;
                case 10:
                    cycnum = 360;
                    break;
                case 11:
                    cycnum = 600;
                    break;
                case 12:
                    cycnum = 720;
                    break;
                case 13:
                    cycnum = 900;
                    break;
                case 14:
                    cycnum = 1200;
                    break;
                case 15:
                    cycnum = 1800;
                    break;
                case 16:
                    cycnum = 3600;
                    break;
                case 17:
                    cycnum = 7200;
                    break;
                case 18:
                    cycnum = 10800;
                    break;
                case 19:
                    cycnum = 14400;
                    break;
                case 20:
                    cycnum = 21600;
                    break;
                case 21:
                    cycnum = 43200;
                    break;
                case 22:
                    cycnum = 86400;
                    break;
                default:
                    break;
            }
            return cycnum;
        }

        //====
        static public int GetMinDataInt(int data1, int data2)
        {
            // Equal inputs return data2, which is the same value. The same comparison pattern is
            // used in the three helpers below.
            if (data1 < data2)
                return data1;
            return data2;
        }

        static public int GetMaxDataInt(int data1, int data2)
        {
            if (data1 < data2)
                return data2;
            return data1;
        }

        /// <summary>
        /// If either argument is NaN the comparison is false, so GetMinDataDbl returns data2 and
        /// GetMaxDataDbl returns data1.
        /// </summary>
        static public double GetMinDataDbl(double data1, double data2)
        {
            if (data1 < data2)
                return data1;
            return data2;
        }

        static public double GetMaxDataDbl(double data1, double data2)
        {
            if (data1 < data2)
                return data2;
            return data1;
        }

        /// <summary>
        /// Checks the lower bound first, so if min is greater than max, a value below min still
        /// returns min.
        /// </summary>
        static public int GetClipDataInt(int min, int data, int max)
        {
            if (data < min)
                return min;
            else if (data > max)
                return max;
            else
                return data;
        }
        /// <summary>
        /// Clamps to the Int32 range before the cast, so values too large for int give int.MaxValue
        /// or int.MinValue instead of an undefined conversion. The fraction is truncated toward
        /// zero.
        /// </summary>
        static public int ToInt(double value)
        {
            if (value > 2147483647)
            {
                value = 2147483647;
            }
            if (value < -2147483648)
            {
                value = -2147483648;
            }
            return (int)value;
        }

        /// <summary>
        /// log10(index*10)-1 simplifies to log10(index), giving a log-scale pixel offset. For
        /// example, divsize 99 with index 5 gives (int)(0.699*100) = 69, index 1 gives 0, and index
        /// 10 gives 100.
        /// </summary>
        static public int LogValueFromBaseWidth(double divsize, int index)
        {
            return (int)((Math.Log10(index * 10) - 1) * (divsize + 1));
        }

        //矩形サイズを設定する
        static public void SetRectangleXYSize(ref Rectangle rt, int x, int y, SizeF sz)
        {
            // Width and Height are truncated from the float size. For example, 12.9 becomes 12.
            rt.X = x;
            rt.Y = y;
            rt.Width = (int)sz.Width;
            rt.Height = (int)sz.Height;
        }
        //与えた点がRectangle内部にあるかどうかの判断を行う
        //input Rectangle rect
        //input int x
        //input int y
        //return bool true=内部 false=外部
        static public bool CheckRectangleIn(Rectangle rt, int x, int y)
        {
            // Both far edges count as inside, so x = X+Width and y = Y+Height return true.
            // Rectangle.Contains would exclude those edges.
            int ax1 = rt.X;
            int ax2 = rt.X + rt.Width;
            int ay1 = rt.Y;
            int ay2 = rt.Y + rt.Height;
            if (ax1 <= x && x <= ax2 && ay1 <= y && y <= ay2)
                return true;
            return false;
        }
        //-----------------------------------------------------
        //バイナリー保存モードの開始
        static public void StartSaveByte()
        {
            int i;
            // Zeroing the buffer matters for StringToBinary. It skips the bytes past the encoded
            // text and only advances the cursor, so those padding bytes are zero only because of
            // this reset.
            SaveByteCount = 0;
            for (i = 0; i < BINARY_BUFF_MAX; i++)
            {
                Binarybuff[i] = (byte)0;
            }
        }

        //バイナリー読み込みモードの開始
        static public void StartLoadByte()
        {
            // Only the read cursor is reset. Binarybuff is expected to hold the bytes to read
            // already.
            LoadByteCount = 0;
        }

        //保存　文字列を128Byte分のバイナリーバッファに書き込む
        static public void StringToBinary(string str)
        {
            // Each string takes a fixed 128-byte slot: 126 bytes of Shift_JIS text followed by a
            // 2-byte length. StringFromBinary reads the same layout back.
            int i;
            int ln;
            string tmpStr;
            byte[] bytestr = new byte[128];
            // Sixty-three characters of at most two Shift_JIS bytes each fill at most 126 bytes,
            // so the text always fits its part of the slot.
            if (str.Length > 63)
                tmpStr = str.Substring(0, 63);
            else
                tmpStr = str;
            //表示しない文字をセットしておく
            for (i = 0; i < 128; i++)
            {
                bytestr[i] = (byte)0;
            }
            //文字列をバイト配列に変換
            bytestr = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(tmpStr);
            // The cursor moves 126 bytes whatever the text length, so the next field always starts
            // at a multiple of the slot size. Bytes past the text are left as StartSaveByte zeroed
            // them.
            for (i = 0; i < 126; i++)
            {
                if (i < bytestr.Length)
                    Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
            //文字列長さをbyte配列に変換
            ln = tmpStr.Length;
            // Stores the character count, not the byte count. StringFromBinary uses it to cut the
            // decoded text after it has become characters.
            bytestr = BitConverter.GetBytes((Int16)ln);
            //文字列長さを保存
            for (i = 0; i < 2; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }

        //保存　bool値をバイナリーバッファに書き込む
        static public void BoolToBinary(bool value)
        {
            // BitConverter encodes a bool as one byte, 1 for true and 0 for false.
            int i;
            byte[] bytestr = new byte[128];
            bytestr = BitConverter.GetBytes(value);
            for (i = 0; i < 1; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }

        //保存 unsigned short値をバイナリーバッファに書き込む
        static public void UshortToBinary(ushort value)
        {
            // Uses two bytes in the machine's byte order as BitConverter gives them. The other
            // numeric writers follow the same pattern with their own sizes.
            int i;
            byte[] bytestr = new byte[128];
            bytestr = BitConverter.GetBytes(value);
            for (i = 0; i < 2; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }

        //保存 short値をバイナリーバッファに書き込む
        static public void ShortToBinary(short value)
        {
            int i;
            byte[] bytestr = new byte[128];
            bytestr = BitConverter.GetBytes(value);
            for (i = 0; i < 2; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }
        //保存 int値をバイナリーバッファに書き込む
        static public void IntToBinary(int value)
        {
            // Uses four bytes. IntFromBinary must read this field at the same point in the
            // sequence, because the buffer holds no type tags or field names.
            int i;
            byte[] bytestr = new byte[128];
            bytestr = BitConverter.GetBytes(value);
            for (i = 0; i < 4; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }

        //保存 double値をバイナリーバッファに書き込む
        static public void DoubleToBinary(double value)
        {
            // Writes all 8 bytes of the IEEE double, so the exact value comes back with no loss
            // from text formatting.
            int i;
            byte[] bytestr = new byte[128];
            bytestr = BitConverter.GetBytes(value);
            for (i = 0; i < 8; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }
        //保存 DateTime値をバイナリーバッファに書き込む
        static public void DateTimeToBinary(DateTime value)
        {
            int i;
            byte[] bytestr = new byte[128];
            // ToBinary packs the ticks and the DateTimeKind into one Int64. DateTimeFromBinary
            // restores both.
            bytestr = BitConverter.GetBytes(value.ToBinary());
            for (i = 0; i < 8; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }
        //保存 Color値をバイナリーバッファに書き込む
        static public void ColorToBinary(Color value)
        {
            int i;
            byte[] bytestr = new byte[128];
            // Only the ARGB value is stored, so a named color such as Color.Red comes back as an
            // unnamed color with the same channels.
            bytestr = BitConverter.GetBytes(value.ToArgb());
            for (i = 0; i < 4; i++)
            {
                Binarybuff[SaveByteCount] = bytestr[i];
                SaveByteCount++;
            }
        }

        //-----------------------------------------------------
        //読み込み　バイナリーバッファから文字列を読み出す
        static public string StringFromBinary()
        {
            int i;
            short ln;
            string tmpStr;
            byte[] bytestr = new byte[128];
            // Mirrors StringToBinary by reading the 126 text bytes first and then the 2-byte
            // length.
            for (i = 0; i < 126; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            tmpStr = System.Text.Encoding.GetEncoding("shift_jis").GetString(bytestr);
            for (i = 0; i < 2; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            ln = BitConverter.ToInt16(bytestr, 0);
            // The decoded text keeps trailing '\0' characters from the zero padding. Cutting to
            // the stored character count removes them. For example, "ABC" is decoded as "ABC\0..."
            // with ln 3 and gives "ABC".
            tmpStr = tmpStr.Substring(0, ln);
            return tmpStr;
        }

        //読み込み　バイナリーバッファからbool値を読み出す
        static public bool BoolFromBinary()
        {
            int i;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 1; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            // Any nonzero byte reads as true.
            return BitConverter.ToBoolean(bytestr, 0);
        }

        //読み込み　バイナリーバッファからunsigned short値を読み出す
        static public ushort UshortFromBinary()
        {
            int i;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 2; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            return BitConverter.ToUInt16(bytestr, 0);
        }

        //読み込み　バイナリーバッファからshort値を読み出す
        static public short ShortFromBinary()
        {
            int i;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 2; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            return BitConverter.ToInt16(bytestr, 0);
        }

        //読み込み　バイナリーバッファからInt値を読み出す
        static public int IntFromBinary()
        {
            int i;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 4; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            // Reading one field with the wrong reader shifts LoadByteCount and misreads every
            // field after it.
            return BitConverter.ToInt32(bytestr, 0);
        }

        //読み込み　バイナリーバッファからDouble値を読み出す
        static public double DoubleFromBinary()
        {
            int i;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 8; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            return BitConverter.ToDouble(bytestr, 0);
        }
        //読み込み　バイナリーバッファからDateTimeを読み出す
        static public DateTime DateTimeFromBinary()
        {
            int i;
            long ln;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 8; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            ln = BitConverter.ToInt64(bytestr, 0);
            // Reverses DateTimeToBinary, keeping the stored DateTimeKind.
            return DateTime.FromBinary(ln);
        }
        //読み込み　バイナリーバッファからColorを読み出す
        static public Color ColorFromBinary()
        {
            int i;
            int ln;
            byte[] bytestr = new byte[128];
            for (i = 0; i < 4; i++)
            {
                bytestr[i] = Binarybuff[LoadByteCount];
                LoadByteCount++;
            }
            ln = BitConverter.ToInt32(bytestr, 0);
            // FromArgb restores the alpha channel as well as the colour channels, so transparency
            // is kept.
            return Color.FromArgb(ln);
        }

        //バイト数から読み込みセグメント数を返す
        //バイト数からセグメント数を(128バイトづつ)返す
        static public int GetSegnumFromBytenum(int bytenum)
        {
            // Example: 300 bytes gives Ceiling(2.34) = 3, plus one extra segment, so 4. Exactly
            // 256 gives 2 + 1 = 3, and 0 bytes still gives 1.
            return (int)Math.Ceiling((double)bytenum / (double)128) + 1; //バイト数/128+必ずおまけで読みだす１データ
        }

        //--------------------------------------------------------
        //指定ファイルの先頭から指定行数だけの文字列ラインを作り返す
        static public bool LoadFileHeadToString(string fname, int colmn, ref string str, ref string retmess)
        {
            retmess = "";
            // Joins up to colmn lines with CRLF and no trailing newline. The count is checked
            // after each line is added, so a colmn of 0 or less still returns the first line. An
            // empty file gives "" and true.
            str = "";
            string line;
            int i = 0;
            bool ret = false;
            try
            {
                using (System.IO.StreamReader cReader = new System.IO.StreamReader(fname, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((line = cReader.ReadLine()) != null)
                    {
                        if (str != "")
                            str = str + "\r\n" + line;
                        else
                            str = line;
                        i++;
                        if (i >= colmn)
                            break;
                    }
                }
                // Any exception, such as a missing file or a locked file, is caught and sets
                // retmess to its Message. The method then returns false, leaving whatever text had
                // been built.
                ret = true;
            }
            catch (Exception e)
            {
                retmess = e.Message;
            }
            return ret;
        }

        //指定ファイルの先頭から指定行数を読み出して指定されたリストボックスに表示
        static public bool LoadFileHeadToListBox(string fname, int colmn, ListBox lst, ref string retmess)
        {
            retmess = "";
            // The list is cleared before the file is opened, so it is left empty or partly filled
            // if reading fails. Lines are added under the same colmn rule as LoadFileHeadToString.
            lst.Items.Clear();
            string line;
            int i = 0;
            bool ret = false;
            try
            {
                using (System.IO.StreamReader cReader = new System.IO.StreamReader(fname, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((line = cReader.ReadLine()) != null)
                    {
                        lst.Items.Add(line);
                        i++;
                        if (i >= colmn)
                            break;
                    }
                }
                ret = true;
            }
            catch (Exception e)
            {
                retmess = e.Message;
            }
            return ret;
        }


        //------------------------------------------------------
        //Ｘデータの種類のセレクトボックスを初期化する
        public enum enumXDataType { DateTime, Time };

        static public int GetXDataTypeList(ComboBox lst)
        {
            // The item order matches the enumXDataType values, so the list index can be cast to
            // the enum. The return value is the item count.
            lst.Items.Clear();
            lst.Items.Add("日付時刻");
            lst.Items.Add("時間");
            return 2;
        }
        //----------------------------------------------------------
        //Ｘデータの時間単位の種類のセレクトボックスを初期化する
        public enum enumTimeType { Usec, Msec, Sec, Auto };

        static public int GetTimeTypeList(ComboBox lst)
        {
            // Items follow the order of enumTimeType: Usec, Msec, Sec, Auto. Returns 4, the item
            // count.
            lst.Items.Clear();
            lst.Items.Add("usec");
            lst.Items.Add("msec");
            lst.Items.Add("sec");
            lst.Items.Add("auto");
            return 4;
        }
        //---------------------------------------------------------------------------------
        //計測用ストップウォッチのスタート
        static public void StartMStopWatch()
        {
            // Start does not reset the stopwatch. The reset happens only in SaveMStopWatch with
            // stopon, so a new run starts at zero only after the last run was saved with stopon.
            MStopWatch.Start();
            MStopWatchSaveCount = 0;
        }

        //計測用ストップウォッチセーブ
        static public void SaveMStopWatch(bool stopon)
        {
            // Saves past the 32 slots are dropped without notice. With stopon, the stopwatch is
            // stopped and reset so the next StartMStopWatch counts from zero.
            if (MStopWatchSaveCount >= MSTPWT_SAVE_MAX)
                return;
            MStopWatchElapsemsec[MStopWatchSaveCount] = MStopWatch.ElapsedMilliseconds; //msec
            MStopWatchSaveCount++;
            if (stopon)
            {
                MStopWatch.Stop();
                MStopWatch.Reset();
            }
        }

        //計測用ストップウォッチ表示
        static public void DisplayMStopWatch()
        {
            int i;
            string tmpstr;
            long tmpmsec;
            tmpstr = "";
            tmpmsec = 0;
            // Each line shows the total time and the time since the previous save. For example,
            // saves at 100 and 250 give "100msec 100msec" and "250msec 150msec".
            for (i = 0; i < MStopWatchSaveCount; i++)
            {
                tmpstr = tmpstr + MStopWatchElapsemsec[i].ToString() + "msec ";
                tmpstr = tmpstr + (MStopWatchElapsemsec[i] - tmpmsec).ToString() + "msec\r\n";
                tmpmsec = MStopWatchElapsemsec[i];
            }
            MessageBox.Show(tmpstr, "測処理時間計測",MessageBoxButtons.OK,MessageBoxIcon.Hand);
        }
        //-----------------------------------------------------
        //NumericUpDownの値をセットする
        static public void SetNumericUpDown(NumericUpDown numeric, int value)
        {
            // NumericUpDown throws if Value is set outside Minimum to Maximum, so the value is
            // clamped to the nearest bound first.
            if (numeric.Minimum > value)
            {
                numeric.Value = numeric.Minimum;
            }
            else if (numeric.Maximum < value)
            {
                numeric.Value = numeric.Maximum;
            }
            else
            {
                numeric.Value = value;
            }
            return;
        }
        //---------------------------------------------------------------------------------
        //変換 byte配列->文字列  
        public static string ConvertToStringFromByte(byte[] byteArray)
        {
            int index;
            string str;

            //Byte配列を文字列に変換
            str = System.Text.Encoding.ASCII.GetString(byteArray);

            //文字数を取得
            index = str.IndexOf('\0');

            //文字数を切り取って表示
            if (index >= 0)
            {
                return str.Substring(0, index);
            }
            else
            {
                return str;
            }
        }
        //----------------------------------------------------------
        //dstByteに指定された範囲内に、srcByteの内容をコピーする
        //srcByteの'\0'までコピーする
        public static void StrCpy(byte[] dstByte, byte[] srcByte)
        {
            int i;
            // Zero-fills the whole destination first. Copying stops after the source's NUL, which
            // is copied too, or at the end of the destination. For example, a 4-byte destination
            // with source "AB\0X" holds 'A','B',0,0. A source with no NUL that fills the
            // destination leaves no terminator.
            for (i = 0; i < dstByte.Length; i++)
            {
                dstByte[i] = 0;
            }
            for (i = 0; i < srcByte.Length; i++)
            {
                if (i >= dstByte.Length)
                    break;
                dstByte[i] = srcByte[i];
                if (srcByte[i] == 0)
                    break;
            }
            return;
        }

        //----------------------------------------------------------
        //現在の時刻を文字列で受け取る
        public static string GetNowShortString()
        {
            // Uses the stopwatch-based clock, so it is meaningful only after InitialGetDateTime.
            // The date and time use the current culture's short patterns.
            DateTime dt =  MyCsBase.GetDateTimeNow();
            return dt.ToShortDateString() + " " + dt.ToShortTimeString();
        }


        //hh:mm:ss.xxx
        //入力秒数から判り易い時間単位に変換した文字列を作る
        static public string GetHmsStringFromSec(double sec)
        {
            long sval, min_val, hour_val;
            long val;
            double min_sec;
            // Truncates toward zero and splits into hours, minutes and seconds. Hours are not
            // wrapped into days. The fraction is added back only to the seconds. For example,
            // 3725.25 gives "1:2:5.250".
            val = (long)Math.Truncate(sec);
            sval = val % 60;
            val = (val - sval) / 60;
            min_val = val % 60;
            val = (val - min_val) / 60;
            hour_val = val;
            //秒以下の部分
            min_sec = (double)sval + ((double)sec - Math.Truncate(sec));
            return hour_val.ToString() + ":" + min_val.ToString() + ":" + min_sec.ToString("#0.000");
        }

        //hhhmmmsss
        //入力秒数から判り易い時間単位に変換した文字列を作る
        static public string GetHmsStringWithUnitFromSec(double sec)
        {
            long sval, min_val, hour_val;
            long val;
            // Same split as GetHmsStringFromSec but whole seconds only. For example, 3725.9 gives
            // "1h2m5s".
            val = (long)Math.Truncate(sec);
            sval = val % 60;
            val = (val - sval) / 60;
            min_val = val % 60;
            val = (val - min_val) / 60;
            hour_val = val;
            return hour_val.ToString() + "h" + min_val.ToString() + "m" + sval.ToString() + "s";
        }

        //------------------------------------------------------
        public static string TimeSpanToString(TimeSpan ts)
        {
            // Minutes and seconds are padded to two digits. For example, 1 day 2:03:04 gives "1d
            // 02h 03m 04s".
            return string.Format("{0}d {1:D2}h {2:D2}m {3:D2}s",
            ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }

        public static string TimeSpanToStringNoDay(TimeSpan ts)
        {
            // Days are folded into hours. For example, 1 day 2:03:04 gives "26h 03m 04s".
            return string.Format("{0}h {1:D2}m {2:D2}s",
            ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
        }


        //-----------------------------------------------------
        //GetDateTimeNow用の初期化
        static public void InitialGetDateTime()
        {
            // Call once, before the first GetDateTimeNow. Start does not reset a running
            // Stopwatch, so calling again would take a new StartDatetime while the old elapsed
            // time keeps counting.
            StartDatetime = DateTime.Now;
            MainStopwatch.Start();
        }

        static public DateTime GetDateTimeNow()
        {
            //経過時間を取得
            TimeSpan ts = MainStopwatch.Elapsed;
            // The time is the start time plus monotonic elapsed time. Later changes to the system
            // clock do not move it.
            return StartDatetime + ts;
        }
        //-----------------------------------------------------
        //指定の数値以上で最上位桁で5以下の最大値と10で割った値を返す
        static public double GetMaxRoundValue(double value)
        {
            int i;
            double rtd;
            //0は1を返す
            if (value == 0)
            {
                rtd = 1.0;
            }
            else if (value > 0)
            {
                if(value <= DblPow[0])
                {
                    rtd = DblPow[0];
                }
                else
                {
                    rtd = DblPow[DBL_POW_NUM-1];
                    for (i = 0; i < DBL_POW_NUM - 1; i++)
                    {
                        if (DblPow[i] <= value && value < DblPow[i + 1])
                        {
                            // Example: 3.7 is in decade DblPow[12] = 1, and 2 <= 3.7 < 5, so the
                            // result is 5. 1.5 gives 2 and 7 gives 10.
                            if (DblPow[i] <= value && value < 2.0 * DblPow[i])
                                rtd = DblPow[i] * 2.0;
                            else if (2.0 * DblPow[i] <= value && value < 5.0 * DblPow[i])
                                rtd = DblPow[i] * 5.0;
                            else
                                rtd = DblPow[i] * 10.0;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Negative values round toward zero, which is still upward. For example, -3.7 is
                // in [-10,-1) and matches [-5,-2), so it gives -2. -7 gives -5 and -1.5 gives -1.
                // A value between -1e-12 and 0 matches no decade and keeps 0.0.
                if (value <= -DblPow[DBL_POW_NUM-1])
                {
                    rtd = -DblPow[DBL_POW_NUM - 1];
                }
                else
                {
                    rtd = 0.0;
                    for (i = DBL_POW_NUM-1; i >= 1; i--)
                    {
                        if (-DblPow[i] <= value && value < -DblPow[i - 1])
                        {
                            if (-DblPow[i] <= value && value < 5.0 * -DblPow[i - 1])
                                rtd = -DblPow[i - 1] * 5.0;
                            else if (5.0 * -DblPow[i - 1] <= value && value < 2.0 * -DblPow[i - 1])
                                rtd = -DblPow[i - 1] * 2.0;
                            else
                                rtd = -DblPow[i - 1];
                            break;
                        }
                    }
                }
            }
            return rtd;
        }

        //指定の数値以下で最上位桁で50以上の最大値と10で割った値を返す
        static public double GetMinRoundValue(double value)
        {
            int i;
            double rtd;
            //0は-1を返す
            if (value == 0)
            {
                rtd = -1.0;
            }
            else if (value > 0)
            {
                if (value >= DblPow[DBL_POW_NUM-1])
                {
                    rtd = DblPow[DBL_POW_NUM-1];
                }
                else
                {
                    rtd = 0.0;
                    for (i = DBL_POW_NUM - 1; i >= 1; i--)
                    {
                        if (DblPow[i] >= value && value > DblPow[i - 1])
                        {
                            // Example: 3.7 is in (1,10], not above 5 but above 2, so it gives 2. 7
                            // gives 5 and 1.5 gives 1.
                            if (DblPow[i] >= value && value > 5.0 * DblPow[i - 1])
                                rtd = DblPow[i - 1] * 5.0;
                            else if (5.0 * DblPow[i - 1] >= value && value > 2.0 * DblPow[i - 1])
                                rtd = DblPow[i - 1] * 2.0;
                            else
                                rtd = DblPow[i - 1];
                            break;
                        }
                    }
                }
            }
            else
            {
                // Negative values round away from zero, which is still downward. For example, -3.7
                // is in (-10,-1] and matches (-5,-2], so it gives -5. -1.5 gives -2 and -7 gives
                // -10.
                if (value <= -DblPow[DBL_POW_NUM-1])
                {
                    rtd = -DblPow[DBL_POW_NUM - 1];
                }
                else
                {
                    rtd = -DblPow[DBL_POW_NUM - 1];
                    for (i = 0; i < DBL_POW_NUM - 1; i++)
                    {
                        if (-DblPow[i] >= value && value > -DblPow[i + 1])
                        {
                            if (-DblPow[i] >= value && value > 2.0 * -DblPow[i])
                                rtd = -DblPow[i] * 2.0;
                            else if (2.0 * -DblPow[i] >= value && value > 5.0 * -DblPow[i])
                                rtd = -DblPow[i] * 5.0;
                            else
                                rtd = -DblPow[i] * 10.0;
                            break;
                        }
                    }
                }
            }
            return rtd;
        }
        //------------------------------------------
        //入力された文字列からファイルディレクトリ部分のみを抜き出して返す（文字列操作関数の.Netフレームワーク管理オブジェクト）
        static public string GetDirectoryFromPath(String path)
        {
            // Any exception from Path.GetDirectoryName gives "", so callers get text instead of a
            // failure.
            try
            {
                return System.IO.Path.GetDirectoryName(path);
            }
            catch (Exception)
            {
                return "";
            }
        }

        //入力された文字列からファイル名部分のみを抜き出して返す（文字列操作関数の.Netフレームワーク管理オブジェクト）
        static public string GetFileNameFromPath(String path)
        {
            // Any exception from Path.GetFileName gives "", as in GetDirectoryFromPath.
            try
            {
                return System.IO.Path.GetFileName(path);
            }
            catch (Exception)
            {
                return "";
            }
        }

        //文字列でファイルディレクトリ部分とファイル名をつなげた文字列を返す
        static public string GetFullPath(String directory, String filename)
        {
            int ln;
            string retstr = "";
            // An empty directory or file name gives "". A backslash is added only when the
            // directory does not already end with one. For example, "C:\data" and "a.csv" give
            // "C:\data\a.csv".
            if (directory == "")
                return retstr;
            if (filename == "")
                return retstr;
            ln = directory.Length;
            if (directory.Substring(ln - 1, 1) != @"\")
            {
                retstr = directory + @"\" + filename;
            }
            else
            {
                retstr = directory + filename;
            }
            return retstr;
        }

        //--------------------------------------------------------
        //入力された秒から時・分・秒に変換して返す
        static public void GetHmsFromSec(double insec, out int hour, out int mini, out int sec)
        {
            long sval, mval_val, hval_val;
            long val;
            // Truncates toward zero before splitting. For example, 3725.9 gives hour 1, mini 2 and
            // sec 5. Hours are not wrapped at 24.
            val = (long)Math.Truncate(insec);
            sval = val % 60;
            val = (val - sval) / 60;
            mval_val = val % 60;
            val = (val - mval_val) / 60;
            hval_val = val;
            hour = (int)hval_val;
            mini = (int)mval_val;
            sec = (int)sval;
        }
        //-------------------------------------------
        static public String ColorToString(Color col)
        {
            // Stores the colour as the signed decimal text of its ARGB int. StringToColor reverses
            // it.
            return col.ToArgb().ToString();
        }
        static public Color StringToColor(String cstr)
        {
            // Text that does not parse becomes 0 through StrToInt, which gives fully transparent
            // black.
            return Color.FromArgb(StrToInt(cstr));
        }
        //-------------------------------------------
        //文字列のstart文字目からlen文字を取って返す
        static public string SubString(string str, int start, int len)
        {
            int ln;
            // Returns "" when the requested range does not fit, instead of shortening it. For
            // example, ("ABCDE", 3, 3) gives "", not "DE".
            ln = str.Length;
            if (ln <= 0)
                return "";
            if (len <= 0)
                return "";
            if (start >= ln)
                return "";
            if (start + len > ln)
                return "";
            return str.Substring(start, len);
        }
        //---------------------------------------------------
        //指定のCSVファイルのデリミッタを判定する
        static public int CheckTextFileDelimiter(string fname)
        {
            try
            {
                int commaCnt;
                int tabCnt;
                int clcnt;
                string line;
                string[] fid;
                commaCnt = 0;
                tabCnt = 0;
                clcnt = 0;
                // Reads 11 lines at most, because the count is checked before each line is
                // processed. Each line adds its number of commas and tabs to the running counts.
                using (System.IO.StreamReader cReader = new System.IO.StreamReader(fname, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    while ((line = cReader.ReadLine()) != null)
                    {
                        if (clcnt > 10)
                            break;
                        //デリミタ=コンマでチェック (区切りの数は項目数-1)
                        fid = line.Split(',');
                        commaCnt = commaCnt + fid.Length - 1;
                        //デリミタ=Tabでチェック
                        fid = line.Split('\t');
                        tabCnt = tabCnt + fid.Length - 1;
                        clcnt++;
                    }
                }
                // Returns 0 for comma-only files and 1 for tab-only files, the codes
                // GetFieldFromStringLine takes. It returns -1 when both or neither appear, or when
                // the file cannot be read.
                if (commaCnt > 0 && tabCnt == 0)
                    return 0;
                if (tabCnt > 0 && commaCnt == 0)
                    return 1;
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        //---------------------------------------------------------------------------------
        //日時セレクトボックスからDateTimeを返す
        static public DateTime GetDateTimeCombo(
              ComboBox lst1, ComboBox lst2, ComboBox lst3, ComboBox lst4, ComboBox lst5, ComboBox lst6)
        {
            // Reverses the index mapping from GetDateTimeInputList. The DateTime constructor
            // throws for a day the month lacks, such as February 31, and for a list with no
            // selection (index -1 gives hour -1).
            int year = lst1.SelectedIndex + 2000;
            int month = lst2.SelectedIndex + 1;
            int day = lst3.SelectedIndex + 1;
            int hour = lst4.SelectedIndex;
            int minute = lst5.SelectedIndex;
            int second = lst6.SelectedIndex;
            string tmpStr = string.Format("{0}/{1}/{2} {3}:{4}:{5}", year, month, day, hour, minute, second);
            return new DateTime(year, month, day, hour, minute, second);
        }
    }
}
