
/*
 * Keeps the layout and axis settings of every graph panel in static arrays, and works out how each
 * graph's axes are scaled, scrolled and labelled. Initial fills the type-name and type-list
 * tables, resets all 32 panels (64 graph configs each) and the buffer copies, then loads one
 * preset per window type into the graph buffer; every reset path goes through the preset table in
 * SetupGraphConfigByMsrWinType. The Save/Load pairs write panel and graph settings as 'Key:value'
 * text lines grouped under section markers, and read them back by line order within each section,
 * not by key. Axis ranging runs per axis in a fixed order: data max and min from the channel
 * buffers, then a division value, then a range start and total division count, then a view
 * position clipped into that range. Scroll-bar, zoom and cursor helpers then move that position or
 * division value, and build the cursor time and statistics text.
 */
using System;
using Talrabex;
using System.IO;
using System.Windows.Forms;

using Labdaq7;


namespace Labdaq7
{
    /// <summary>
    /// All members are static, so the panel and graph arrays are shared by the whole process. A
    /// panel handle is an index 0–31 into GPanelConfig and also the first index of GraphConfig; a
    /// graph index 0–63 is the second index of GraphConfig.
    /// </summary>
    public class GraphCom
    {

        /// <summary>
        /// 計測Windowタイプ数です
        /// </summary>
        public static int MsrWinTypeNameNum;

        /// <summary>
        /// MeasureWindowタイプ文字列配列ハンドル(保存するリストに応じて設定しています)
        /// </summary>
        public static int MsrWinTypeListNum;

        /// <summary>
        /// MeasureWindowタイプ文字列配列よりGraph定義タイプへのデータリストハンドル
        /// </summary>
        public static int MsrDateFormatNum;

        /// <summary>
        /// GPanelコンフィグのバッファー
        /// </summary>
        public static GPanelDef.stGPanelConfig GPanelConfigBuff;

        /// <summary>
        /// 表示開始グラフ番号(MsrWinStartが変更になったときに変更する)
        /// </summary>
        public static int CurGPanelStart;

        /// <summary>
        /// 表示終了グラフ番号(MsrWinStartが変更になったときに変更する)
        /// </summary>
        public static int CurGPanelEnd;

        /// <summary>
        /// 現在のグラフパネルコンフィグ
        /// </summary>
        public static GPanelDef.stGPanelConfig CurGPanelConfig;

        /// <summary>
        /// 表示開始グラフ番号(カーソルが変更されると変更される)
        /// </summary>
        public static int CurGraphStart;

        /// <summary>
        /// 表示終了グラフ番号(カーソルが変更されると変更される)
        /// </summary>
        public static int CurGraphEnd;

        /// <summary>
        /// 現在のグラフコンフィグ
        /// </summary>
        public static GraphDef.stGraphConfig CurGraphConfig;

        /// <summary>
        /// 計測表示タイプ名
        /// </summary>
        public static string[] MsrWinTypeName = new string[50];

        /// <summary>
        /// 計測表示タイプのリスト
        /// </summary>
        public static int[] MsrWinTypeList = new int[50];

        /// <summary>
        /// 日時フォーマット
        /// </summary>
        public static string[] MsrDateFormat = new string[50];

        /// <summary>
        /// GPanelコンフィグ
        /// </summary>
        public static GPanelDef.stGPanelConfig[] GPanelConfig = new GPanelDef.stGPanelConfig[32];

        /// <summary>
        /// Graphコンフィグ
        /// </summary>
        public static GraphDef.stGraphConfig[,] GraphConfig = new GraphDef.stGraphConfig[32, 64];

        /// <summary>
        /// Graphコンフィグのバッファー
        /// </summary>
        public static GraphDef.stGraphConfig[] GraphConfigBuff = new GraphDef.stGraphConfig[64];

        /// <summary>
        /// GPanelの初期化
        /// </summary>
        static public void Initial()
        {
            // Order matters here: InitialMsrWinTypeName sets MsrWinTypeNameNum, and
            // SetupGraphBuffTypeList uses it as its loop count. Running the buffer rebuild before
            // it would apply no presets at all, because the count would still be zero. The panels
            // are reset before the buffer so both end up on the same base defaults.
            InitialMsrWinTypeName();

            // The bound 32 matches the length of GPanelConfig and the first dimension of
            // GraphConfig. Every slot is reset, including slots currently marked enabled, so
            // calling Initial a second time discards all panel and graph state.
            for (int i = 0; i < 32; i++)
            {
                InitialGPanel(i);
            }

            // The buffer gets the same base defaults as a panel. SetupGraphBuffTypeList then
            // overwrites the first MsrWinTypeNameNum buffer entries, so that entry i holds preset
            // i.
            InitialGPanelBuff();
            SetupGraphBuffTypeList();
        }

        /// <summary>
        /// 計測表示タイプ名の初期化
        /// </summary>
        static public void InitialMsrWinTypeName()
        {
            // The index in MsrWinTypeName equals the preset number handled by
            // SetupGraphConfigByMsrWinType, so entry 25 names the preset that InitialGPanel
            // applies to every graph. The array has 50 slots, but only the first 26 are filled
            // here.
            MsrWinTypeName[0] = "オシロスコープ(左Y軸:指定単位 X軸:時間)";
            MsrWinTypeName[1] = "オシロスコープ(左Y軸:電圧 右Y軸:電圧 X軸:時間)";
            MsrWinTypeName[2] = "XYオシロスコープ(左Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[3] = "XYオシロスコープ(左Y軸:電圧 右Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[4] = "トレンドグラフ1(左Y軸:指定単位 X軸:時刻)";
            MsrWinTypeName[5] = "トレンドグラフ(左Y軸:電圧 右Y軸:電圧 X軸:時刻)";
            MsrWinTypeName[6] = "基本グラフ2(左Y軸:指定単位 X軸:時間)";
            MsrWinTypeName[7] = "ノーマルグラフ(左Y軸:電圧 右Y軸:電圧 X軸:時間)";
            MsrWinTypeName[8] = "ノーマルグラフ(左Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[9] = "ノーマルグラフ(左Y軸:電圧 右Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[10] = "ノーマルグラフ(左Y軸:電圧 X軸:時刻)";
            MsrWinTypeName[11] = "ノーマルグラフ(左Y軸:電圧 右Y軸:電圧 X軸:時刻)";
            MsrWinTypeName[12] = "対数グラフ2(左Y軸:指定単位 X軸:時間)";
            MsrWinTypeName[13] = "対数グラフ(左Y軸:電圧 右Y軸:電圧 X軸:時間)";
            MsrWinTypeName[14] = "対数グラフ(左Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[15] = "対数グラフ(左Y軸:電圧 右Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[16] = "対数グラフ(左Y軸:電圧 X軸:時刻)";
            MsrWinTypeName[17] = "対数グラフ(左Y軸:電圧 右Y軸:電圧 X軸:時刻)";
            MsrWinTypeName[18] = "XY対数グラフ(左Y軸:電圧 X軸:時間)";
            MsrWinTypeName[19] = "XY対数グラフ(左Y軸:電圧 右Y軸:電圧 X軸:時間)";
            MsrWinTypeName[20] = "XY対数グラフ(左Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[21] = "XY対数グラフ(左Y軸:電圧 右Y軸:電圧 X軸:指定チャンネル電圧)";
            MsrWinTypeName[22] = "基本グラフ1(左Y軸:指定単位 X軸:時間)";
            MsrWinTypeName[23] = "トレンドグラフ2(左Y軸:指定単位 X軸:時刻)";
            MsrWinTypeName[24] = "対数グラフ1(左Y軸:指定単位 X軸:時間)";
            MsrWinTypeName[25] = "LaBDAQ Visual";
            // MsrWinTypeNameNum is the count of named presets and bounds the loop in
            // SetupGraphBuffTypeList. If a name is added here without a matching case in
            // SetupGraphConfigByMsrWinType, that buffer entry is left unchanged, because the
            // switch has no default branch.
            MsrWinTypeNameNum = 26;

            // MsrWinTypeList maps a selection index to a preset number. SetupGPanelGraphType(h, 0)
            // applies preset 22, index 2 applies preset 4, and index 7 applies preset 25. The list
            // holds eight of the 26 presets, in a different order from MsrWinTypeName.
            MsrWinTypeList[0] = 22;
            MsrWinTypeList[1] = 6;
            MsrWinTypeList[2] = 4;
            MsrWinTypeList[3] = 23;
            MsrWinTypeList[4] = 24;
            MsrWinTypeList[5] = 12;
            MsrWinTypeList[6] = 0;
            MsrWinTypeList[7] = 25;
            // Only indices 0–7 are filled. Entries 8–49 keep the array default 0, so a selection
            // index in that range maps to preset 0. An index of 50 or more makes the lookup in
            // SetupGPanelGraphType throw IndexOutOfRangeException.
            MsrWinTypeListNum = 8;
        }

        /// <summary>
        /// GPanelコンフィグとGraphコンフィグの初期化
        /// </summary>
        /// <param name="handle"></param>
        static public void InitialGPanel(int handle)
        {
            // Enable false marks the slot as free, and GetNewGPanelHandle returns the lowest slot
            // with this flag false. handle must be 0–31, or the array access throws.
            GPanelConfig[handle].Enable = false;

            // SaveGPanelConfig writes YNum and WinNum but not XNum or the scroll and division
            // modes. LoadGPanelConfig therefore leaves those fields at whatever value the slot
            // already holds, normally the defaults set here.
            GPanelConfig[handle].XNum = 1;
            GPanelConfig[handle].YNum = 4;
            GPanelConfig[handle].WinNum = 4;
            GPanelConfig[handle].XScrollMode = GPanelDef.enumScrollMode.Common;
            GPanelConfig[handle].YScrollMode = GPanelDef.enumScrollMode.Common;
            GPanelConfig[handle].XDivMode = GPanelDef.enumDivMode.Common;
            GPanelConfig[handle].YDivMode = GPanelDef.enumDivMode.Common;
            GPanelConfig[handle].MarkerOn = false;
            GPanelConfig[handle].CursorSize1 = 1;
            GPanelConfig[handle].CursorSize2 = 1;
            // These are the cursor colours and sizes that SaveGPanelConfig persists as
            // PanelCursorColor1/2 and PanelCursorSize1/2. The buffer version in InitialGPanelBuff
            // uses different colours and a StatusTextLineNum of 3 instead of 5.
            GPanelConfig[handle].CursorColor1 = System.Drawing.Color.Orange;
            GPanelConfig[handle].CursorColor2 = System.Drawing.Color.Violet;
            GPanelConfig[handle].StatusTextLineNum = 5;
            GPanelConfig[handle].UpdateTime = 200;
            GPanelConfig[handle].MsrWinStart = 0;
            GPanelConfig[handle].CurCtlNo = 0;
            GPanelConfig[handle].CurWinNo = 0;
            GPanelConfig[handle].CurCursorNo = 0;
            GPanelConfig[handle].CursorCatch = false;
            GPanelConfig[handle].gChannelNo = 6;
            GPanelConfig[handle].PanelInfo = "";
            GPanelConfig[handle].MessageBoxOn = false;
            GPanelConfig[handle].ChannelFontSize = 10;
            GPanelConfig[handle].UnitGridFontSize = 9;

            // Each of the 64 graph configs first gets the full base defaults, which also allocates
            // its channel arrays, and then preset 25 on top. The order matters: the preset does
            // not allocate LgYChannel, RgYChannel, BgXChannel or the draw arrays. Applying it
            // alone to a never-initialised struct would leave those arrays null for the save, load
            // and auto-range code that indexes them.
            for (int i = 0; i < 64; i++)
            {
                InitialGraphConfig(ref GraphConfig[handle, i]);
                SetupGraphConfigByMsrWinType(ref GraphConfig[handle, i], 25);
            }
        }

        /// <summary>
        /// GPanelコンフィグバッファーとGraphコンフィグリストバッファーの初期化
        /// </summary>
        static public void InitialGPanelBuff()
        {
            // Mirrors InitialGPanel for the single buffer config, with different cursor colours
            // and StatusTextLineNum 3. MessageBoxOn, ChannelFontSize and UnitGridFontSize are not
            // assigned here: on the first call they hold the struct defaults, and on later calls
            // they keep their previous values.
            GPanelConfigBuff.Enable = false;

            GPanelConfigBuff.XNum = 1;
            GPanelConfigBuff.YNum = 4;
            GPanelConfigBuff.WinNum = 4;
            GPanelConfigBuff.XScrollMode = GPanelDef.enumScrollMode.Common;
            GPanelConfigBuff.YScrollMode = GPanelDef.enumScrollMode.Common;
            GPanelConfigBuff.XDivMode = GPanelDef.enumDivMode.Common;
            GPanelConfigBuff.YDivMode = GPanelDef.enumDivMode.Common;
            GPanelConfigBuff.MarkerOn = false;
            GPanelConfigBuff.CursorSize1 = 1;
            GPanelConfigBuff.CursorSize2 = 1;
            GPanelConfigBuff.CursorColor1 = System.Drawing.Color.MistyRose;
            GPanelConfigBuff.CursorColor2 = System.Drawing.Color.LightGreen;
            GPanelConfigBuff.StatusTextLineNum = 3;
            GPanelConfigBuff.UpdateTime = 200;
            GPanelConfigBuff.MsrWinStart = 0;
            GPanelConfigBuff.CurCtlNo = 0;
            GPanelConfigBuff.CurWinNo = 0;
            GPanelConfigBuff.CurCursorNo = 0;
            GPanelConfigBuff.CursorCatch = false;
            GPanelConfigBuff.gChannelNo = 6;
            GPanelConfigBuff.PanelInfo = "";

            // Each buffer graph gets base defaults plus preset 25. When this is called from
            // Initial, SetupGraphBuffTypeList then replaces entries 0–25 with their own presets,
            // so only entries 26–63 keep preset 25.
            for (int i = 0; i < 64; i++)
            {
                InitialGraphConfig(ref GraphConfigBuff[i]);
                SetupGraphConfigByMsrWinType(ref GraphConfigBuff[i], 25);
            }
        }

        /// <summary>
        /// Graphコンフィグの初期化
        /// </summary>
        /// <param name="grcon"></param>
        static public void InitialGraphConfig(ref GraphDef.stGraphConfig grcon)
        {
            // grcon is passed by ref, so every assignment lands directly in the caller's array
            // element rather than in a copy. MsrWinType 0 and GraphType Graph are only starting
            // values: the preset applied afterwards overwrites GraphType, and preset 25 also
            // overwrites MsrWinType. Each call allocates fresh channel and draw arrays, replacing
            // any arrays the struct held before.
            grcon.MsrWinType = 0;
            grcon.GraphType = GraphDef.enumGraphType.Graph;

            grcon.Title = "Title";
            grcon.TitleEnabled = false;
            grcon.LegendEnable = true;
            grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
            // No preset case changes LegendSpace, LissajousSpace or the Lissajous channel pair, so
            // these survive every preset change. DigitalValueSpace is changed later only by
            // SetupGPanelGraphDigitalOnOff.
            grcon.LegendSpace = 70;
            grcon.DigitalValueOn = 0;
            grcon.DigitalValueSpace = 80;
            grcon.LissajousOn = false;
            grcon.LissajousSpace = 160;
            grcon.LissajousChannelX = 0;
            grcon.LissajousChannelY = 1;
            grcon.TopSpace = 0;
            grcon.BottomSpace = 0;
            grcon.LeftSpace = 80;
            grcon.RightSpace = 0;

            grcon.BackColor = System.Drawing.Color.White;
            grcon.GridColor = System.Drawing.Color.Black;
            // XDivNum 10 is also the value the base date-time below is computed from. Most presets
            // later switch it to 4; preset 25 keeps 10.
            grcon.YDivNum = 4;
            grcon.XDivNum = 10;
            grcon.LgUnit = 0;
            // The default symbol numbers come from MsrUnit.GetDefaultSymbolNo, with the unit
            // number as the second argument. The presets use the same pairs, so the left and right
            // axes start on unit 0 and the bottom axis on unit 4, each with that unit's default
            // symbol.
            grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
            grcon.LgMode = GraphDef.enumGridMode.Linear;
            // A linear base of −10 with 5 per division over YDivNum 4 gives a left axis from −10
            // to +10, centred on zero. SetGraphGridDivByDataMaxMin produces the same layout by
            // setting base = −division × YDivNum / 2.
            grcon.LgLinearBaseValue = -10.0;
            grcon.LgLinearDivValue = 5.0;
            grcon.LgLineaDrawDigits = 3;
            // Log base values are integer exponents, not values. MoveGraphGridByPosition sets them
            // to the start exponent plus the position, and SetGraphGridControlItemByDiv takes its
            // exponents with Math.Log10. So −5 here means the left axis starts at ten to the power
            // −5.
            grcon.LgLogBaseValue = -5;
            grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

            // Only one left channel is plotted by default. The loop below still fills all 64
            // slots, so raising LgYChannelNum later never exposes an unset slot.
            grcon.LgYChannelNum = 1;
            grcon.LgYChannel = new int[64];
            grcon.LChannnelDraw = new GraphDef.stChannelDraw[64];
            // Slot i initially points at channel i of the group, so slot order and channel order
            // match until the channels are remapped. Every slot gets the same line and marker
            // style: a solid blue line of size 1 and a black rectangle marker of size 3.
            // LastDispPos 0 starts drawing from the beginning.
            for (int i = 0; i < 64; i++)
            {
                grcon.LgYChannel[i] = i;

                grcon.LChannnelDraw[i].Style = GraphDef.enumGraphDrawStyle.LineOnly;
                grcon.LChannnelDraw[i].LineColor = System.Drawing.Color.Blue;
                grcon.LChannnelDraw[i].LineSize = 1;
                grcon.LChannnelDraw[i].LineStyle = GraphDef.enumLineStyle.Solid;
                grcon.LChannnelDraw[i].MarkerType = GraphDef.enumMarkerType.Rectangle;
                grcon.LChannnelDraw[i].MarkerColor = System.Drawing.Color.Black;
                grcon.LChannnelDraw[i].MarkerSize = 3;
                grcon.LChannnelDraw[i].LastDispPos = 0;
            }
            // The first six slots are then recoloured, so up to six plotted channels can be told
            // apart. Slot 1 gets Blue again, the value it already had from the loop, and slots
            // 6–63 stay Blue.
            grcon.LChannnelDraw[0].LineColor = System.Drawing.Color.Red;
            grcon.LChannnelDraw[1].LineColor = System.Drawing.Color.Blue;
            grcon.LChannnelDraw[2].LineColor = System.Drawing.Color.Green;
            grcon.LChannnelDraw[3].LineColor = System.Drawing.Color.DarkRed;
            grcon.LChannnelDraw[4].LineColor = System.Drawing.Color.DarkBlue;
            grcon.LChannnelDraw[5].LineColor = System.Drawing.Color.DarkGreen;

            // The right axis starts disabled. Bottom-axis ranging, auto-scroll, cursor sizing,
            // cursor info and ResetDrawGraph scan right-axis channels only when RgEnabled is true.
            // The right Y range fold in SetGraphGridDataMaxMinByChannnelDataMaxMin does not check
            // RgEnabled.
            grcon.RgEnabled = false;
            grcon.RgUnit = 0;
            grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
            grcon.RgMode = GraphDef.enumGridMode.Linear;
            grcon.RgLinearBaseValue = -5.0;
            grcon.RgLinearDivValue = 1.0;
            grcon.RgLineaDrawDigits = 1;
            grcon.RgLogBaseValue = -5;
            grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

            // With RgYChannelNum 0, even an enabled right axis plots nothing. Its max/min fold
            // then starts and ends at 0.0.
            grcon.RgYChannelNum = 0;
            grcon.RgYChannel = new int[64];
            grcon.RChannnelDraw = new GraphDef.stChannelDraw[64];
            for (int i = 0; i < 64; i++)
            {
                grcon.RgYChannel[i] = i;

                grcon.RChannnelDraw[i].Style = GraphDef.enumGraphDrawStyle.LineOnly;
                grcon.RChannnelDraw[i].LineColor = System.Drawing.Color.Blue;
                grcon.RChannnelDraw[i].LineSize = 1;
                grcon.RChannnelDraw[i].LineStyle = GraphDef.enumLineStyle.Solid;
                grcon.RChannnelDraw[i].MarkerType = GraphDef.enumMarkerType.Rectangle;
                grcon.RChannnelDraw[i].MarkerColor = System.Drawing.Color.Black;
                grcon.RChannnelDraw[i].MarkerSize = 3;
                grcon.RChannnelDraw[i].LastDispPos = 0;
            }

            // The bottom axis starts as a linear unit axis on unit 4, with base 0 and 1 per
            // division. BgType (Unit or DateTime) decides which fields the bottom branches of the
            // grid methods read and write.
            grcon.BgType = GraphDef.enumGridType.Unit;
            grcon.BgUnit = 4;
            grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
            grcon.BgMode = GraphDef.enumGridMode.Linear;
            grcon.BgLinearBaseValue = 0.0;
            grcon.BgLinearDivValue = 1.0;
            grcon.BgLineaDrawDigits = 1;

            // The date-time base is set half the visible width before now, so the current time
            // falls at the centre of the axis. The result of GetDateTimeDivValue is used as
            // seconds, because it feeds AddSeconds. With XDivNum 10 the offset is five divisions;
            // a 1-second division would put the base 5 s before the current time.
            double s1 = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
            System.DateTime dt = System.DateTime.Now.AddSeconds(-s1);
            grcon.BgDateTimeBaseValue = dt;

            grcon.BgDateTimeDiv = 0;
            // BgDateTimeDiv 0 selects the same division index that the offset above was computed
            // from. BgDateTimeMode is stored as the literal 6 by every reset path in this class.
            grcon.BgDateTimeMode = 6;
            grcon.BgLogBaseValue = -3;
            grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

            // BgXChannelNum 0 means the bottom axis is not driven by another channel. The cursor
            // code treats 0 as a time or index axis, and treats any value above 0 as an XY
            // display, which it skips. The BgXChannel slots are filled with the same identity
            // mapping as the Y lists.
            grcon.BgXChannelNum = 0;
            grcon.BgXChannel = new int[64];
            for (int i = 0; i < 64; i++)
            {
                grcon.BgXChannel[i] = i;
            }

            //データ上限下限
            grcon.YLDataMax = 0.0;
            // All computed range and position fields start at zero.
            // SetGraphGridDataMaxMinByChannnelDataMaxMin, SetGraphGridControlItemByDiv and the
            // positioning methods fill them in, so a fresh config has a zero-width data range
            // until auto-ranging runs.
            grcon.YLDataMin = 0.0;
            //左Y軸基準値
            grcon.YLDataLinearStart = 0.0;
            grcon.YLDataLinearMid = 0.0;
            grcon.YLDataLogStart = 0;
            //左Y軸データ必要分割数
            grcon.YLDataDivWidth = 0;
            //左Y軸基準値に対する分割位置
            grcon.YLDataDivPos = 0;

            grcon.YRDataMax = 0.0;
            grcon.YRDataMin = 0.0;
            grcon.YRDataLinearStart = 0.0;
            grcon.YRDataLinearMid = 0.0;
            grcon.YRDataLogStart = 0;
            grcon.YRDataDivWidth = 0;
            grcon.YRDataDivPos = 0;

            grcon.XDataMax = 0.0;
            grcon.XDataMin = 0.0;
            // DateTime.MinValue is the unset value for every date-time range field. The date-time
            // branches of the grid methods subtract and add to these fields, so they need real
            // times before a DateTime bottom axis is positioned.
            grcon.XDateTimeMax = System.DateTime.MinValue;
            grcon.XDateTimeMin = System.DateTime.MinValue;
            grcon.XDataLinearStart = 0.0;
            grcon.XDataLinearMid = 0.0;
            grcon.XDataDateTimeStart = System.DateTime.MinValue;
            grcon.XDataDateTimeMid = System.DateTime.MinValue;
            grcon.XDataLogStart = 0;
            grcon.XDataDivWidth = 0;
            grcon.XDataDivPos = 0;

            // CursorMax 0 tells UpdateGraphCursorScrollBarByInternalPos that there is no data to
            // place cursors on. SetupGraphCursorOfGraphCtrl later sets it from the channel
            // buffers.
            grcon.CursorMax = 0;
            grcon.CursorPosition1 = 0;
            grcon.CursorPosition2 = 0;
        }

        /// <summary>
        /// Graphバッファリストの再構築
        /// </summary>
        static public void SetupGraphBuffTypeList()
        {
            // Buffer entry i receives preset i for each named type, so the buffer holds one
            // ready-made sample config per window type. Only the fields each preset sets are
            // overwritten; channel lists and draw styles stay as InitialGPanelBuff left them.
            for (int i = 0; i < MsrWinTypeNameNum; i++)
            {
                SetupGraphConfigByMsrWinType(ref GraphConfigBuff[i], i);
            }
        }

        /// <summary>
        /// 計測タイプからGraphConfigへのコンフィグパラメータの設定
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="wtype"></param>
        static public void SetupGraphConfigByMsrWinType(ref GraphDef.stGraphConfig grcon, int wtype)
        {
            // Applies preset wtype on top of the existing config. Cases 0–24 set margins, colours,
            // division counts and all three axis setups, but keep the title text, the channel
            // lists, the draw styles and the computed range fields. Case 25 also sets the title,
            // clears both channel counts and resets the left and bottom data ranges. A wtype with
            // no case leaves grcon unchanged.
            switch (wtype)
            {
                // Preset 0 is an oscilloscope layout. It has small margins of 5 (80 on the left),
                // the title on, and four divisions on each axis. The left axis is linear from −10
                // in steps of 5, the right axis is off, and the bottom is a linear unit axis
                // starting at 0 with 1 per division.
                case 0://オシロスコープ Yx
                    grcon.GraphType = GraphDef.enumGraphType.Osc;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    // tdiv and dt are declared in this first section and reused by every later
                    // case, because all sections of a switch share one scope. Deleting or moving
                    // these declarations would break the assignments in the other cases. With
                    // XDivNum 4, the date-time base sits two divisions before now.
                    double tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    DateTime dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 1 differs from preset 0 only in RgEnabled being true. The right axis is
                // drawn with the same linear setup as the left: −10 base, 5 per division.
                case 1://オシロスコープ Y12
                    grcon.GraphType = GraphDef.enumGraphType.Osc;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 2 is the XY form of preset 0. BgXChannelNum 1 drives the bottom axis from
                // another channel, and the bottom takes unit 0, base −10 and 5 per division
                // instead of the unit-4, 0-based setup.
                case 2://XYオシロスコープ Yx
                    grcon.GraphType = GraphDef.enumGraphType.Osc;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 3 combines presets 1 and 2: the right axis is enabled and the bottom is
                // an XY axis. Unlike preset 2, it does not assign BgUnit or BgUnitSymbol, so those
                // keep whatever values the config held before this preset was applied.
                case 3://XYオシロスコープ Y12
                    grcon.GraphType = GraphDef.enumGraphType.Osc;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 4 uses the Trend graph type with a DateTime bottom axis and the title
                // off. The unit-mode bottom fields are still assigned even though BgType is
                // DateTime, so a later switch to Unit finds these values rather than older ones.
                case 4://トレンドグラフ1 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Trend;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;
                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 5 is preset 4 with the title on and the right axis enabled, using the
                // same linear −10 / 5 setup as the left.
                case 5://トレンドグラフ1 Y12
                    grcon.GraphType = GraphDef.enumGraphType.Trend;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 6 is an ordinary Graph type with wider margins than the oscilloscope
                // presets: top 20, bottom 36, left 115. The title is off, the left axis is linear,
                // the bottom is a linear unit axis on unit 4, and the right axis is off.
                case 6://基本グラフ2 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 7 enables the right axis and reserves 60 on the right side for it.
                // Otherwise it matches preset 6, apart from the title being on.
                case 7://ノーマルグラフ Y12
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 60;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 8 is the XY variant of the ordinary graph. It uses BgXChannelNum 1, with
                // the bottom axis on unit 0, base −10 and 5 per division; the right axis is off
                // and the title on.
                case 8://ノーマルグラフ Yx
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 9 is preset 8 with the right axis enabled and a right margin of 60.
                case 9://ノーマルグラフ Y12
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 60;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 10 keeps a single left axis but sets BgType to DateTime, with a right
                // margin of 20. Its bottom linear fields use the −10 / 5 layout of the XY presets,
                // not the 0 / 1 layout of preset 4.
                case 10://ノーマルグラフ t等間隔 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 20;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 11 is preset 10 with the right axis enabled and a right margin of 60.
                case 11://ノーマルグラフ t等間隔 Y12
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 60;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 12 has a log-scale left axis (LgMode Log) with only two Y divisions, a
                // left margin of 130, the title off and a linear unit bottom axis. The linear left
                // fields are still assigned, so switching LgMode back to Linear finds defined
                // values.
                case 12://対数グラフ Yl
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 2;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 13 puts both Y axes on a log grid. It has four Y divisions, the title on,
                // and a right margin of 80 for the right axis labels.
                case 13://対数グラフ Y12
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 80;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Log;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 14 has a log left axis with an XY bottom axis (BgXChannelNum 1, unit 0)
                // that stays linear. The right axis is off.
                case 14://対数グラフ Yl t等間隔 
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 15 is preset 14 with the right axis enabled and also log-scaled, with a
                // right margin of 80.
                case 15://対数グラフ Yl Y12 t等間隔 
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 80;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Log;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 16 has a log left axis with BgType DateTime while BgXChannelNum is 1. The
                // cursor methods check BgXChannelNum before BgType, so for this preset they report
                // no cursor range and no cursor text.
                case 16://対数グラフ Yl t等間隔 
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 17 is preset 16 with the right axis enabled and log-scaled, and a right
                // margin of 80.
                case 17://対数グラフ Yl Y12 t等間隔 
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 80;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Log;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 18 log-scales both the left axis and the bottom unit axis (BgMode Log).
                // The bottom is on unit 4 with base exponent −3 and is not an XY axis.
                case 18://対数グラフ Xl Yl
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Log;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 19 is preset 18 with a log right axis enabled and a right margin of 80.
                case 19://対数グラフ Xl Yl Y12
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 80;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Log;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Log;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 20 has a log left axis and a log XY bottom axis driven by another channel
                // (BgXChannelNum 1, unit 0). The right axis is off.
                case 20://対数グラフ Xl Yl t等間隔
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Log;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 21 is preset 20 with a log right axis enabled and a right margin of 80.
                case 21://対数グラフ Xl Yl Y12 t等間隔
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 130;
                    grcon.RightSpace = 80;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = true;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Log;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 1;
                    grcon.BgUnit = 0;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.BgMode = GraphDef.enumGridMode.Log;
                    grcon.BgLinearBaseValue = -10.0;
                    grcon.BgLinearDivValue = 5.0;
                    grcon.BgLineaDrawDigits = 1;
                    grcon.BgLogBaseValue = -2;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 22 is the first entry of MsrWinTypeList. It uses the Trend graph type
                // with oscilloscope-sized margins and a linear unit bottom axis, and matches
                // preset 4 except that BgType is Unit.
                case 22://基本グラフ1 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Trend;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 23 pairs GraphType Graph with a DateTime bottom axis and the wider
                // 20/36/115 margins. Apart from GraphType and margins, its axis settings match
                // preset 4.
                case 23://トレンドグラフ2 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 20;
                    grcon.BottomSpace = 36;
                    grcon.LeftSpace = 115;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.DateTime;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 24 is preset 22 with a log left axis and two Y divisions.
                case 24://対数グラフ1 Yx
                    grcon.GraphType = GraphDef.enumGraphType.Trend;

                    grcon.TitleEnabled = false;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 5;
                    grcon.BottomSpace = 5;
                    grcon.LeftSpace = 80;
                    grcon.RightSpace = 5;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 2;
                    grcon.XDivNum = 4;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Log;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 1;
                    grcon.LgLogBaseValue = -2;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -10.0;
                    grcon.RgLinearDivValue = 5.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -2;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgXChannelNum = 0;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 3;
                    grcon.BgLogBaseValue = -3;

                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    break;
                // Preset 25 is the default every panel graph and buffer graph receives at
                // initialisation. It writes the literal 4 into MsrWinType, sets the title text,
                // removes all margins except a left space of 140, keeps ten bottom divisions and
                // sets both channel counts to zero.
                case 25://Labdaq Visual
                    grcon.MsrWinType = 4;
                    grcon.GraphType = GraphDef.enumGraphType.Graph;

                    grcon.Title = "Signal";
                    grcon.TitleEnabled = true;
                    grcon.LegendEnable = true;
                    grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
                    grcon.TopSpace = 0;
                    grcon.BottomSpace = 0;
                    grcon.LeftSpace = 140;
                    grcon.RightSpace = 0;

                    grcon.BackColor = System.Drawing.Color.White;
                    grcon.GridColor = System.Drawing.Color.Black;
                    grcon.YDivNum = 4;
                    grcon.XDivNum = 10;
                    grcon.LgUnit = 0;
                    grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.LgMode = GraphDef.enumGridMode.Linear;
                    grcon.LgLinearBaseValue = -10.0;
                    grcon.LgLinearDivValue = 5.0;
                    grcon.LgLineaDrawDigits = 3;
                    grcon.LgLogBaseValue = -5;
                    grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    // With LgYChannelNum 0 no left channel is plotted, so the max/min fold in
                    // SetGraphGridDataMaxMinByChannnelDataMaxMin would yield zeros. The fixed ±10
                    // range set below gives the axis a usable span even without data.
                    grcon.LgYChannelNum = 0;

                    grcon.RgEnabled = false;
                    grcon.RgUnit = 0;
                    grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
                    grcon.RgMode = GraphDef.enumGridMode.Linear;
                    grcon.RgLinearBaseValue = -5.0;
                    grcon.RgLinearDivValue = 1.0;
                    grcon.RgLineaDrawDigits = 1;
                    grcon.RgLogBaseValue = -5;
                    grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;
                    grcon.RgYChannelNum = 0;

                    grcon.BgType = GraphDef.enumGridType.Unit;
                    grcon.BgUnit = 4;
                    grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
                    grcon.BgMode = GraphDef.enumGridMode.Linear;
                    grcon.BgLinearBaseValue = 0.0;
                    grcon.BgLinearDivValue = 1.0;
                    grcon.BgLineaDrawDigits = 1;

                    // XDivNum is 10 here, so the date-time base is five divisions before now,
                    // rather than two as in the other presets.
                    tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
                    dt = System.DateTime.Now.AddSeconds(-tdiv);
                    grcon.BgDateTimeBaseValue = dt;

                    grcon.BgDateTimeDiv = 0;
                    grcon.BgDateTimeMode = 6;
                    grcon.BgLogBaseValue = -3;
                    grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

                    grcon.BgXChannelNum = 0;

                    //データ上限下限
                    grcon.YLDataMax = 10.0;
                    // The left data range is fixed at −10 to +10, and all left and bottom position
                    // fields are cleared. The right-axis data fields are not touched by this
                    // preset.
                    grcon.YLDataMin = -10.0;
                    //左Y軸基準値
                    grcon.YLDataLinearStart = 0.0;
                    grcon.YLDataLinearMid = 0.0;
                    grcon.YLDataLogStart = 0;
                    //左Y軸データ必要分割数
                    grcon.YLDataDivWidth = 0;
                    //左Y軸基準値に対する分割位置
                    grcon.YLDataDivPos = 0;

                    grcon.XDataMax = 0.0;
                    grcon.XDataMin = 0.0;
                    grcon.XDateTimeMax = System.DateTime.MinValue;
                    grcon.XDateTimeMin = System.DateTime.MinValue;
                    grcon.XDataLinearStart = 0.0;
                    grcon.XDataLinearMid = 0.0;
                    grcon.XDataDateTimeStart = System.DateTime.MinValue;
                    grcon.XDataDateTimeMid = System.DateTime.MinValue;
                    grcon.XDataLogStart = 0;
                    grcon.XDataDivWidth = 0;
                    grcon.XDataDivPos = 0;
                    break;
            }
        }

        /// <summary>
        /// GPanel初期化後にSetupGraphConfigByMsrWinType(25)の代わりに使用
        /// Visualグラフの表示内容と軸のセッティング
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="colorInit"></param>
        static public void SetupGraphConfigByMsrWinType25(ref GraphDef.stGraphConfig grcon, bool colorInit)
        {
            // Same settings as preset 25 in SetupGraphConfigByMsrWinType, except that BackColor
            // and GridColor are reset only when colorInit is true. SetupGPanelGraphType25 passes
            // false, so user-chosen colours survive a layout reset.
            grcon.MsrWinType = 4;
            grcon.GraphType = GraphDef.enumGraphType.Graph;

            grcon.Title = "Signal";
            grcon.TitleEnabled = true;
            grcon.LegendEnable = true;
            grcon.LegendPosMode = GraphDef.enumLegendPosMode.Outside;
            grcon.TopSpace = 0;
            grcon.BottomSpace = 0;
            grcon.LeftSpace = 140;
            grcon.RightSpace = 0;

            if (colorInit)
            {
                grcon.BackColor = System.Drawing.Color.White;
                grcon.GridColor = System.Drawing.Color.Black;
            }
            grcon.YDivNum = 4;
            grcon.XDivNum = 10;
            grcon.LgUnit = 0;
            grcon.LgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
            grcon.LgMode = GraphDef.enumGridMode.Linear;
            grcon.LgLinearBaseValue = -10.0;
            grcon.LgLinearDivValue = 5.0;
            grcon.LgLineaDrawDigits = 3;
            grcon.LgLogBaseValue = -5;
            grcon.LgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

            grcon.LgYChannelNum = 0;

            grcon.RgEnabled = false;
            grcon.RgUnit = 0;
            grcon.RgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 0);
            grcon.RgMode = GraphDef.enumGridMode.Linear;
            grcon.RgLinearBaseValue = -5.0;
            grcon.RgLinearDivValue = 1.0;
            grcon.RgLineaDrawDigits = 1;
            grcon.RgLogBaseValue = -5;
            grcon.RgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;
            grcon.RgYChannelNum = 0;

            grcon.BgType = GraphDef.enumGridType.Unit;
            grcon.BgUnit = 4;
            grcon.BgUnitSymbol = MsrUnit.GetDefaultSymbolNo(0, 4);
            grcon.BgMode = GraphDef.enumGridMode.Linear;
            grcon.BgLinearBaseValue = 0.0;
            grcon.BgLinearDivValue = 1.0;
            grcon.BgLineaDrawDigits = 1;

            // Recomputed from the XDivNum of 10 set above, so the base is five divisions before
            // now. Here tdiv is a local of this method, not the shared switch variable.
            double tdiv = MyCsBase.GetDateTimeDivValue(0) * grcon.XDivNum / 2.0;
            DateTime dt = System.DateTime.Now.AddSeconds(-tdiv);
            grcon.BgDateTimeBaseValue = dt;

            grcon.BgDateTimeDiv = 0;
            grcon.BgDateTimeMode = 6;
            grcon.BgLogBaseValue = -3;
            grcon.BgLogDrawStyle = GraphDef.enumLogDrawStyle.Exp;

            grcon.BgXChannelNum = 0;

            //データ上限下限
            grcon.YLDataMax = 10.0;
            grcon.YLDataMin = -10.0;
            //左Y軸基準値
            grcon.YLDataLinearStart = 0.0;
            grcon.YLDataLinearMid = 0.0;
            grcon.YLDataLogStart = 0;
            //左Y軸データ必要分割数
            grcon.YLDataDivWidth = 0;
            //左Y軸基準値に対する分割位置
            grcon.YLDataDivPos = 0;

            // The bottom range fields go back to their unset values, so the next auto-range on
            // this graph computes them afresh from the channel buffers.
            grcon.XDataMax = 0.0;
            grcon.XDataMin = 0.0;
            grcon.XDateTimeMax = System.DateTime.MinValue;
            grcon.XDateTimeMin = System.DateTime.MinValue;
            grcon.XDataLinearStart = 0.0;
            grcon.XDataLinearMid = 0.0;
            grcon.XDataDateTimeStart = System.DateTime.MinValue;
            grcon.XDataDateTimeMid = System.DateTime.MinValue;
            grcon.XDataLogStart = 0;
            grcon.XDataDivWidth = 0;
            grcon.XDataDivPos = 0;
        }

        #region GPanelの操作

        /// <summary>
        /// 未使用のGPanelコンフィグを探し、コンフィグハンドルを返します
        /// </summary>
        /// <returns></returns>
        static public int GetNewGPanelHandle()
        {
            // A linear search from slot 0 returns the lowest free handle, or −1 when all 32 slots
            // are enabled. It does not set Enable itself, so two calls made before the caller
            // enables the slot return the same handle.
            int i;
            int handle = -1;

            for (i = 0; i < 32; i++)
            {
                if (!GPanelConfig[i].Enable)
                {
                    handle = i;
                    break;
                }
            }

            return handle;
        }

        /// <summary>
        /// GPanelにおけるグラフタイプの設定を変更する（最初に呼出してリセット）
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="grtype"></param>
        static public void SetupGPanelGraphType(int gpHandle, int grtype)
        {
            int i;
            // grtype is a selection index, not a preset number; it is translated through
            // MsrWinTypeList (0 → preset 22, 7 → preset 25). All 64 graph configs of the panel get
            // the preset, so per-graph margins, divisions and axis modes set earlier are
            // overwritten. gpHandle must be 0–31.
            int wtype = MsrWinTypeList[grtype];

            for (i = 0; i < 64; i++)
            {
                SetupGraphConfigByMsrWinType(ref GraphConfig[gpHandle, i], wtype);
            }
        }

        /// <summary>
        /// (LaBDAQVisual用のグラフタイプは表示内容のみ：ColorInit無しなので色変更は反映されない)
        /// GPanelにおけるグラフタイプの設定を変更する
        /// </summary>
        /// <param name="gpHandle"></param>
        static public void SetupGPanelGraphType25(int gpHandle)
        {
            // Applies the preset-25 layout to all 64 graphs of the panel with colorInit false.
            // Back and grid colours are kept; every other field that preset 25 sets is reset,
            // including both channel counts.
            int i;

            for (i = 0; i < 64; i++)
            {
                SetupGraphConfigByMsrWinType25(ref GraphConfig[gpHandle, i], false);
            }
        }


        /// <summary>
        /// GPanelの数値表記の変更
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="onoff"></param>
        static public void SetupGPanelGraphDigitalOnOff(int gpHandle, bool onoff, int space)
        {
            // Both branches store the same space for every graph and differ only in
            // DigitalValueOn: 0 for off, 1 for on. SaveGPanelConfigDigital later writes this flag,
            // taken from graph 0, under the key SizeAutoOn.
            int i;

            for (i = 0; i < 64; i++)
            {
                if (!onoff)
                {
                    GraphConfig[gpHandle, i].DigitalValueOn = 0;
                    GraphConfig[gpHandle, i].DigitalValueSpace = space;
                }
                else
                {
                    GraphConfig[gpHandle, i].DigitalValueOn = 1;
                    GraphConfig[gpHandle, i].DigitalValueSpace = space;
                }
            }
        }

        /// <summary>
        /// GPanelコンフィグfor初期化用ファイル　保存(ファイルはコンフィグハンドルで指定)
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <returns></returns>
        static public bool SaveGPanelConfigInit(int gpHandle)
        {
            // Every handle shares this one startup file in the system folder. Saving panel 2 after
            // panel 1 therefore replaces panel 1's settings; the ByHandle variants use one file
            // per handle instead.
            string path = clsComBase.SystemFolder + "\\" + clsComBase.GPANEL_STARTUP_FNAME;

            return SaveGPanelConfig(gpHandle, path);
        }

        /// <summary>
        /// GPanelコンフィグ for初期化用ファイル　読み出し(ファイルはコンフィグハンドルで指定)
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <returns></returns>
        static public bool LoadGPanelConfigInit(int gpHandle)
        {
            // Reads the shared startup file into whatever handle is given. If the file is missing,
            // LoadGPanelConfig returns true and leaves the panel unchanged.
            string path = clsComBase.SystemFolder + "\\" + clsComBase.GPANEL_STARTUP_FNAME;

            return LoadGPanelConfig(gpHandle, path);
        }

        /// <summary>
        /// GPanelコンフィグ for初期化用ファイル(ハンドル使用)　保存
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <returns></returns>
        static public bool SaveGPanelConfigInitByHandle(int gpHandle)
        {
            // The handle is formatted with two digits, so handle 3 maps to GPANEL_STARTUP_FNAME2
            // followed by _03.txt, and handles 10–31 give _10 to _31.
            string path = clsComBase.SystemFolder + "\\" + clsComBase.GPANEL_STARTUP_FNAME2 + "_"
                                + gpHandle.ToString("00") + ".txt";

            return SaveGPanelConfig(gpHandle, path);
        }

        /// <summary>
        /// GPanelコンフィグ for初期化用ファイル(ハンドル使用)　読み出し
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <returns></returns>
        static public bool LoadGPanelConfigInitByHandle(int gpHandle)
        {
            // Uses the same per-handle name as SaveGPanelConfigInitByHandle, so a panel restores
            // only what was saved under its own handle number.
            string path = clsComBase.SystemFolder + "\\" + clsComBase.GPANEL_STARTUP_FNAME2 + "_"
                                + gpHandle.ToString("00") + ".txt";

            return LoadGPanelConfig(gpHandle, path);
        }

        /// <summary>
        /// GPanelコンフィグ保存(パス名で指定)
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        static public bool SaveGPanelConfig(int gpHandle, string fname)
        {
            string strbuff;
            int j, k;
            int n;

            // The writer overwrites any existing file (append false) and encodes in Shift_JIS, the
            // encoding the reader uses. It is created before the try, so a path or access error
            // goes to the caller as an exception. The method returns true on every path that
            // completes.
            StreamWriter sw = new StreamWriter(fname, false,
                System.Text.Encoding.GetEncoding("Shift_JIS"));    //追加書きしない

            try
            {

                // Each line has the form 'Key:value'. LoadGPanelConfig keeps the text after the
                // colon and identifies fields by their line number within the section, not by key.
                // Lines must therefore stay in this order, and a new line must be added at the
                // same position in both methods.
                strbuff = "--Section1--:$PanelConfig$";
                sw.WriteLine(strbuff);

                // The panel section writes, in this order, the values the loader's line cases 0–9
                // expect: YNum, WinNum, MessageBoxOn, MarkerOn, ChannelFontSize, UnitGridFontSize,
                // CursorColor1, CursorSize1, CursorColor2, CursorSize2.
                strbuff = "PanelYNum:";
                strbuff += GPanelConfig[gpHandle].YNum.ToString();
                sw.WriteLine(strbuff);

                strbuff = "PanelWinNum:";
                strbuff += GPanelConfig[gpHandle].WinNum.ToString();
                sw.WriteLine(strbuff);

                strbuff = "CursorInfoBoxOn:";
                // bool.ToString writes True or False, which the loader converts back with
                // MyCsBase.StrToBool.
                strbuff += GPanelConfig[gpHandle].MessageBoxOn.ToString();
                sw.WriteLine(strbuff);

                strbuff = "MarkerOn:";
                strbuff += GPanelConfig[gpHandle].MarkerOn.ToString();
                sw.WriteLine(strbuff);

                strbuff = "ChannelFontSize:";
                strbuff += GPanelConfig[gpHandle].ChannelFontSize.ToString();
                sw.WriteLine(strbuff);

                strbuff = "UnitGridFontSize:";
                strbuff += GPanelConfig[gpHandle].UnitGridFontSize.ToString();
                sw.WriteLine(strbuff);

                strbuff = "PanelCursorColor1:";
                // Colours go out through MyCsBase.ColorToString and come back through
                // MyCsBase.StringToColor. The two must stay symmetric for colours to survive a
                // save and load.
                strbuff += MyCsBase.ColorToString(GPanelConfig[gpHandle].CursorColor1);
                sw.WriteLine(strbuff);

                strbuff = "PanelCursorSize1:";
                strbuff += GPanelConfig[gpHandle].CursorSize1.ToString();
                sw.WriteLine(strbuff);

                strbuff = "PanelCursorColor2:";
                strbuff += MyCsBase.ColorToString(GPanelConfig[gpHandle].CursorColor2);
                sw.WriteLine(strbuff);

                strbuff = "PanelCursorSize2:";
                strbuff += GPanelConfig[gpHandle].CursorSize2.ToString();
                sw.WriteLine(strbuff);


                // In the graph section, each following line carries one value per graph of the
                // panel: 64 comma-separated values, or 4096 for the per-channel lines. The lines
                // are in the order the loader's cases 0–13 expect.
                strbuff = "--Section2--:$GraphConfig$";
                sw.WriteLine(strbuff);

                strbuff = "GraphBackColor:";
                // Values are joined with commas, with no comma after graph 63, so the line holds
                // exactly 64 fields for the loader to read as StringField[0..63].
                for (j = 0; j < 64; j++)
                {
                    strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle,j].BackColor);
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphGridColor:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle, j].GridColor);
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphYDivNum:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].YDivNum.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphLgLinearDivValue:";
                for (j = 0; j < 64; j++)
                {
                    // Doubles are written with the default ToString and read back with
                    // MyCsBase.StrToDouble. Only the left and bottom division and base values are
                    // saved; the right axis is not.
                    strbuff += GraphConfig[gpHandle, j].LgLinearDivValue.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphLgLinearBaseValue:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].LgLinearBaseValue.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphLgLineaDrawDigits:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].LgLineaDrawDigits.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                // BgUnitSymbol is saved but BgUnit is not, so on load the symbol is restored
                // against whatever bottom unit the config already has.
                strbuff = "GraphBgUnitSymbo:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].BgUnitSymbol.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphBgLinearDivValue:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].BgLinearDivValue.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphBgLinearBaseValue:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].BgLinearBaseValue.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                strbuff = "GraphBgLineaDrawDigits:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].BgLineaDrawDigits.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                // Per-channel values are flattened graph-major: graph j, slot k sits at field
                // j×64+k, so graph 2, slot 5 is field 133. n counts every value written, and the
                // comma is left out only after the last value, number 4095.
                strbuff = "ChannelLineColor:";
                n = 0;
                for (j = 0; j < 64; j++)
                {
                    for (k = 0; k < 64; k++)
                    {
                        strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle, j].LChannnelDraw[k].LineColor);
                        if (n < 4095)
                        {
                            strbuff += ",";
                        }
                        n++;
                    }
                }
                sw.WriteLine(strbuff);

                // Uses the same 4096-field layout as the line colours. Only the colour and size of
                // each left-axis slot are saved; style, marker and right-axis drawing are not.
                strbuff = "ChannelLineSize:";
                n = 0;
                for (j = 0; j < 64; j++)
                {
                    for (k = 0; k < 64; k++)
                    {
                        strbuff += GraphConfig[gpHandle, j].LChannnelDraw[k].LineSize.ToString();
                        if (n < 4095)
                        {
                            strbuff += ",";
                        }
                        n++;
                    }
                }
                sw.WriteLine(strbuff);


                // Left channel counts, one per graph, in 64 fields. The loader stores them before
                // the channel map on the next line.
                strbuff = "YChannelNum:";
                for (j = 0; j < 64; j++)
                {
                    strbuff += GraphConfig[gpHandle, j].LgYChannelNum.ToString();
                    if (j < 63)
                    {
                        strbuff += ",";
                    }
                }
                sw.WriteLine(strbuff);

                // The full 64×64 left channel map is saved whatever LgYChannelNum is, so slots
                // beyond the count are stored too and restored unchanged.
                strbuff = "YChannel:";
                n = 0;
                for (j = 0; j < 64; j++)
                {
                    for (k = 0; k < 64; k++)
                    {
                        strbuff += GraphConfig[gpHandle, j].LgYChannel[k].ToString();
                        if (n < 4095)
                        {
                            strbuff += ",";
                        }
                        n++;
                    }
                }
                sw.WriteLine(strbuff);
            }
            finally
            {
                // Disposing the writer flushes and closes the file. This runs even if a write
                // throws, and the exception still propagates afterwards.
                if (sw != null) sw.Dispose();
            }
            return true;
        }

        /// <summary>
        /// GPanelコンフィグ読み出し(パス名で指定)
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        static public bool LoadGPanelConfig(int gpHandle, string fname)
        {
            // A missing file is not treated as an error: the method returns true and the panel
            // keeps its current settings.
            if (!File.Exists(fname)) return true;

            string wstr1, wstr2;
            int section;
            int line;
            int k, n, m;

            // Reads with the same Shift_JIS encoding that SaveGPanelConfig writes.
            StreamReader sr = new StreamReader(fname,
                System.Text.Encoding.GetEncoding("Shift_JIS"));

            try
            {
                //最初は節１のセクションから
                section = 0;

                //行タイプは０から
                line = 0;

                //最初のデータ行から読み込む
                while ((wstr2 = sr.ReadLine()) != null)
                {
                    // Only the part after the key is kept. The section marker tests below compare
                    // against exactly the text the saver wrote after '--Section1--:' and
                    // '--Section2--:'.
                    wstr1 = MyCsBase.GetColonField(wstr2); /* 次のセクションまで読んだデータ */

                    // Splits the value into MyCsBase.StringField, a shared buffer that the
                    // graph-section cases index by field number. It is refilled for every line, so
                    // each case sees only the fields of its own line.
                    MyCsBase.GetFieldFromStringLine(wstr1, 0);

                    //セクションマーカーなら次のセクションへ切り替える
                    if (wstr1 == "$PanelConfig$")
                    {
                        // A marker resets line, so the first data line after a marker is case 0. A
                        // marker can appear again and restart its section from the beginning.
                        section = 0;

                        //行タイプリセット
                        line = 0;

                        continue;
                    }
                    else if (wstr1 == "$GraphConfig$")
                    {
                        section = 1;

                        //行タイプリセット
                        line = 0;

                        continue;
                    }
                    //上記のセクションマーカーでないとき、今のセクションを実行
                    else
                    {
                        // line counts data lines since the last marker. A line past the known
                        // cases matches no case and has no effect, but still advances line, so
                        // extra trailing lines are ignored.
                        switch (section)
                        {
                            //セクション１ ***********************************************
                            case 0:
                                switch (line)
                                {
                                    case 0:
                                        // Panel-section lines hold a single value each, so they
                                        // are parsed from wstr1 directly rather than from
                                        // StringField.
                                        GPanelConfig[gpHandle].YNum = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 1:
                                        GPanelConfig[gpHandle].WinNum = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 2:
                                        GPanelConfig[gpHandle].MessageBoxOn = MyCsBase.StrToBool(wstr1);
                                        break;
                                    case 3:
                                        GPanelConfig[gpHandle].MarkerOn = MyCsBase.StrToBool(wstr1);
                                        break;
                                    case 4:
                                        GPanelConfig[gpHandle].ChannelFontSize = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 5:
                                        GPanelConfig[gpHandle].UnitGridFontSize = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 6:
                                        GPanelConfig[gpHandle].CursorColor1 = MyCsBase.StringToColor(wstr1);
                                        break;
                                    case 7:
                                        GPanelConfig[gpHandle].CursorSize1 = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 8:
                                        GPanelConfig[gpHandle].CursorColor2 = MyCsBase.StringToColor(wstr1);
                                        break;
                                    case 9:
                                        GPanelConfig[gpHandle].CursorSize2 = MyCsBase.StrToInt(wstr1);
                                        break;
                                }
                                break;

                            //セクション２ ***********************************************
                            case 1:
                                switch (line)
                                {
                                    case 0:
                                        // Each graph-section case writes graph k of this panel
                                        // from field k, mirroring the save loop; other panels'
                                        // graphs are not touched.
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].BackColor = MyCsBase.StringToColor(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 1:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].GridColor = MyCsBase.StringToColor(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 2:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].YDivNum = MyCsBase.StrToInt(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 3:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].LgLinearDivValue = MyCsBase.StrToDouble(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 4:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].LgLinearBaseValue = MyCsBase.StrToDouble(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 5:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].LgLineaDrawDigits = MyCsBase.StrToInt(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 6:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].BgUnitSymbol = MyCsBase.StrToInt(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 7:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].BgLinearDivValue = MyCsBase.StrToDouble(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 8:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].BgLinearBaseValue = MyCsBase.StrToDouble(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 9:
                                        for (k = 0; k < 64; k++)
                                        {
                                            GraphConfig[gpHandle, k].BgLineaDrawDigits = MyCsBase.StrToInt(MyCsBase.StringField[k]);
                                        }
                                        break;
                                    case 10:
                                        // m walks the 4096 flattened fields in the same
                                        // graph-major order the saver used, so graph k, slot n
                                        // reads field k×64+n.
                                        m = 0;
                                        for (k = 0; k < 64; k++)
                                        {
                                            for (n = 0; n < 64; n++)
                                            {
                                                GraphConfig[gpHandle, k].LChannnelDraw[n].LineColor
                                                            = MyCsBase.StringToColor(MyCsBase.StringField[m]);
                                                m++;
                                            }
                                        }
                                        break;
                                    case 11:
                                        m = 0;
                                        for (k = 0; k < 64; k++)
                                        {
                                            for (n = 0; n < 64; n++)
                                            {
                                                GraphConfig[gpHandle, k].LChannnelDraw[n].LineSize = 
                                                            MyCsBase.StrToInt(MyCsBase.StringField[m]);
                                                m++;
                                            }
                                        }
                                        break;
                                    case 12:
                                        m = 0;
                                        for (k = 0; k < 64; k++)
                                        {
                                            // Counts are read one per graph from fields 0–63; m
                                            // simply mirrors k here.
                                            GraphConfig[gpHandle, k].LgYChannelNum = MyCsBase.StrToInt(MyCsBase.StringField[m]);
                                            m++;
                                        }
                                        break;
                                    case 13:
                                        m = 0;
                                        for (k = 0; k < 64; k++)
                                        {
                                            for (n = 0; n < 64; n++)
                                            {
                                                // Restores the whole left channel map for all 64
                                                // slots, independently of the LgYChannelNum value
                                                // read on the line before.
                                                GraphConfig[gpHandle, k].LgYChannel[n] =
                                                            MyCsBase.StrToInt(MyCsBase.StringField[m]);
                                                m++;
                                            }
                                        }
                                        break;
                                }
                                break;
                            default:

                                break;
                        }
                        //行を進める
                        line++;
                    }
                }
            }
            finally
            {
                if (sr != null) sr.Dispose();
            }

            // Returns true whenever reading reaches the end of the file. How malformed values are
            // converted is left to the MyCsBase parsing helpers.
            return true;
        }


        /// <summary>
        /// GPanel左上部の数値表記（デジタルバー）コンフィグ保存(パス名で指定)　
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        static public bool SaveGPanelConfigDigital(int gpHandle, string fname)
        {
            // Saves the digital-value bar settings of a panel, all taken from graph 0 only, since
            // cIndex is fixed at 0. Several values are held in graph 0's first left draw slot:
            // MarkerSize, LineSize, MarkerColor and LineColor are written under the font-size and
            // colour keys.
            string strbuff;
            int cIndex = 0;
            int i, n;

            StreamWriter sw = new StreamWriter(fname, false,
                System.Text.Encoding.GetEncoding("Shift_JIS"));    //追加書きしない

            try
            {

                // This file has its own section marker, which LoadGPanelConfigDigital tests for.
                // Loading is positional, as in LoadGPanelConfig, so the order of the nine data
                // lines below is fixed.
                strbuff = "--Section1--:$PanelConfig Digital$";
                sw.WriteLine(strbuff);

                strbuff = "LgYChannelNum:";
                strbuff += GraphConfig[gpHandle, cIndex].LgYChannelNum.ToString();
                sw.WriteLine(strbuff);

                strbuff = "LgYChannel:";
                // Writes 64 channel numbers joined with commas; n mirrors i and leaves out the
                // comma after the 64th value.
                n = 0;
                for (i = 0; i < 64; i++)
                {
                        strbuff += GraphConfig[gpHandle, cIndex].LgYChannel[i].ToString();
                        if (n < 63)
                        {
                            strbuff += ",";
                        }
                        n++;
                }
                sw.WriteLine(strbuff);


                // DigitalValueOn, the flag set by SetupGPanelGraphDigitalOnOff, is written under
                // the key SizeAutoOn.
                strbuff = "SizeAutoOn:";
                strbuff += GraphConfig[gpHandle, cIndex].DigitalValueOn.ToString();
                sw.WriteLine(strbuff);

                strbuff = "ChannelNameUnitFontSize:";
                strbuff += GraphConfig[gpHandle, cIndex].LChannnelDraw[0].MarkerSize.ToString();
                sw.WriteLine(strbuff);

                strbuff = "DigitalValueFontSize:";
                strbuff += GraphConfig[gpHandle, cIndex].LChannnelDraw[0].LineSize.ToString();
                sw.WriteLine(strbuff);

                strbuff = "ChannelNameUnitColor:";
                strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle, cIndex].LChannnelDraw[0].MarkerColor);
                sw.WriteLine(strbuff);

                strbuff = "DigitalValueColor:";
                strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle, cIndex].LChannnelDraw[0].LineColor);
                sw.WriteLine(strbuff);

                strbuff = "BackColor:";
                strbuff += MyCsBase.ColorToString(GraphConfig[gpHandle, cIndex].BackColor);
                sw.WriteLine(strbuff);

                // 列数 (the digital panel's columns)
                strbuff = "XDivNum:";
                // Graph 0's XDivNum is saved as the digital panel's column count. The loader
                // restores it from the last data line.
                strbuff += GraphConfig[gpHandle, cIndex].XDivNum.ToString();
                sw.WriteLine(strbuff);

            }
            finally
            {
                if (sw != null) sw.Dispose();
            }
            return true;
        }


        /// <summary>
        /// GPanel左上部の数値表記（デジタルバー）コンフィグ読み出し(パス名で指定)　
        /// </summary>
        /// <param name="gpHandle"></param>
        /// <param name="fname"></param>
        /// <returns></returns>
        static public bool LoadGPanelConfigDigital(int gpHandle, string fname)
        {
            // A missing file returns true without touching the panel.
            if (!File.Exists(fname)) return true;

            string wstr1, wstr2;
            int section;
            int line;
            int cIndex = 0;
            int i, n;

            StreamReader sr = new StreamReader(fname,
                System.Text.Encoding.GetEncoding("Shift_JIS"));

            try
            {
                //最初は節１のセクションから
                section = 0;

                //行タイプは０から
                line = 0;

                //最初のデータ行から読み込む
                while ((wstr2 = sr.ReadLine()) != null)
                {
                    wstr1 = MyCsBase.GetColonField(wstr2); /* 次のセクションまで読んだデータ */

                    // Fills MyCsBase.StringField for the current line; only the channel-list case
                    // reads it.
                    MyCsBase.GetFieldFromStringLine(wstr1, 0);

                    //セクションマーカーなら次のセクションへ切り替える
                    if (wstr1 == "$PanelConfig Digital$")
                    {
                        section = 0;

                        //行タイプリセット
                        line = 0;

                        continue;
                    }

                    //上記のセクションマーカーでないとき、今のセクションを実行
                    else
                    {
                        switch (section)
                        {
                            //セクション１ ***********************************************
                            case 0:
                                // The line cases follow the save order, all into graph 0: 0
                                // channel count, 1 channel list, 2 DigitalValueOn, 3 MarkerSize, 4
                                // LineSize, 5 MarkerColor, 6 LineColor, 7 BackColor, 8 XDivNum.
                                switch (line)
                                {
                                    case 0:
                                        GraphConfig[gpHandle, cIndex].LgYChannelNum = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 1:
                                        n = 0;
                                        for (i = 0; i < 64; i++)
                                        {
                                            // Reads fields 0–63 of the list line into the 64 left
                                            // channel slots of graph 0.
                                            GraphConfig[gpHandle, cIndex].LgYChannel[i] =
                                                        MyCsBase.StrToInt(MyCsBase.StringField[n]);
                                            n++;
                                        }
                                        break;
                                    case 2:
                                        GraphConfig[gpHandle, cIndex].DigitalValueOn = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 3:
                                        GraphConfig[gpHandle, cIndex].LChannnelDraw[0].MarkerSize = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 4:
                                        GraphConfig[gpHandle, cIndex].LChannnelDraw[0].LineSize = MyCsBase.StrToInt(wstr1);
                                        break;
                                    case 5:
                                        GraphConfig[gpHandle, cIndex].LChannnelDraw[0].MarkerColor = MyCsBase.StringToColor(wstr1);
                                        break;
                                    case 6:
                                        GraphConfig[gpHandle, cIndex].LChannnelDraw[0].LineColor = MyCsBase.StringToColor(wstr1);
                                        break;
                                    case 7:
                                        GraphConfig[gpHandle, cIndex].BackColor = MyCsBase.StringToColor(wstr1);
                                        break;
                                    case 8:
                                        GraphConfig[gpHandle, cIndex].XDivNum = MyCsBase.StrToInt(wstr1);
                                        break;
                                }
                                break;

                            default:
                                break;
                        }
                        //行を進める
                        line++;
                    }
                }
            }
            finally
            {
                if (sr != null) sr.Dispose();
            }

            return true;
        }

        #endregion

        #region グラフのセッティング

        /// <summary>
        /// GraphConfigの設定
        /// </summary>
        /// <param name="dsHandle"></param>
        /// <param name="gpInxdex"></param>
        static public void SetupGPanelConfigByChannelData(int dsHandle, int gpInxdex)
        {
            int cgHandle = 0;
        }

        #region グラフのセッティング（軸の自動設定）

        /// <summary>
        /// チャンネルデータよりグラフのマックスミンを得て、表示範囲を決定する（グラフ消去カーソル位置はゼロ設定）
        /// </summary>
        /// <param name="dsHandle"></param>
        /// <param name="gpIndex"></param>
        static public void AutoRangeGPanelConfigByChannelData(int dsHandle, int gpIndex)
        {
            int i;
            // dsHandle is resolved to its channel group, and that group index is what the grid and
            // cursor methods receive as GChannelNo. Graph i of panel gpIndex is ranged for each
            // channel index i, so the group's ChannelNum must not exceed 64, and gpIndex must be
            // 0–31.
            int cgHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int i2 = gpIndex;

            for (i = 0; i < MsrChannel.GDataChannel[cgHandle].ChannelNum; i++)
            {
                // Axis ranges are recomputed first. The cursors are then reset to position 0, with
                // CursorMax taken from the same channel buffers.
                SetupGraphGridAutoByDataChannel(ref GraphConfig[i2, i], cgHandle);
                SetupGraphCursorOfGraphCtrl(ref GraphConfig[i2, i], cgHandle);
            }
        }

        /// <summary>
        /// 軸スケールを自動計算にし、データに合わせた値を算出
        /// </summary>
        static public void SetupGraphGridAutoByDataChannel(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            //左Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Yグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);


            //右Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Yグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);


            //Xグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //X　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

        }
        /// <summary>
        /// Bottomオートスケールを実行する
        /// </summary>
        static public void SetupGraphGridAutoByDataChannelOfBottom(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            //Xグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //X　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
        }
        /// <summary>
        /// Bottom設定展開を実行する
        /// </summary>
        static public void SetupGraphBottomGridBySettingValue(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            //Xグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //X　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
        }

        /// <summary>
        /// 軸スケールを自動計算にし、データに合わせた値を算出(下軸Divは範囲内）
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        static public void SetupGraphGridAutoByDataChannelWithoutBottom(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            //左Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Yグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);


            //右Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Yグリッドの単位値とページ数の設定
            SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);


            //Xグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //X　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

        }

        /// <summary>
        /// 軸スケール以外はデータに合わせた値を算出
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        static public void SetupGraphGridWithDivByDataChannel(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            //左Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);

            //左Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);


            //右Yグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Yグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);

            //右Y　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);


            //Xグリッドのデータ上限下限
            SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //Xグリッドの実用範囲設定
            SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);

            //X　BaseValueの再設定
            MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
        }

        /// <summary>
        /// チャンネルデータより表示データMax.Minを算出
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="grid"></param>
        public static void SetGraphGridDataMaxMinByChannnelDataMaxMin(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // Left and Right fold the DataMax and DataMin of the channels plotted on that axis,
            // then widen them with MyCsBase.GetMaxRoundValue and GetMinRoundValue. Bottom instead
            // measures the longest buffer in x units, DataNumMax × Interval, and sets the
            // date-time range from the group's StartTime.
            int i, hCh, n;
            double wdoubl, dMax, dMin;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    // If the axis has no channels, max and min stay 0.0 and are passed to the
                    // rounding helpers as they are.
                    dMax = 0.0;
                    dMin = 0.0;
                    for (i = 0; i < grcon.LgYChannelNum; i++)
                    {
                        // hCh is a channel index within group GChannelNo, taken from the axis slot
                        // list; it is not the slot number itself.
                        hCh = grcon.LgYChannel[i];
                        // The first channel seeds both extremes, so the result is not pulled
                        // towards zero. Channels spanning 2..5 and 3..9 give max 9 and min 2, not
                        // min 0.
                        if (i == 0)
                        {
                            dMax = MsrChannel.DataChannel[GChannelNo, hCh].DataMax;
                            dMin = MsrChannel.DataChannel[GChannelNo, hCh].DataMin;
                        }
                        else
                        {
                            if (dMax < MsrChannel.DataChannel[GChannelNo, hCh].DataMax)
                            {
                                dMax = MsrChannel.DataChannel[GChannelNo, hCh].DataMax;
                            }
                            if (dMin > MsrChannel.DataChannel[GChannelNo, hCh].DataMin)
                            {
                                dMin = MsrChannel.DataChannel[GChannelNo, hCh].DataMin;
                            }
                        }
                    }
                    grcon.YLDataMax = MyCsBase.GetMaxRoundValue(dMax);
                    grcon.YLDataMin = MyCsBase.GetMinRoundValue(dMin);
                    break;
                case GraphDef.enumGridClass.Right:
                    dMax = 0.0;
                    dMin = 0.0;
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        hCh = grcon.RgYChannel[i];
                        if (i == 0)
                        {
                            dMax = MsrChannel.DataChannel[GChannelNo, hCh].DataMax;
                            dMin = MsrChannel.DataChannel[GChannelNo, hCh].DataMin;
                        }
                        else
                        {
                            if (dMax < MsrChannel.DataChannel[GChannelNo, hCh].DataMax)
                            {
                                dMax = MsrChannel.DataChannel[GChannelNo, hCh].DataMax;
                            }
                            if (dMin > MsrChannel.DataChannel[GChannelNo, hCh].DataMin)
                            {
                                dMin = MsrChannel.DataChannel[GChannelNo, hCh].DataMin;
                            }
                        }
                    }
                    grcon.YRDataMax = MyCsBase.GetMaxRoundValue(dMax);
                    grcon.YRDataMin = MyCsBase.GetMinRoundValue(dMin);
                    break;
                case GraphDef.enumGridClass.Bottom:
                    dMax = 0.0;
                    // n counts channels across both loops, so the first channel found on either
                    // axis seeds dMax. With no channels at all, dMax stays 0.0.
                    n = 0;
                    for (i = 0; i < grcon.LgYChannelNum; i++)
                    {
                        hCh = grcon.LgYChannel[i];
                        // DataNumMax × Interval is the x extent of the channel's buffer: 1000
                        // samples at an interval of 0.01 give 10.0 before rounding.
                        wdoubl = MsrChannel.DataChannel[GChannelNo, hCh].DataNumMax * MsrChannel.GDataChannel[GChannelNo].Interval;
                        if (n == 0)
                        {
                            dMax = wdoubl;
                        }
                        else
                        {
                            if (wdoubl > dMax)
                            {
                                dMax = wdoubl;
                            }
                        }
                        n++;
                    }
                    // Right-axis channels count towards the bottom range only when the right axis
                    // is enabled.
                    if (grcon.RgEnabled)
                    {
                        for (i = 0; i < grcon.RgYChannelNum; i++)
                        {
                            hCh = grcon.RgYChannel[i];
                            wdoubl = MsrChannel.DataChannel[GChannelNo, hCh].DataNumMax * MsrChannel.GDataChannel[GChannelNo].Interval;
                            if (n == 0)
                            {
                                dMax = wdoubl;
                            }
                            else
                            {
                                if (wdoubl > dMax)
                                {
                                    dMax = wdoubl;
                                }
                            }
                            n++;
                        }
                    }
                    grcon.XDataMax = MyCsBase.GetMaxRoundValue(dMax);
                    // The bottom data range always starts at 0, the position of the first sample.
                    grcon.XDataMin = 0.0;
                    // The date-time range starts at the group's StartTime and ends XDataMax
                    // seconds later, so XDataMax is treated as seconds here.
                    DateTime dtime = MsrChannel.GDataChannel[GChannelNo].StartTime;
                    grcon.XDateTimeMin = dtime;
                    grcon.XDateTimeMax = dtime.AddSeconds(grcon.XDataMax);
                    break;
            }
        }

        /// <summary>
        /// 画面表示データの上下限より、単位値と分割数を最適に設定する。
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        static public void SetGraphGridDivByDataMaxMin(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // Picks the division value and unit symbol for one axis from its data max and min; for
            // a DateTime bottom axis it picks a date-time division index instead. Log-mode axes
            // return before anything is written.
            double dMin, dMax, doubSymbl, dval;
            double dMax2;

            int gridType, mode, symbol, bDiv;
            DateTime dtMin, dtMax;
            TimeSpan ts;
            int dtdiv, symbol2;

            //初期設定
            gridType = 0;
            dMin = 0.0;
            dMax = 0.0;
            dtMin = DateTime.MinValue;
            dtMax = DateTime.MinValue;
            mode = 0;
            symbol = 0;
            doubSymbl = 0.0;
            bDiv = 0;
            dtdiv = 0;
            symbol2 = 0;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    // For the Y axes gridType stays 0; only the bottom axis reads BgType.
                    gridType = 0;
                    dMin = grcon.YLDataMin;
                    dMax = grcon.YLDataMax;
                    mode = (int)grcon.LgMode;
                    symbol = grcon.LgUnit;
                    bDiv = grcon.YDivNum;
                    break;
                case GraphDef.enumGridClass.Right:
                    gridType = 0;
                    dMin = grcon.YRDataMin;
                    dMax = grcon.YRDataMax;
                    mode = (int)grcon.RgMode;
                    symbol = grcon.RgUnit;
                    bDiv = grcon.YDivNum;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    gridType = (int)grcon.BgType;
                    dMin = grcon.XDataMin;
                    dMax = grcon.XDataMax;
                    dtMin = grcon.XDateTimeMin;
                    dtMax = grcon.XDateTimeMax;
                    mode = (int)grcon.BgMode;
                    symbol = grcon.BgUnit;
                    bDiv = grcon.XDivNum;
                    break;
            }

            //単位モードの時
            if (grid != GraphDef.enumGridClass.Bottom)//軸タイプに関係なく
            {
                if (mode == (int)GraphDef.enumGridMode.Linear)//リニアモード
                {
                    // Y axes are laid out symmetrically around zero, so the larger magnitude is
                    // spread over half the divisions. Max 7.3 and min −2 with YDivNum 4 give 7.3 /
                    // 2 = 3.65 per division, the figure passed to MsrUnit.GetUnitSymbolOverMin.
                    if (Math.Abs(dMax) > Math.Abs(dMin))
                    {
                        dval = Math.Abs(dMax);
                    }
                    else
                    {
                        dval = Math.Abs(dMin);
                    }
                    dMax2 = dval / (bDiv / 2.0);
                    symbol2 = 0;
                    doubSymbl = 0.0;
                    // MsrUnit.GetUnitSymbolOverMin returns the chosen unit symbol and division
                    // value through symbol2 and doubSymbl. Its boolean result is not used here.
                    MsrUnit.GetUnitSymbolOverMin(GChannelNo, symbol, dMax2, ref symbol2, ref doubSymbl);
                }
                else//それ以外
                {
                    // Log Y axes keep their current division settings; only the linear mode is
                    // recomputed.
                    return;
                }
            }
            else
            {
                if (gridType == (int)GraphDef.enumGridType.Unit)//Bottomの時 GridTypeUnitのとき
                {
                    if (mode == (int)GraphDef.enumGridMode.Linear)//リニアモード
                    {
                        // The bottom unit axis starts at 0, so the whole span is spread over all
                        // XDivNum divisions: 10.0 over 4 divisions asks for 2.5 per division.
                        dval = Math.Abs(dMax);
                        dMax2 = dval / bDiv;
                        symbol2 = 0;
                        doubSymbl = 0.0;
                        MsrUnit.GetUnitSymbolOverMin(GChannelNo, symbol, dMax2, ref symbol2, ref doubSymbl);
                    }
                    else//それ以外
                    {
                        return;
                    }
                }
                else//GridTypeDateTimeのとき
                {
                    // For a DateTime bottom axis, the span in seconds is divided by twice the
                    // division count. A 120-second span with XDivNum 4 asks for 15 seconds per
                    // division, and GetDateTimeDivOverMin returns the index of the division chosen
                    // for it.
                    ts = dtMax - dtMin;
                    dMax2 = ts.TotalSeconds / (bDiv * 2);
                    MyCsBase.GetDateTimeDivOverMin(dMax2, out dtdiv);
                }
            }

            //Grid分割数の設定

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    grcon.LgUnitSymbol = symbol2;
                    grcon.LgLinearDivValue = doubSymbl;
                    // The base is set to minus half the visible span, so zero sits at the centre.
                    // With 5 per division and YDivNum 4 the base is −10 and the axis runs up to
                    // +10.
                    grcon.LgLinearBaseValue = -grcon.LgLinearDivValue * grcon.YDivNum / 2;
                    break;
                case GraphDef.enumGridClass.Right:
                    grcon.RgUnitSymbol = symbol2;
                    grcon.RgLinearDivValue = doubSymbl;
                    grcon.RgLinearBaseValue = -grcon.RgLinearDivValue * grcon.YDivNum / 2;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    // All three bottom fields are written whichever BgType applies. On a Unit axis
                    // BgDateTimeDiv becomes 0; on a DateTime axis BgUnitSymbol and
                    // BgLinearDivValue become 0, because symbol2 and doubSymbl keep their initial
                    // zero.
                    grcon.BgUnitSymbol = symbol2;
                    grcon.BgLinearDivValue = doubSymbl;
                    grcon.BgDateTimeDiv = dtdiv;
                    break;
            }
        }

        /// <summary>
        /// データMaxMinの範囲内で、分割制御Itemを求め常設定する
        /// </summary>
        static public void SetGraphGridControlItemByDiv(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // Works out where the scrollable range starts and how many divisions it spans. It uses
            // the data max and min, the current division value, and a margin of half the visible
            // divisions on each side. divW goes in as the visible division count and comes out as
            // the total span written to the DataDivWidth field.
            double dMin, dMax;
            double gDiv, dstart, dstart2;
            double startValue;
            int divW;
            DateTime dtMin, dtMax;
            DateTime dtMax2;
            DateTime dtstart;
            TimeSpan ts;

            int wBgUnit, wBgUnitSymbol;
            int gridType = 0;
            GraphDef.enumGridMode mode = GraphDef.enumGridMode.Linear;

            //初期設定
            dMin = 0.0;
            dMax = 0.0;
            dtMin = DateTime.MinValue;
            dtMax = DateTime.MinValue;
            dstart = 0.0;
            startValue = 0.0;
            divW = 0;
            dtstart = DateTime.MinValue;
            dtMax2 = DateTime.MinValue;
            gDiv = 0.0;
            wBgUnit = 0;
            wBgUnitSymbol = 0;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    gridType = 0;
                    mode = grcon.LgMode;
                    dMin = grcon.YLDataMin;
                    dMax = grcon.YLDataMax;
                    wBgUnit = grcon.LgUnit;
                    wBgUnitSymbol = grcon.LgUnitSymbol;
                    // Division values are stored in the axis's display symbol.
                    // MsrUnit.GetDefValueFromSymbol converts them here to the default unit that
                    // the data max and min use.
                    gDiv = MsrUnit.GetDefValueFromSymbol(GChannelNo, wBgUnit, wBgUnitSymbol, grcon.LgLinearDivValue);
                    divW = grcon.YDivNum;
                    break;
                case GraphDef.enumGridClass.Right:
                    gridType = 0;
                    mode = grcon.RgMode;
                    dMin = grcon.YRDataMin;
                    dMax = grcon.YRDataMax;
                    wBgUnit = grcon.RgUnit;
                    wBgUnitSymbol = grcon.RgUnitSymbol;
                    gDiv = MsrUnit.GetDefValueFromSymbol(GChannelNo, wBgUnit, wBgUnitSymbol, grcon.RgLinearDivValue);
                    divW = grcon.YDivNum;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    gridType = (int)grcon.BgType;
                    mode = grcon.BgMode;
                    dMin = grcon.XDataMin;
                    dMax = grcon.XDataMax;
                    dtMin = grcon.XDateTimeMin;
                    dtMax = grcon.XDateTimeMax;
                    wBgUnit = grcon.BgUnit;
                    wBgUnitSymbol = grcon.BgUnitSymbol;
                    if (grcon.BgType == GraphDef.enumGridType.Unit)//リニア単位の場合
                    {
                        gDiv = MsrUnit.GetDefValueFromSymbol(GChannelNo, wBgUnit, wBgUnitSymbol, grcon.BgLinearDivValue);
                    }
                    else//時刻表示の場合
                    {
                        // A DateTime bottom axis takes the seconds per division of its date-time
                        // division index.
                        gDiv = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                    }
                    divW = grcon.XDivNum;
                    break;
            }

            //整数計算用
            if (gridType == 0)//Unit
            {
                if (mode == GraphDef.enumGridMode.Linear)//リニアモード
                {
                    // The data limits are rounded outwards to whole divisions, then widened by
                    // divW / 2 on each side, which is integer division (4 gives 2, 5 gives 2). Min
                    // −7, max 12 and gDiv 5 give −2 and 3, then −4 and 5, so startValue is −20 and
                    // the width is 9 divisions.
                    dstart = Math.Floor(dMin / gDiv);
                    dstart2 = Math.Ceiling(dMax / gDiv);

                    dstart -= (divW / 2);
                    dstart2 += (divW / 2);

                    // The bottom axis never starts before the first sample, so its left margin is
                    // cut off at division 0.
                    if ((grid == GraphDef.enumGridClass.Bottom) && (dstart < 0.0))
                    {
                        dstart = 0.0;
                    }

                    // Both ends are clamped to the int range, and the span is capped at
                    // int.MaxValue. This keeps the width within the (int) cast below, even for
                    // extreme data or a very small division.
                    if (dstart < int.MinValue)
                    {
                        dstart = int.MinValue;
                    }

                    if (dstart > int.MaxValue)
                    {
                        dstart = int.MaxValue;
                    }

                    if (dstart2 < int.MinValue)
                    {
                        dstart2 = int.MinValue;
                    }

                    if (dstart2 > int.MaxValue)
                    {
                        dstart2 = int.MaxValue;
                    }

                    //差が大きすぎたら、切り捨てる
                    if ((dstart2 - dstart) > int.MaxValue)
                    {
                        dstart2 = dstart + int.MaxValue;
                    }


                    // startValue is in default units, while the division count stays in whole
                    // divisions.
                    startValue = dstart * gDiv;

                    // A width of zero or less is stored as 0. The positioning methods then treat
                    // every position as out of range and reset the view to the range start.
                    if ((dstart2 - dstart) > 0.0)
                    {
                        divW = (int)(dstart2 - dstart);
                    }
                    else
                    {
                        divW = 0;
                    }
                }
                else//それ以外 log
                {
                    // The log branch converts the limits into display-symbol values and replaces
                    // zero or negative ones with MyCsBase.EXP_ZERODBL. Math.Log10 would give −∞ or
                    // NaN for those values.
                    dMin = MsrUnit.GetSymbolValueFromDef(GChannelNo, wBgUnit, wBgUnitSymbol, dMin);
                    dMax = MsrUnit.GetSymbolValueFromDef(GChannelNo, wBgUnit, wBgUnitSymbol, dMax);
                    if (dMin <= 0.0) dMin = MyCsBase.EXP_ZERODBL;
                    if (dMax <= 0.0) dMax = MyCsBase.EXP_ZERODBL;


                    // The limits become whole powers of ten: min 0.003 and max 250 give −3 and 3.
                    // With divW 4 the range becomes −5 to 5, so the start exponent is −5 and the
                    // width is 10 decades.
                    dstart = Math.Floor(Math.Log10(dMin));
                    dstart2 = Math.Ceiling(Math.Log10(dMax));

                    dstart -= (divW / 2);
                    dstart2 += (divW / 2);

                    if (dstart < int.MinValue)
                    {
                        dstart = int.MinValue;
                    }

                    if (dstart > int.MaxValue)
                    {
                        dstart = int.MaxValue;
                    }

                    if (dstart2 < int.MinValue)
                    {
                        dstart2 = int.MinValue;
                    }

                    if (dstart2 > int.MaxValue)
                    {
                        dstart2 = int.MaxValue;
                    }

                    //差が大きすぎたら、切り捨てる
                    if ((dstart2 - dstart) > int.MaxValue)
                    {
                        dstart2 = dstart + int.MaxValue;
                    }

                    startValue = dstart;

                    if ((dstart2 - dstart) > 0.0)
                    {
                        divW = (int)(dstart2 - dstart);
                    }
                    else
                    {
                        divW = 0;
                    }
                }
            }
            else//DateTime 固定
            {
                //分割制御で表示可能なマージンを求める
                double dWMargin = 0.0;

                // The DateTime branch adds a margin of half the visible divisions, in seconds:
                // 10-second divisions with XDivNum 4 give 20 s.
                dWMargin = gDiv * divW / 2.0;

                // Both ends are truncated to whole seconds by formatting without milliseconds and
                // parsing back. The start is not moved left; instead, twice the margin is added on
                // the right.
                dtstart = MyCsBase.GetDateTimeFromString(MyCsBase.GetDateTimeStringNoMsec(dtMin));

                dtMax2 = dtstart.AddSeconds(0);//開始位置の修正はしない
                dtstart = MyCsBase.GetDateTimeFromString(MyCsBase.GetDateTimeStringNoMsec(dtMax));
                ts = dtstart.AddSeconds(dWMargin * 2) - dtMax2;//右側にマージン

                // The width is the truncated span plus twice the margin, rounded up to whole
                // divisions: a 100-second span with a 20 s margin gives 140 s, or 14 divisions.
                dstart = Math.Ceiling(ts.TotalSeconds / gDiv);

                divW = (int)dstart;
            }

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    if (mode == GraphDef.enumGridMode.Linear)
                    {
                        grcon.YLDataLinearStart = startValue;
                    }
                    else
                    {
                        // Log starts are stored as int exponents through MyCsBase.ToInt.
                        grcon.YLDataLogStart = MyCsBase.ToInt(startValue);
                    }
                    grcon.YLDataDivWidth = divW;
                    break;
                case GraphDef.enumGridClass.Right:
                    if (mode == GraphDef.enumGridMode.Linear)
                    {
                        grcon.YRDataLinearStart = startValue;
                    }
                    else
                    {
                        grcon.YRDataLogStart = MyCsBase.ToInt(startValue);
                    }
                    grcon.YRDataDivWidth = divW;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (grcon.BgType == GraphDef.enumGridType.Unit)
                    {
                        if (mode == GraphDef.enumGridMode.Linear)
                        {
                            grcon.XDataLinearStart = startValue;
                        }
                        else
                        {
                            grcon.XDataLogStart = MyCsBase.ToInt(startValue);
                        }
                        grcon.XDataDivWidth = divW;
                    }
                    else
                    {
                        // For a DateTime bottom axis, the truncated first-sample time becomes the
                        // scroll range start. XDataDivWidth is shared by both bottom types.
                        grcon.XDataDateTimeStart = dtMax2;
                        grcon.XDataDivWidth = divW;
                    }
                    break;
            }
        }

        /// <summary>
        /// グリッドポジションを指定してグリッドを移動する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        static public void MoveGraphGridByPosition(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // Derives an axis's base value and centre from its current division position: base =
            // range start + position × division, and centre = base + half the visible divisions.
            // Start −20, 5 per division, position 3 and YDivNum 4 give base −5 and centre 5. The
            // scroll-bar handlers call this after changing the position.
            double GD, L, L2, ML;
            int gridType, bUnit, bUnit2, bStartPos, bShowN, bGridN;
            DateTime dt, dt2, dtMG;
            GraphDef.enumGridMode mode = GraphDef.enumGridMode.Linear;
            //初期設定
            GD = 0.0;
            bUnit = 0;
            bUnit2 = 0;
            gridType = 0;
            bGridN = 0;
            bStartPos = 0;
            L = 0.0;
            L2 = 0.0;
            ML = 0.0;
            bShowN = 0;
            dt = DateTime.MinValue;
            dt2 = DateTime.MinValue;
            dtMG = DateTime.MinValue;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    gridType = 0;
                    mode = grcon.LgMode;
                    bUnit = grcon.LgUnit;
                    bUnit2 = grcon.LgUnitSymbol;
                    // Division and base values are read in the display symbol and converted to
                    // default units, so they can be added to the range start. The result is
                    // converted back to the display symbol before it is stored.
                    GD = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearDivValue);
                    L = grcon.YLDataLinearStart;
                    bStartPos = grcon.YLDataLogStart;
                    bShowN = grcon.YDivNum;
                    bGridN = grcon.YLDataDivPos;
                    L2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearBaseValue);
                    ML = grcon.YLDataLinearMid;
                    break;
                case GraphDef.enumGridClass.Right:
                    gridType = 0;
                    mode = grcon.RgMode;
                    bUnit = grcon.RgUnit;
                    bUnit2 = grcon.RgUnitSymbol;
                    GD = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearDivValue);
                    L = grcon.YRDataLinearStart;
                    bStartPos = grcon.YRDataLogStart;
                    bShowN = grcon.YDivNum;
                    bGridN = grcon.YRDataDivPos;
                    L2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearBaseValue);
                    ML = grcon.YRDataLinearMid;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    bShowN = grcon.XDivNum;
                    if (grcon.BgType == GraphDef.enumGridType.Unit)//答え_ユニット
                    {
                        gridType = 0;
                        mode = grcon.BgMode;
                        bUnit = grcon.BgUnit;
                        bUnit2 = grcon.BgUnitSymbol;
                        GD = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearDivValue);
                        L = grcon.XDataLinearStart;
                        bStartPos = grcon.XDataLogStart;
                        bGridN = grcon.XDataDivPos;
                        L2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearBaseValue);
                        ML = grcon.XDataLinearMid;
                    }
                    else//答えが時刻表示
                    {
                        gridType = 1;
                        GD = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                        dt = grcon.XDataDateTimeStart;
                        bGridN = grcon.XDataDivPos;
                        dt2 = grcon.BgDateTimeBaseValue;
                        dtMG = grcon.XDataDateTimeMid;
                    }
                    break;
            }

            //Lに計算結果を求める
            if (gridType == 0)//Unit
            {
                if (mode == GraphDef.enumGridMode.Linear)//リニアモード
                {
                    L2 = L + (GD * bGridN);
                    ML = L2 + (GD * bShowN / 2.0);
                }
                else//それ以外
                {
                    // For a log axis the base is an exponent: start exponent −5 at position 2
                    // gives base exponent −3. No centre value is kept for log axes.
                    L2 = bStartPos + bGridN;
                }
            }
            else//DateTime 固定
            {
                // Date-time positions count divisions in seconds from XDataDateTimeStart.
                // 10-second divisions at position 6 put the base 60 s after the range start, and
                // the centre half the visible span after that.
                dt2 = dt.AddSeconds(GD * bGridN);
                dtMG = dt2.AddSeconds(GD * bShowN / 2.0);//中央ポイント
            }

            //結果をグラフコンフィグに書き込む
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    if (mode == GraphDef.enumGridMode.Linear)
                    {
                        grcon.LgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, L2);
                        grcon.YLDataLinearMid = ML;
                    }
                    else
                    {
                        grcon.LgLogBaseValue = MyCsBase.ToInt(L2);
                    }
                    break;
                case GraphDef.enumGridClass.Right:
                    if (mode == GraphDef.enumGridMode.Linear)
                    {
                        grcon.RgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, L2);
                        grcon.YRDataLinearMid = ML;
                    }
                    else
                    {
                        grcon.RgLogBaseValue = MyCsBase.ToInt(L2);
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (gridType == 0)
                    {
                        if (mode == GraphDef.enumGridMode.Linear)
                        {
                            grcon.BgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, L2);
                            grcon.XDataLinearMid = ML;
                        }
                        else
                        {
                            grcon.BgLogBaseValue = MyCsBase.ToInt(L2);
                        }
                    }
                    else
                    {
                        grcon.BgDateTimeBaseValue = dt2;
                        grcon.XDataDateTimeMid = dtMG;
                    }
                    break;
            }
        }

        /// <summary>
        /// グリッド分割の最上部にグリッドを移動する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        static public void SetGraphGridTopPosition(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // Resets the axis to position 0, the start of its scroll range, then rebuilds the base
            // and centre through MoveGraphGridByPosition.
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    grcon.YLDataDivPos = 0;
                    break;
                case GraphDef.enumGridClass.Right:
                    grcon.YRDataDivPos = 0;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    // For the bottom axis, the date-time range start is also reset to the group's
                    // StartTime, which drops the whole-second truncation that
                    // SetGraphGridControlItemByDiv applied.
                    grcon.XDataDateTimeStart = MsrChannel.GDataChannel[GChannelNo].StartTime;
                    grcon.XDataDivPos = 0;
                    break;
            }
            MoveGraphGridByPosition(ref grcon, GChannelNo, grid);
        }

        /// <summary>
        /// 内部リファレンスを使用して中間値をそのままにして表示グリッドを移動する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        static public void MoveGraphGridByInternalMid(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // mdmode 0 makes MoveGraphGridByMid use the centre already stored in the config, so
            // the grid is re-snapped around the current view. The two value arguments are then
            // ignored.
            MoveGraphGridByMid(ref grcon, GChannelNo, grid, 0, 0.0, DateTime.MinValue);
        }

        /// <summary>
        /// 指定の中心値に従ってグリッドを移動する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        /// <param name="setmidd"></param>
        /// <param name="setdtmidd"></param>
        static public void MoveGraphGridBySetValueMid(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid, double setmidd, DateTime setdtmidd)
        {
            // mdmode 1 centres the view on setmidd, or on setdtmidd for a DateTime bottom axis.
            // Only the value matching the axis type is read.
            MoveGraphGridByMid(ref grcon, GChannelNo, grid, 1, setmidd, setdtmidd);
        }

        /// <summary>
        /// 分割単位の整数倍の区切りか、指定の中心位置
        /// に従ってグリッドを移動する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        /// <param name="mdmode"></param>
        /// <param name="setmidd"></param>
        /// <param name="setdtmidd"></param>
        static public void MoveGraphGridByMid(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid
            , int mdmode, double setmidd, DateTime setdtmidd)
        {

            // Places the visible window so its centre is as close as possible to the requested
            // centre, while its base stays on a whole division from the range start. In this
            // method bGridN holds the total division width and bShowN the position, the reverse of
            // their use elsewhere. The Y branches read only the linear fields and do not check
            // LgMode or RgMode.
            double d, d1, d2, dMidd, d3, d4;
            int gridType, bUnit, bUnit2, bShowN, bGridN;
            double hMax;
            DateTime dtMin, dtMax, dtMidd;
            TimeSpan ts;

            //初期設定
            d = 0.0;
            d1 = 0.0;
            d2 = 0.0;
            dMidd = 0.0;
            bGridN = 0;
            bShowN = 0;
            bUnit = 0;
            bUnit2 = 0;
            hMax = 0.0;
            d3 = 0.0;
            d4 = 0.0;
            gridType = 0;
            dtMin = DateTime.MinValue;
            dtMax = DateTime.MinValue;
            dtMidd = DateTime.MinValue;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    gridType = 0;//ユニット
                    bUnit = grcon.LgUnit;
                    bUnit2 = grcon.LgUnitSymbol;
                    d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearDivValue);
                    d1 = grcon.YLDataLinearStart;
                    d4 = grcon.YDivNum;
                    bGridN = grcon.YLDataDivWidth;
                    bShowN = grcon.YLDataDivPos;
                    d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearBaseValue);
                    if (mdmode == 0)
                    {
                        dMidd = grcon.YLDataLinearMid;
                    }
                    else
                    {
                        dMidd = setmidd;
                    }
                    break;
                case GraphDef.enumGridClass.Right:
                    gridType = 0;//ユニット
                    bUnit = grcon.RgUnit;
                    bUnit2 = grcon.RgUnitSymbol;
                    d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearDivValue);
                    d1 = grcon.YRDataLinearStart;
                    d4 = grcon.YDivNum;
                    bGridN = grcon.YRDataDivWidth;
                    bShowN = grcon.YRDataDivPos;
                    d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearBaseValue);
                    if (mdmode == 0)
                    {
                        dMidd = grcon.YRDataLinearMid;
                    }
                    else
                    {
                        dMidd = setmidd;
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    d4 = grcon.XDivNum;
                    bGridN = grcon.XDataDivWidth;
                    if (grcon.BgType == GraphDef.enumGridType.Unit)//答え_ユニット
                    {
                        gridType = 0;//ユニット
                        bUnit = grcon.BgUnit;
                        bUnit2 = grcon.BgUnitSymbol;
                        d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearDivValue);
                        d1 = grcon.XDataLinearStart;
                        bShowN = grcon.XDataDivPos;
                        d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearBaseValue);
                        if (mdmode == 0)
                        {
                            dMidd = grcon.XDataLinearMid;
                        }
                        else
                        {
                            dMidd = setmidd;
                        }
                    }
                    else//答えが時刻表示
                    {
                        gridType = 1;
                        d = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                        dtMin = grcon.XDataDateTimeStart;
                        bShowN = grcon.XDataDivPos;
                        dtMax = grcon.BgDateTimeBaseValue;
                        if (mdmode == 0)
                        {
                            dtMidd = grcon.XDataDateTimeMid;
                        }
                        else
                        {
                            dtMidd = setdtmidd;
                        }
                    }
                    break;
            }

            //分割単位の整数倍の区切りか、指定の中心位置にグリッドを移動する
            if (gridType == 0)//ユニット
            {
                if (grid != GraphDef.enumGridClass.Bottom)//ユニット_Y軸
                {
                    // Snapping works like this: base = centre − half the visible span, rounded to
                    // whole divisions from the start. With start −20, 5 per division, YDivNum 4
                    // and requested centre 3: the base is −7, (−7 + 20) / 5 = 2.6 rounds to 3, so
                    // the base becomes −5, the centre 5 and the position 3.
                    d2 = dMidd - (d * d4 / 2.0);
                    d3 = Math.Round((d2 - d1) / d);
                    d2 = d1 + (d * d3);
                    dMidd = d2 + (d * d4 / 2.0);
                    bShowN = (int)d3;
                }
                else//Bottom
                {
                    //中央位置を求め、その位置が最大値以下になるようにする
                    hMax = MsrChannel.GDataChannel[GChannelNo].Interval * (MsrChannel.DataChannel[GChannelNo, 0].DataNum - 1);
                    if (hMax < dMidd)
                    {
                        d2 = hMax - (d * d4 / 2.0);
                        d3 = Math.Round((d2 - d1) / d);
                        d2 = d1 + (d * d3);
                        dMidd = d2 + (d * d4 / 2.0);
                        bShowN = (int)d3;
                    }
                    else
                    {
                        d2 = dMidd - (d * d4 / 2.0);
                        d3 = Math.Round((d2 - d1) / d);
                        d2 = d1 + (d * d3);
                        dMidd = d2 + (d * d4 / 2.0);
                        bShowN = (int)d3;
                    }
                }
            }
            else
            {
                //日付
                dtMax = dtMidd.AddSeconds(-(d * d4) / 2);//d4は分割数
                ts = dtMax - dtMin;
                d2 = Math.Round((ts.TotalSeconds / d));
                dtMax = dtMin.AddSeconds(d * d2);
                dtMidd = dtMax.AddSeconds(d * d4 / 2.0);//centerを求める
                bShowN = (int)d2;
            }

            //頭出し位置が正常かどうかを判定する
            if (!((0 <= bShowN) && (bShowN <= (bGridN - d4))))
            {
                bShowN = 0;
                if (gridType == 0)//ユニット
                {
                    d2 = d1 + (d * bShowN);
                    dMidd = d2 + (d * d4 / 2.0);
                }
                else
                {
                    //日付
                    dtMax = dtMin.AddSeconds(d * bShowN);
                    dtMidd = dtMax.AddSeconds(d * d4 / 2.0);//centerを求める
                }
            }

            //表示位置をコンフィグに書き出す
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    if (gridType == 0)//ユニット
                    {
                        grcon.YLDataDivPos = bShowN;
                        // Base values are converted back into the display symbol. The centre stays
                        // in default units, the form in which MoveGraphGridByMid reads it with
                        // mdmode 0.
                        grcon.LgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                        grcon.YLDataLinearMid = dMidd;
                    }
                    else
                    {
                        grcon.YLDataDivPos = bShowN;
                    }
                    break;
                case GraphDef.enumGridClass.Right:
                    if (gridType == 0)//ユニット
                    {
                        grcon.YRDataDivPos = bShowN;
                        grcon.RgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                        grcon.YRDataLinearMid = dMidd;
                    }
                    else
                    {
                        grcon.YRDataDivPos = bShowN;
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (grcon.BgType == GraphDef.enumGridType.Unit)
                    {
                        grcon.XDataDivPos = bShowN;
                        grcon.BgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                        grcon.XDataLinearMid = dMidd;
                    }
                    else
                    {
                        grcon.XDataDivPos = bShowN;
                        grcon.BgDateTimeBaseValue = dtMax;
                        grcon.XDataDateTimeMid = dtMidd;
                    }
                    break;
            }
        }

        /// <summary>
        /// 内部の基準値を元に中心点を設定しグリッドをクリッピングする
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="grid"></param>
        static public void MoveNearPositionGraphGridByInternalBase(ref GraphDef.stGraphConfig grcon, int GChannelNo, GraphDef.enumGridClass grid)
        {
            // The reverse of MoveGraphGridByPosition: starts from the stored base value, derives
            // the division position and centre from it, then clips. With start −20 and 5 per
            // division, a base of −10 gives position 2 and, with YDivNum 4, centre 0. A base of
            // −30 gives −2, is clipped to 0, and the base is reset to −20.
            double d = 0.0;
            double d1 = d, d2 = d, d4 = d, d8 = d, d9 = d;

            int bGridN = 0, bUnit = 0, bUnit2 = 0;
            int n = bGridN, n1 = bGridN, n2 = bGridN;
            DateTime dt = DateTime.MinValue;
            DateTime dtMin = dt, dtMax = dt, dt4 = dt;
            TimeSpan ts = TimeSpan.MinValue;
            GraphDef.enumGridMode mode = GraphDef.enumGridMode.Linear;
            bool baseReset = false;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    n = 0;//ユニット
                    mode = grcon.LgMode;
                    bUnit = grcon.LgUnit;
                    bUnit2 = grcon.LgUnitSymbol;
                    d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearDivValue);
                    d1 = grcon.YLDataLinearStart;
                    n1 = grcon.YLDataLogStart;
                    d4 = grcon.YLDataDivWidth;
                    d9 = grcon.YDivNum;
                    bGridN = grcon.YLDataDivPos;
                    d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.LgLinearBaseValue);
                    n2 = grcon.LgLogBaseValue;
                    d8 = grcon.YLDataLinearMid;
                    break;
                case GraphDef.enumGridClass.Right:
                    n = 0;//ユニット
                    mode = grcon.RgMode;
                    bUnit = grcon.RgUnit;
                    bUnit2 = grcon.RgUnitSymbol;
                    d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearDivValue);
                    d1 = grcon.YRDataLinearStart;
                    n1 = grcon.YRDataLogStart;
                    d4 = grcon.YRDataDivWidth;
                    d9 = grcon.YDivNum;
                    bGridN = grcon.YRDataDivPos;
                    d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.RgLinearBaseValue);
                    n2 = grcon.RgLogBaseValue;
                    d8 = grcon.YRDataLinearMid;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    d9 = grcon.XDivNum;
                    if (grcon.BgType == GraphDef.enumGridType.Unit)//答え_ユニット
                    {
                        n = 0;//ユニット
                        mode = grcon.BgMode;
                        bUnit = grcon.BgUnit;
                        bUnit2 = grcon.BgUnitSymbol;
                        d = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearDivValue);
                        d1 = grcon.XDataLinearStart;
                        n1 = grcon.XDataLogStart;
                        d4 = grcon.XDataDivWidth;
                        bGridN = grcon.XDataDivPos;
                        d2 = MsrUnit.GetDefValueFromSymbol(GChannelNo, bUnit, bUnit2, grcon.BgLinearBaseValue);
                        n2 = grcon.BgLogBaseValue;
                        d8 = grcon.XDataLinearMid;
                    }
                    else//答えが時刻表示
                    {
                        n = 1;
                        d = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                        dtMin = grcon.XDataDateTimeStart;
                        d4 = grcon.XDataDivWidth;
                        bGridN = grcon.XDataDivPos;
                        dtMax = grcon.BgDateTimeBaseValue;
                        dt4 = grcon.XDataDateTimeMid;
                    }
                    break;
            }

            //中心値を求める
            if (n == 0)
            {
                if (mode == GraphDef.enumGridMode.Linear)//リニア
                {
                    d8 = d2 + (d * d9 / 2.0);
                    // Rounding absorbs floating-point error, so a base lying two divisions above
                    // the start gives exactly position 2.
                    bGridN = (int)Math.Round((d2 - d1) / d);
                }
                else//それ以外
                {
                    // For log axes the position is simply the base exponent minus the start
                    // exponent: −3 − (−5) = 2.
                    bGridN = n2 - n1;
                }
            }
            else
            {
                // The date-time centre is taken from the stored base before clipping. If clipping
                // happens, it is recomputed from the range start below.
                dt4 = dtMax.AddSeconds(d * d9 / 2.0);
                ts = dtMax - dtMin;
                bGridN = (int)Math.Round(ts.TotalSeconds / d);
            }

            //正常かどうかを判定する
            if (!((0 <= bGridN) && (bGridN <= (d4 - d9))))
            {
                // Positions outside 0 to width − visible, for example a base left over from a
                // different data set, fall back to position 0 with the base moved to the range
                // start. baseReset records this, because base values are written back only in that
                // case.
                bGridN = 0;
                baseReset = true;

                if (n == 0)
                {
                    if (mode == GraphDef.enumGridMode.Linear)
                    {
                        d2 = d1 + (d * bGridN);
                        d8 = d2 + (d * d9 / 2.0);
                    }
                    else
                    {
                        n2 = n1 + bGridN;
                    }
                }
                else
                {
                    dtMax = dtMin.AddSeconds(d * (bGridN));
                    dt4 = dtMax.AddSeconds(d * d9 / 2.0);//centerを求める
                }
            }

            //基準値はクリッピングしたときのみ書き出す
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    if (n == 0)
                    {
                        if (mode == GraphDef.enumGridMode.Linear)
                        {
                            grcon.YLDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.LgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                            }
                            grcon.YLDataLinearMid = d8;
                        }
                        else
                        {
                            grcon.YLDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.LgLogBaseValue = n2;
                            }
                        }
                    }
                    else
                    {
                        grcon.YLDataDivPos = bGridN;
                    }
                    break;
                case GraphDef.enumGridClass.Right:
                    if (n == 0)
                    {
                        if (mode == GraphDef.enumGridMode.Linear)
                        {
                            grcon.YRDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.RgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                            }
                            grcon.YRDataLinearMid = d8;
                        }
                        else
                        {
                            grcon.YRDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.RgLogBaseValue = n2;
                            }
                        }
                    }
                    else
                    {
                        grcon.YRDataDivPos = bGridN;
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (grcon.BgType == GraphDef.enumGridType.Unit)
                    {
                        if (mode == GraphDef.enumGridMode.Linear)
                        {
                            grcon.XDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.BgLinearBaseValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, bUnit, bUnit2, d2);
                            }
                            grcon.XDataLinearMid = d8;
                        }
                        else
                        {
                            grcon.XDataDivPos = bGridN;
                            if (baseReset)
                            {
                                grcon.BgLogBaseValue = n2;
                            }
                        }
                    }
                    else
                    {
                        grcon.XDataDivPos = bGridN;
                        if (baseReset)
                        {
                            grcon.BgDateTimeBaseValue = dtMax;
                        }
                        // The centre is always written for linear and date-time axes, whether or
                        // not the base was reset.
                        grcon.XDataDateTimeMid = dt4;
                    }
                    break;
            }
        }

        /// <summary>
        /// グリッダーの描画をすべてリセットする
        /// </summary>
        /// <param name="grcon"></param>
        static public void ResetDrawGraph(ref GraphDef.stGraphConfig grcon)
        {
            // Sets LastDispPos of every used draw slot back to 0, so drawing restarts from the
            // beginning. Right-axis slots are reset only when the right axis is enabled. The loop
            // bounds are the slot counts, so slots beyond LgYChannelNum or RgYChannelNum keep
            // their values.
            int i;

            for (i = 0; i < grcon.LgYChannelNum; i++)
            {
                grcon.LChannnelDraw[i].LastDispPos = 0;
            }

            if (grcon.RgEnabled)
            {
                for (i = 0; i < grcon.RgYChannelNum; i++)
                {
                    grcon.RChannnelDraw[i].LastDispPos = 0;
                }
            }
        }

        /// <summary>
        /// 右端に自動的に時間スクロールで表示する
        /// </summary>
        /// <param name="grcon"></param>
        /// <returns></returns>
        static public bool AutoScrollGraphXpos(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            // Scrolls the bottom axis so the newest data is visible. d is the x extent of the
            // longest current buffer, DataNum × Interval, over the plotted channels, counting
            // right-axis channels only when that axis is enabled. Returns false when there are no
            // channels or the view already reaches past the data end, and true after moving the
            // position.
            int i, hCh;
            int n = 0;
            int i2;

            double wd;
            double d = 0.0;

            for (i = 0; i < grcon.LgYChannelNum; i++)
            {
                hCh = grcon.LgYChannel[i];
                wd = MsrChannel.DataChannel[GChannelNo, hCh].DataNum * MsrChannel.GDataChannel[GChannelNo].Interval;

                if (n == 0)
                {
                    d = wd;
                }
                else
                {
                    if (wd > d)
                    {
                        d = wd;
                    }
                }
                n++;
            }

            if (grcon.RgEnabled)
            {                
                for (i = 0; i < grcon.RgYChannelNum; i++)
                {
                    hCh = grcon.RgYChannel[i];
                    wd = MsrChannel.DataChannel[GChannelNo, hCh].DataNum * MsrChannel.GDataChannel[GChannelNo].Interval;

                    if (n == 0)
                    {
                        d = wd;
                    }
                    else
                    {
                        if (wd > d)
                        {
                            d = wd;
                        }
                    }
                    n++;
                }
            }

            // With no channel on either axis there is no extent to follow, so the position is left
            // as it is.
            if (n == 0)
            {
                return false;
            }

            double dt;
            if (grcon.BgType == GraphDef.enumGridType.Unit)
            {
                dt = MsrUnit.GetDefValueFromSymbol(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol, grcon.BgLinearDivValue);
                // i2 is the number of whole divisions from the range start to the data end: start
                // 0, 1 per division and d 12.5 give 12.
                wd = Math.Floor((d - grcon.XDataLinearStart) / dt);
                if (wd > int.MaxValue)
                {
                    wd = int.MaxValue;
                }
                if (wd < int.MinValue)
                {
                    wd = int.MinValue;
                }
                i2 = (int)wd;

                // The view is left alone while its right edge, position + XDivNum, lies past the
                // data end. At position 5 with XDivNum 4 the edge is 9, short of 12, so the view
                // scrolls.
                if ((grcon.XDataDivPos + grcon.XDivNum) > i2)
                {
                    return false;
                }

                // The new position puts the data end in the middle of the view: 12 − 4 / 2 = 10.
                // Only XDataDivPos changes; the base and centre values are derived from it by
                // MoveGraphGridByPosition.
                grcon.XDataDivPos = i2 - (grcon.XDivNum / 2);
            }
            else
            {
                dt = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                // In date-time mode, d is divided by the seconds per division without subtracting
                // a start, so the division count is measured from the first sample.
                wd = Math.Floor((d) / dt);
                if (wd > int.MaxValue)
                {
                    wd = int.MaxValue;
                }
                if (wd < int.MinValue)
                {
                    wd = int.MinValue;
                }
                i2 = (int)wd;

                if ((grcon.XDataDivPos + grcon.XDivNum) > i2)
                {
                    return false;
                }

                grcon.XDataDivPos = i2 - (grcon.XDivNum / 2);
            }

            return true;
        }


        #region スクロールバーの更新

        /// <summary>
        /// 時間スクロールバーの更新
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="hs"></param>
        static public void UpdateTimeScrollBarByInternalPos(ref GraphDef.stGraphConfig grcon, HScrollBar hs)
        {
            // Shows the bar only when the range is wider than the view. With LargeChange 1 a
            // WinForms scroll bar can reach Maximum, so Value runs from 0 to width − visible, one
            // step per division position; width 14 and XDivNum 4 give 0–10.
            if (grcon.XDataDivWidth > grcon.XDivNum)
            {
                hs.Visible = true;
                hs.Maximum = grcon.XDataDivWidth - grcon.XDivNum;
                hs.LargeChange = 1;
                // The stored position is clipped into the bar's range before assignment, because
                // WinForms throws when Value is set outside Minimum to Maximum.
                int i = MyCsBase.GetClipDataInt(0, grcon.XDataDivPos, hs.Maximum);
                hs.Value = i;
            }
            else
            {
                // When the whole range fits, the bar is reset to 0, but its Visible state is left
                // as it was.
                hs.Maximum = 1;
                hs.LargeChange = 1;
                hs.Value = 0;
            }
        }
        /// <summary>
        /// 時間スクロールバーのスクロール処理
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="pos"></param>
        static public void ScrollTimeScrollBar(ref GraphDef.stGraphConfig grcon, int GChannelNo, int pos)
        {
            // The bar value is used directly as the division position. The base and centre of the
            // bottom axis follow through MoveGraphGridByPosition.
            grcon.XDataDivPos = pos;
            MoveGraphGridByPosition(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
        }

        /// <summary>
        /// 左Y軸スクロールバーの更新
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="vs"></param>
        static public void UpdateAmplitudeScrollBarByInternalPos(ref GraphDef.stGraphConfig grcon, VScrollBar vs)
        {
            // Shows the bar only when the left range is wider than the visible divisions, with one
            // value step per division position.
            if (grcon.YLDataDivWidth > grcon.YDivNum)
            {
                vs.Visible = true;
                vs.Maximum = grcon.YLDataDivWidth - grcon.YDivNum;
                vs.LargeChange = 1;

                // Vertical bar values grow downwards while positions grow upwards, so the value is
                // inverted. Width 9 and YDivNum 4 give Maximum 5, and position 2 shows as value 3,
                // which puts the top of the bar at the highest part of the range.
                int i = vs.Maximum - grcon.YLDataDivPos;
                i = MyCsBase.GetClipDataInt(0, i, vs.Maximum);

                vs.Value = i;
            }
            else
            {
                // The bar is hidden when the whole left range fits in view.
                vs.Visible = false;
            }
        }

        /// <summary>
        /// 左Y軸スクロールバーの処理
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="vs"></param>
        /// <param name="pos"></param>
        static public void ScrollAmplitudeScrollBar(ref GraphDef.stGraphConfig grcon, int GChannelNo, VScrollBar vs, int pos)
        {
            // Inverse of the mapping in UpdateAmplitudeScrollBarByInternalPos: value 3 with
            // Maximum 5 gives position 2. Only the left axis is moved.
            grcon.YLDataDivPos = vs.Maximum - pos;
            MoveGraphGridByPosition(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);
        }

        /// <summary>
        /// カーソルの設定
        /// </summary>
        static public void SetupGraphCursorOfGraphCtrl(ref GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            // For time axes, CursorMax becomes the largest DataNumMax among the plotted channels,
            // so cursor positions index samples 0 to CursorMax − 1, and both cursors go back to
            // sample 0. XY axes get CursorMax 0, which the cursor bar treats as no data.
            if (grcon.BgXChannelNum == 0)//時間単位の場合
            {
                int max = 0;
                int i, gch;

                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    gch = grcon.LgYChannel[i];
                    if (MsrChannel.DataChannel[GChannelNo, gch].DataNumMax > max)
                    {
                        max = MsrChannel.DataChannel[GChannelNo, gch].DataNumMax;
                    }
                }

                if (grcon.RgEnabled)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        gch = grcon.RgYChannel[i];
                        if (MsrChannel.DataChannel[GChannelNo, gch].DataNumMax > max)
                        {
                            max = MsrChannel.DataChannel[GChannelNo, gch].DataNumMax;
                        }
                    }
                }

                grcon.CursorMax = max;
                grcon.CursorPosition1 = 0;
                grcon.CursorPosition2 = 0;
            }
            else
            {
                grcon.CursorMax = 0;
                grcon.CursorPosition1 = 0;
                grcon.CursorPosition2 = 0;
            }
        }

        /// <summary>
        /// カーソルスクロールバーの更新
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="hs"></param>
        /// <param name="cursorNo"></param>
        static public void UpdateGraphCursorScrollBarByInternalPos(ref GraphDef.stGraphConfig grcon, HScrollBar hs, int cursorNo)
        {
            // With no samples, the bar is reduced to Maximum 0 and Value 0, and its visibility is
            // left unchanged.
            if (grcon.CursorMax <= 0)
            {
                hs.Maximum = 0;
                hs.LargeChange = 1;
                hs.Value = 0;
                return;
            }

            hs.Visible = true;
            // Maximum is CursorMax − 1 with LargeChange 1, so the reachable values are exactly the
            // sample indices. WinForms rejects a Value outside Minimum to Maximum with an
            // exception, so the cursor positions must stay below CursorMax.
            hs.Maximum = grcon.CursorMax - 1;
            hs.LargeChange = 1;

            // cursorNo 0 selects the first cursor; any other value selects the second.
            if (cursorNo == 0)
            {
                hs.Value = grcon.CursorPosition1;
            }
            else
            {
                hs.Value = grcon.CursorPosition2;
            }
        }

        /// <summary>
        /// カーソルスクロールバーの処理　データはGraphに対応
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="cursorNo"></param>
        /// <param name="pos"></param>
        static public void ScrollGraphCursorScrollBar(ref GraphDef.stGraphConfig grcon, int cursorNo, int pos)
        {
            // Stores the bar value as a sample index. No clipping is done here; the scroll bar's
            // own range bounds the value.
            if (cursorNo == 0)
            {
                grcon.CursorPosition1 = pos;
            }
            else
            {
                grcon.CursorPosition2 = pos;
            }
        }

        /// <summary>
        /// 一つのDsで頭出し
        /// </summary>
        static public void SetupGraphCursorOfGraphCtrlByDsHandle(int dsHandle, int gpIndex)
        {
            int i;
            // Same channel-group lookup and graph loop as AutoRangeGPanelConfigByChannelData, but
            // only the cursors are reset; the axis ranges are kept.
            int cgHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;
            int i2 = gpIndex;

            for (i = 0; i < MsrChannel.GDataChannel[cgHandle].ChannelNum; i++)
            {
                SetupGraphCursorOfGraphCtrl(ref GraphConfig[i2, i], cgHandle);
            }
        }
        #endregion
        #region カーソルのステータスを求める

        /// <summary>
        /// カーソル表示タイムステータスを取得する
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="cursorPos1Info"></param>
        /// <param name="cursorPos2Info"></param>
        /// <param name="dxInfo"></param>
        /// <returns></returns>
        public static bool GetGraphCursorTimeInfo(GraphDef.stGraphConfig grcon, int GChannelNo,
            out string cursorPos1Info, out string cursorPos2Info, out string dxInfo)
        {
            // Builds the cursor 1, cursor 2 and difference strings for the bottom axis. The
            // outputs are cleared first, so every false return leaves them empty; XY graphs return
            // false.
            cursorPos1Info = "";
            cursorPos2Info = "";
            dxInfo = "";

            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }

            if (grcon.LgYChannelNum < 0)
            {
                return false;
            }

            int ych = grcon.LgYChannel[0];

            Int64 wcur1 = grcon.CursorPosition1;
            // Cursor positions are sample indices, so the x value is index × Interval: index 250
            // at an interval of 0.002 gives 0.5.
            double dCursor1 = wcur1 * MsrChannel.GDataChannel[GChannelNo].Interval;//表示データ量がカーソル位置

            Int64 wcur2 = grcon.CursorPosition2;
            double dCursor2 = wcur2 * MsrChannel.GDataChannel[GChannelNo].Interval;
            double dX, dX2;

            // CgType 0 marks a time-based group. Any other value is labelled in Hz, with Interval
            // taken as the frequency step per index.
            if (MsrChannel.GDataChannel[GChannelNo].CgType == 0)//時間軸
            {
                int unit, symbol;

                if (grcon.BgType == GraphDef.enumGridType.Unit)
                {
                    unit = grcon.BgUnit;
                    symbol = grcon.BgUnitSymbol;

                    // On a unit bottom axis, the x values are converted into the axis's display
                    // symbol and formatted with three decimals, followed by the symbol name. The
                    // difference, cursor 2 − cursor 1, can be negative.
                    dX = MsrUnit.GetSymbolValueFromDef(GChannelNo, unit, symbol, dCursor1);
                    cursorPos1Info = dX.ToString("#0.000") + MsrUnit.GetSymbolName(GChannelNo, unit, symbol);

                    dX2 = MsrUnit.GetSymbolValueFromDef(GChannelNo, unit, symbol, dCursor2);
                    cursorPos2Info = dX2.ToString("#0.000") + MsrUnit.GetSymbolName(GChannelNo, unit, symbol);

                    dxInfo = (dX2 - dX).ToString("#0.000") + MsrUnit.GetSymbolName(GChannelNo, unit, symbol);
                }
                else//日時表記
                {
                    // On a DateTime axis, each cursor is shown as StartTime plus its offset in
                    // seconds. The difference is shown as a time string from
                    // MyCsBase.GetTimeStringFromSec.
                    DateTime dt = MsrChannel.GDataChannel[GChannelNo].StartTime.AddSeconds(dCursor1);
                    cursorPos1Info = MyCsBase.GetDateTimeString(dt);
                    dt = MsrChannel.GDataChannel[GChannelNo].StartTime.AddSeconds(dCursor2);
                    cursorPos2Info = MyCsBase.GetDateTimeString(dt);
                    dxInfo = MyCsBase.GetTimeStringFromSec(dCursor2 - dCursor1);
                }
            }
            else//周波数解析
            {
                // Frequency values are shown unconverted, with at least one integer digit and
                // three decimals.
                dX = dCursor1;
                cursorPos1Info = dX.ToString("#####0.000") + "Hz";
                dX2 = dCursor2;
                cursorPos2Info = dX2.ToString("#####0.000") + "Hz";
                dxInfo = (dX2 - dX).ToString("#####0.000") + "Hz";
            }

            return true;
        }

        /// <summary>
        /// GraphControlのカーソル位置の統計値のテキストを求める
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <returns></returns>
        public static string GetGraphCursolInfo(GraphDef.stGraphConfig grcon, int GChannelNo)
        {
            // Builds a text table of cursor values and statistics. The 34×8 array holds one row
            // per entry (labels, time, then one row per channel) with eight fields per row. The
            // output is transposed, so each printed line shows one field across all entries. XY
            // graphs get an empty string.
            int i, ych, i2;
            string[,] infoarray = new string[34, 8];
            string dt, data, max2, avg, min, sigma, ss2;
            string curinfo = "";
            string sp4;

            if (grcon.BgXChannelNum > 0)//XY表示の場合
            {
                return curinfo;//空文字列
            }

            for (i2 = 0; i2 < 8; i2++)
            {
                for (i = 0; i < 34; i++)
                {
                    infoarray[i, i2] = "";
                }
            }

            // Row 0 holds the field labels, each prefixed with eight spaces; row 1 holds the time
            // values.
            sp4 = "        ";
            infoarray[0, 0] = sp4 + "    ";
            infoarray[0, 1] = sp4 + "CsrL:";
            infoarray[0, 2] = sp4 + "CsrR:";
            infoarray[0, 3] = sp4 + "d   :";
            infoarray[0, 4] = sp4 + "Max :";
            infoarray[0, 5] = sp4 + "Avg :";
            infoarray[0, 6] = sp4 + "Min :";
            infoarray[0, 7] = sp4 + "σ  :";

            switch (grcon.BgType)
            {
                case GraphDef.enumGridType.Unit:
                    infoarray[1, 0] = "Time";
                    break;
                case GraphDef.enumGridType.DateTime:
                    infoarray[1, 0] = "Time";
                    break;
            }

            int cgHandle = GChannelNo;
            string wd;
            // The time strings come from GetGraphCursorTimeInfo for the same group. The variables
            // dt, data and wd are reused below, and dt again serves as an out argument for the
            // statistics.
            GraphCom.GetGraphCursorTimeInfo(grcon, cgHandle, out dt, out data, out wd);
            infoarray[1, 1] = dt;
            infoarray[1, 2] = data;
            infoarray[1, 3] = wd;

            // Channel rows start at index 2 and stop before 34, so at most 32 channels from both
            // axes together are listed, left channels first.
            i = 2;
            for (i2 = 0; i2 < grcon.LgYChannelNum; i2++)
            {
                if (i >= 34)//行数のMAXは34
                {
                    break;
                }

                ych = grcon.LgYChannel[i2];

                // sigma holds the text returned by MsrChannel.GetChannelDataSymbol for the channel
                // and is appended to every value in its row.
                sigma = MsrChannel.GetChannelDataSymbol(GChannelNo, ych);

                infoarray[i, 0] = MsrChannel.DataChannel[GChannelNo, ych].Name;

                infoarray[i, 1] = MsrChannel.GetChannelYDataText(GChannelNo, ych, grcon.CursorPosition1, false) + sigma;

                infoarray[i, 2] = MsrChannel.GetChannelYDataText(GChannelNo, ych, grcon.CursorPosition2, false) + sigma;

                // The statistics cover the samples between the two cursor positions and come back
                // as text: the values shown under the d, Max, Avg, Min and σ labels.
                MsrChannel.GetChannelStatisticsByText(GChannelNo, ych, grcon.CursorPosition1, grcon.CursorPosition2, out dt, out max2, out avg, out min, out ss2);

                infoarray[i, 3] = dt + sigma;

                infoarray[i, 4] = max2 + sigma;

                infoarray[i, 5] = avg + sigma;

                infoarray[i, 6] = min + sigma;

                infoarray[i, 7] = ss2 + sigma;

                i++;
            }

            // Right-axis channels are appended after the left ones only when the right axis is
            // enabled, and they share the 34-row cap.
            if (grcon.RgEnabled)
            {
                for (i2 = 0; i2 < grcon.RgYChannelNum; i2++)
                {
                    if (i >= 34)//行数のMAXは34
                    {
                        break;
                    }

                    ych = grcon.RgYChannel[i2];

                    sigma = MsrChannel.GetChannelDataSymbol(GChannelNo, ych);
                    infoarray[i, 0] = MsrChannel.DataChannel[GChannelNo, ych].Name;

                    infoarray[i, 1] = MsrChannel.GetChannelYDataText(GChannelNo, ych, grcon.CursorPosition1, false) + sigma;

                    infoarray[i, 2] = MsrChannel.GetChannelYDataText(GChannelNo, ych, grcon.CursorPosition2, false) + sigma;

                    MsrChannel.GetChannelStatisticsByText(GChannelNo, ych, grcon.CursorPosition1, grcon.CursorPosition2, out dt, out max2, out avg, out min, out ss2);

                    infoarray[i, 3] = dt + sigma;
                    infoarray[i, 4] = max2 + sigma;
                    infoarray[i, 5] = avg + sigma;
                    infoarray[i, 6] = min + sigma;
                    infoarray[i, 7] = ss2 + sigma;

                    i++;
                }
            }

            int max1, l;
            string sp3;

            // Pads each entry's eight fields to the same width, measured with
            // MyCsBase.GetByteLength rather than character count. Field 0 (name or label) is
            // padded on the right and the values on the left, so after transposing each entry
            // forms a right-aligned column. The name 'CH1' next to the value '1.25V' becomes 'CH1
            // '.
            for (i = 0; i < 34; i++)
            {
                max1 = 0;
                for (i2 = 0; i2 < 8; i2++)
                {
                    l = MyCsBase.GetByteLength(infoarray[i, i2]);
                    if (l > max1)
                    {
                        max1 = l;
                    }
                }

                for (i2 = 0; i2 < 8; i2++)
                {
                    l = MyCsBase.GetByteLength(infoarray[i, i2]);
                    if (l < max1)
                    {
                        sp3 = new string(' ', max1 - l);

                        if (i2 == 0)
                        {
                            infoarray[i, i2] += sp3;
                        }
                        else
                        {
                            infoarray[i, i2] = sp3 + infoarray[i, i2];
                        }

                    }
                }
            }

            // Each output line joins one field of all 34 entries, with two spaces after each.
            // Unused entries are empty strings, so the lines end in trailing spaces.
            curinfo = "";
            for (i2 = 0; i2 < 8; i2++)
            {
                for (i = 0; i < 34; i++)
                {
                    curinfo += infoarray[i, i2] + "  ";
                }
                curinfo += "\r\n";
            }

            return curinfo;
        }
        #endregion

        /// <summary>
        /// 軸の目盛数を拡大縮小する enumZoomMode.Inで目盛が増えプロット高さ小さくなりファイルも小さくなる
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="grid"></param>
        /// <param name="zoom"></param>
        /// <returns></returns>
        public static bool ZoomGraphGridDiv(ref GraphDef.stGraphConfig grcon
            , int GChannelNo, GraphDef.enumGridClass grid, GraphDef.enumZoomMode zoom)
        {
            // Steps the division of one axis up or down: Out calls the Inc helpers, In calls the
            // Dec helpers. If a helper reports it cannot step further, the method returns false
            // and leaves the config unchanged. Only the division value, symbol or date-time index
            // changes; ranges and positions are left to SetGraphGridControlItemByDiv and the
            // positioning methods.
            int bUnit = 0, dsymbol = 0;
            int gridType, dtdiv;
            double gDiv;

            gridType = 0;
            dtdiv = 0;
            gDiv = 0.0;

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    gridType = 0;
                    bUnit = grcon.LgUnit;
                    dsymbol = grcon.LgUnitSymbol;
                    // The division value is taken in the axis's display symbol. The MsrUnit
                    // helpers may return it with a different symbol, and both are stored back
                    // together.
                    gDiv = grcon.LgLinearDivValue;
                    break;
                case GraphDef.enumGridClass.Right:
                    gridType = 0;
                    bUnit = grcon.RgUnit;
                    dsymbol = grcon.RgUnitSymbol;
                    gDiv = grcon.RgLinearDivValue;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    gridType = (int)grcon.BgType;
                    bUnit = grcon.BgUnit;
                    dsymbol = grcon.BgUnitSymbol;
                    gDiv = grcon.BgLinearDivValue;
                    dtdiv = grcon.BgDateTimeDiv;
                    break;
            }

            if (zoom == GraphDef.enumZoomMode.Out)
            {
                if (gridType == 0)//Unit
                {
                    if (!MsrUnit.IncUnitSymbolValue(GChannelNo, bUnit, ref dsymbol, ref gDiv))
                    {
                        return false;
                    }
                }
                else//DateTime
                {
                    if (!MyCsBase.IncDateTimeDiv(ref dtdiv))
                    {
                        return false;
                    }
                }
            }
            else//Zoom.In
            {
                if (gridType == 0)//Unit
                {
                    if (!MsrUnit.DecUnitSymbolValue(GChannelNo, bUnit, ref dsymbol, ref gDiv))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!MyCsBase.DecDateTimeDiv(ref dtdiv))
                    {
                        return false;
                    }
                }
            }

            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    grcon.LgUnitSymbol = dsymbol;
                    grcon.LgLinearDivValue = gDiv;
                    break;
                case GraphDef.enumGridClass.Right:
                    grcon.RgUnitSymbol = dsymbol;
                    grcon.RgLinearDivValue = gDiv;
                    break;
                case GraphDef.enumGridClass.Bottom:
                    // For the bottom axis, only the fields of its current BgType are written.
                    if (gridType == 0)
                    {
                        grcon.BgUnitSymbol = dsymbol;
                        grcon.BgLinearDivValue = gDiv;
                    }
                    else
                    {
                        grcon.BgDateTimeDiv = dtdiv;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// BottomGridをコピー
        /// </summary>
        /// <param name="srcGrcon"></param>
        /// <param name="dstGrcon"></param>
        static public void CopyGridBottom(GraphDef.stGraphConfig srcGrcon, ref GraphDef.stGraphConfig dstGrcon)
        {
            // Copies the bottom-axis settings and both cursor positions from one graph to another.
            // Only the first BgXChannel entry is copied, and the data ranges, widths and positions
            // of the destination are left as they were.
            dstGrcon.BgType = srcGrcon.BgType;
            dstGrcon.BgXChannelNum = srcGrcon.BgXChannelNum;
            dstGrcon.BgXChannel[0] = srcGrcon.BgXChannel[0];
            dstGrcon.BgUnit = srcGrcon.BgUnit;
            dstGrcon.BgUnitSymbol = srcGrcon.BgUnitSymbol;
            dstGrcon.BgMode = srcGrcon.BgMode;
            dstGrcon.BgLinearDivValue = srcGrcon.BgLinearDivValue;
            dstGrcon.BgLinearBaseValue = srcGrcon.BgLinearBaseValue;
            dstGrcon.BgLineaDrawDigits = srcGrcon.BgLineaDrawDigits;
            dstGrcon.BgLogBaseValue = srcGrcon.BgLogBaseValue;
            dstGrcon.BgLogDrawStyle = srcGrcon.BgLogDrawStyle;
            dstGrcon.BgDateTimeBaseValue = srcGrcon.BgDateTimeBaseValue;
            dstGrcon.BgDateTimeDiv = srcGrcon.BgDateTimeDiv;
            dstGrcon.BgDateTimeMode = srcGrcon.BgDateTimeMode;
            dstGrcon.CursorPosition1 = srcGrcon.CursorPosition1;
            dstGrcon.CursorPosition2 = srcGrcon.CursorPosition2;
        }
        #region 保存用ファイルのセットアップ		

        /// <summary>
        /// 保存の都度、外部ファイルインタバルの設定を変えた時
        /// オートスケール値も変える
        /// </summary>
        /// <param name="grcon"></param>
        /// <param name="GChannelNo"></param>
        /// <param name="intervalSec"></param>
        /// <returns></returns>
        static public bool SetGraphGridBottomByChangedInterval(ref GraphDef.stGraphConfig grcon, int GChannelNo, int intervalSec)
        {
            // Sets the bottom division to suit an interval given in seconds. A Unit axis asks
            // MsrUnit.GetUnitSymbolOverMin for a symbol and division value for intervalSec in unit
            // BgUnit; a DateTime axis asks MyCsBase.GetDateTimeDivOverMin for a division index. A
            // failed unit lookup returns false with the config unchanged; only the current
            // BgType's fields are written.
            int gridType, symbol, bSymbol, dtDiv;
            double dDiv;

            gridType = (int)grcon.BgType;//ユニット
            symbol = grcon.BgUnit;
            bSymbol = grcon.BgUnitSymbol;
            dDiv = grcon.BgLinearDivValue;
            dtDiv = grcon.BgDateTimeDiv;

            if (gridType == 0)//Unit
            {
                if (!MsrUnit.GetUnitSymbolOverMin(GChannelNo, symbol, intervalSec, ref bSymbol, ref dDiv))
                {
                    return false;
                }
            }
            else
            {
                MyCsBase.GetDateTimeDivOverMin(intervalSec, out dtDiv);
            }

            if (gridType == 0)//リニア単位の場合
            {
                grcon.BgUnitSymbol = bSymbol;
                grcon.BgLinearDivValue = dDiv;
            }
            else//時刻表示の場合
            {
                grcon.BgDateTimeDiv = dtDiv;
            }

            return true;
        }
        #endregion

        #endregion

        #endregion

    }
}
