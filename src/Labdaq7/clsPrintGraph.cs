/*
 * Prints one page of a measurement graph with GDI+ in millimetre units. PrintGraph sizes the page
 * and draws a header, then lays out the panels of one panel set in rows and columns. For each
 * panel it draws the frame and Y scales with DrawFrame and the channel polylines with DrawData,
 * then draws one shared bottom axis with DrawGraphTimeFrame. The methods pass state through public
 * static fields: gr is the page's Graphics, MDLeft and MDTop offset every drawing helper, and
 * PageXdiv, PageCurrent and PageMax describe how the X range is cut into pages of a fixed number
 * of divisions. GetGraphPageMax must run before the range, position and label methods because they
 * read PageXdiv and PageCurrent; PrintGraph calls it once, guarded by PageInitial. The sample
 * indices, plot positions and axis labels all derive from the same page window: PageCurrent ×
 * PageXdiv divisions from the start, each division one print pitch of X.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// Has no instance state: every member is static, and the methods share layout and paging
    /// values through the fields below rather than through parameters.
    /// </summary>
    class clsPrintGraph
    {
        //
        // 印刷描画
        //

        public static Graphics gr;

        public static Brush brBack = new SolidBrush(Color.Black);
        public static Pen penBlack = new Pen(Color.Black, 1);

        /// <summary>
        /// These Font constructors size text in points, so text size does not change when
        /// PrintGraph switches the page unit to millimetres; only positions and pen widths are in
        /// mm.
        /// </summary>
        public static Font ftTitle = new Font("MS UI Gothic", 12);
        public static Font ftItem = new Font("MS UI Gothic", 9);
        public static Font ftItem2 = new Font("MS UI Gothic", 8);
        public static Font ftdata = new Font("MS UI Gothic", 9);
        public static Font ftsmall = new Font("MS UI Gothic", 7);
        public static Font ftXAXIS = new Font("MS UI Gothic", 7);
        public static Font ftDATA = new Font("MS UI Gothic", 8);

        /// <summary>
        /// Base pen width in page units. PrintGraph resets it to 0.2 on every page, so frames, grid
        /// lines and ticks are 0.2 mm wide and channel pens in DrawData are multiples of it.
        /// </summary>
        public static float LINE_N = 0.3F;
        public static float YPT0A = 9.230769F;
        public static float YPT0B = 6.133333F;

        public static float NEN_WD1 = 7;
        public static float NEN_WD2 = 20;
        public static float NEN_WD3 = 15;
        public static float NEN_YPT = 4.5454545F;
        public static float NEN_OFFX = 17;
        public static float NEN_OFFY = 8;
        public static int NEN_MAX_MONTH = 60;

        //* Global Variable *
        public static float PageWidthMM;
        /// <summary>
        /// Printable page size in millimetres with orientation applied; PrintGraph fills both
        /// fields from the page settings on each page.
        /// </summary>
        public static float PageHeightMM;
        public static string[,] PrtBuff = new string[41, 9];
        // 印字範囲
        public static float MDLeft;      // 左端
        /// <summary>
        /// Every M* helper adds MDLeft and MDTop to the coordinates it receives, so layout code
        /// works relative to the margin corner; MDWidth and MDHeight are the page size less one
        /// margin on each side.
        /// </summary>
        public static float MDTop;       // 上端
        public static float MDWidth;     // 幅
        public static float MDHeight;    // 高さ

        public static float[] ypos = new float[21];
        public static float[] xpos = new float[21];

        public static int HEADER_SPACE = 30;
        public static int HEADER_SPACE2 = 10;
        /// <summary>
        /// Gap in mm between a panel's top edge and its first legend entry in DrawFrame.
        /// </summary>
        public static int GRAPH_SPACE = 5;

        /// <summary>
        /// Tick length and the gap between a panel edge and its ticks or axis line, in mm;
        /// PrintGraph sets them to 3 and 1. DrawGraphTimeFrame uses the same pair for the bottom
        /// axis.
        /// </summary>
        public static float GRP_GRID_LEN;
        public static float GRP_GRID_SP;

        public static double TotalData;
        public static float ypt1;
        public static float xpt1;

        // ページ情報
        public static bool PageInitial;
        /// <summary>
        /// Paging state. PageInitial guards a single GetGraphPageMax call, which sets PageXdiv
        /// (divisions per page) and PageMax (page count) and resets PageCurrent to 0. PageCurrent
        /// is the zero-based page that every range, position and label method reads; nothing in
        /// this class advances it or sets PageInitial back to false.
        /// </summary>
        public static int PageMax;
        public static int PageCurrent;
        public static int PageXdiv;

        public static float[] reXp = new float[10];
        // X位置（マス目）
        public static float[] reXw = new float[10];
        // X幅（マス目）
        public static float[] reYp = new float[10];
        // Y位置（マス目）
        public static float[] reYw = new float[10];
        // Y幅（マス目）
        public static float[] reXitemWd = new float[10];
        // X幅（文字）
        public static float[] reYitemHt = new float[10];
        public static float reCharW;
        // X文字幅(mm)
        public static float reCharH;
        // Y文字高さ(mm)
        public static float reCellW;
        // X文字マス幅
        public static int reCellXCnt;
        // X文字数(Max)
        public static int reCellYCnt;
        public static int reCellYCnt2;
        public static float reSpace;

        public static int GraphColorMax = 36;

        /// <summary>
        /// Holds 36 colours, which matches GraphColorMax; no method in this class reads the
        /// palette.
        /// </summary>
        public static Color[] GraphColor = new Color[] { 
        Color.Coral,Color.Gold,Color.Yellow,Color.DarkGreen,Color.Cyan,Color.SlateBlue,Color.Navy,Color.Fuchsia,
        Color.Orchid,Color.Gray,Color.PeachPuff,Color.Khaki,Color.Ivory,Color.Lime,Color.LightCyan,Color.LightSteelBlue,
        Color.BlueViolet,Color.LavenderBlush,Color.Crimson,Color.Silver,Color.Tan,Color.DarkKhaki,Color.YellowGreen,Color.Aquamarine,
        Color.CadetBlue,Color.RoyalBlue,Color.DarkViolet,Color.Pink,Color.Plum,Color.Lavender,Color.Wheat,Color.Beige,
        Color.GreenYellow,Color.Teal,Color.SkyBlue,Color.Indigo };

        // 基本印刷プロシージャ

        static void MPrint(Font ftt, Brush brr, float x1, float y1, string Text)
        {
            // The point is the top-left corner of the text's layout box, shifted by the margins;
            // DrawString does not align to a baseline here.
            gr.DrawString(Text, ftt, brr, x1 + MDLeft, y1 + MDTop);
        }

        /// <summary>
        /// Same as MPrint, but DirectionVertical makes the string run top to bottom; the point is
        /// still the top-left of the layout box.
        /// </summary>
        static void MPrintVertical(Font ftt, Brush brr, float x1, float y1, string Text)
        {
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.DirectionVertical;

            gr.DrawString(Text, ftt, brr, x1 + MDLeft, y1 + MDTop, sf);
        }

        /// <summary>
        /// Returns the width MeasureString reports in the current page unit, which is mm while
        /// printing; gr must already be set. MTextHeight below does the same for the height.
        /// </summary>
        static float MTextWidth(Font ftt, string Text)
        {
            SizeF RectSize;
            RectSize = new SizeF();
            RectSize = gr.MeasureString(Text, ftt);
            return RectSize.Width;
        }

        static float MTextHeight(Font ftt, string Text)
        {
            SizeF RectSize;
            RectSize = new SizeF();
            RectSize = gr.MeasureString(Text, ftt);
            return RectSize.Height;
        }

        /// <summary>
        /// The arguments are two corners, not an origin and a size: the width and height are x2 −
        /// x1 and y2 − y1. The box is filled with col and outlined in black at the current LINE_N.
        /// </summary>
        static void MBoxf(Color col, float x1, float y1, float x2, float y2)
        {
            Brush br1 = new SolidBrush(col);
            Pen pBk = new Pen(Color.Black, LINE_N);

            float xx1, yy1, wd1, ht1;
            xx1 = x1 + MDLeft;
            yy1 = y1 + MDTop;
            wd1 = x2 - x1;
            ht1 = y2 - y1;
            gr.FillRectangle(br1, xx1, yy1, wd1, ht1);
            gr.DrawRectangle(pBk, xx1, yy1, wd1, ht1);
        }

        /// <summary>
        /// Outline only, in the given colour and pen width, with the same corner-to-corner
        /// arguments as MBoxf.
        /// </summary>
        static void MBox(Color col, float linewdith, float x1, float y1, float x2, float y2)
        {
            Pen p1 = new Pen(col, linewdith);
            gr.DrawRectangle(p1, MDLeft + x1, MDTop + y1, (x2 - x1), (y2 - y1));
        }

        /// <summary>
        /// MLine builds its own pen from a colour and width; MLinePen takes a prepared pen, so
        /// callers can set DashStyle or reuse one pen for many segments.
        /// </summary>
        static void MLine(Color col, float linewdith, float x1, float y1, float x2, float y2)
        {
            Pen p1 = new Pen(col, linewdith);
            gr.DrawLine(p1, MDLeft + x1, MDTop + y1, MDLeft + x2, MDTop + y2);
        }

        static void MLinePen(Pen pen, float x1, float y1, float x2, float y2)
        {
            gr.DrawLine(pen, MDLeft + x1, MDTop + y1, MDLeft + x2, MDTop + y2);
        }

        /// <summary>
        /// Filled, black-outlined box with Text centred in it: half the measured text size is
        /// subtracted from the box centre. Example: a 40×6 mm box at (0,0) with text measuring 10×4
        /// mm puts the text's top-left at (15,1). Text wider than the box spills past both sides.
        /// </summary>
        static void MBoxfPrintCT(Color col, float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text)
        {
            Brush br1, br2;
            Pen pBk;

            br1 = new SolidBrush(col);
            br2 = new SolidBrush(coltext);
            pBk = new Pen(Color.Black, LINE_N);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y, wd, ht;
            x = x1 + MDLeft;
            y = y1 + MDTop;
            wd = x2 - x1;
            ht = y2 - y1;
            gr.FillRectangle(br1, x, y, wd, ht);
            gr.DrawRectangle(pBk, x, y, wd, ht);

            RectSize = gr.MeasureString(Text, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2 - RectSize.Height / 2;

            gr.DrawString(Text, ft, br2, x, y);
        }

        /// <summary>
        /// Like MBoxfPrintCT, but the box height is the measured text height, so y2 does not affect
        /// the drawing, and the text sits at the box's top-left corner.
        /// </summary>
        static void MBoxfPrintLeftTop(Color col, float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text)
        {
            Brush br1, br2;
            Pen pBk;

            br1 = new SolidBrush(col);
            br2 = new SolidBrush(coltext);
            pBk = new Pen(Color.Black, LINE_N);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y, wd, ht;
            x = x1 + MDLeft;
            y = y1 + MDTop;
            wd = x2 - x1;

            RectSize = gr.MeasureString(Text, ft);

            ht = RectSize.Height;

            gr.FillRectangle(br1, x, y, wd, ht);
            gr.DrawRectangle(pBk, x, y, wd, ht);

            x = x1 + MDLeft;
            y = y1 + MDTop;

            gr.DrawString(Text, ft, br2, x, y);
        }

        /// <summary>
        /// Centres Text in the box the same way as MBoxfPrintCT but draws no fill and no outline.
        /// </summary>
        static void MBoxPrintCT(float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text)
        {
            Brush br2;

            br2 = new SolidBrush(coltext);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y;

            x = x1 + MDLeft;
            y = y1 + MDTop;
            RectSize = gr.MeasureString(Text, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2 - RectSize.Height / 2;

            gr.DrawString(Text, ft, br2, x, y);
        }

        /// <summary>
        /// Fills and outlines the box, then uses the layout-rectangle overload of DrawString. The
        /// text therefore starts at the box's top-left corner, wraps at the box width and is
        /// clipped at the box height, instead of being centred on a point as in MBoxfPrintCT.
        /// </summary>
        static void MBoxfPrintRect(Color col, float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text)
        {
            Brush br1, br2;
            
            Pen pBk;

            br1 = new SolidBrush(col);
            br2 = new SolidBrush(coltext);
            pBk = new Pen(Color.Black, LINE_N);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y, wd, ht;
            x = x1 + MDLeft;
            y = y1 + MDTop;
            wd = x2 - x1;
            ht = y2 - y1;

            RectangleF RecList = new RectangleF(x, y, wd, ht);

            gr.FillRectangle(br1, RecList);
            gr.DrawRectangle(pBk, x, y, wd, ht);

            RectSize = gr.MeasureString(Text, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2 - RectSize.Height / 2;

            gr.DrawString(Text, ft, br2, RecList);
        }

        /// <summary>
        /// Same layout-rectangle text as MBoxfPrintRect, with a fill but no outline. DrawFrame uses
        /// it for legend names, so a name longer than the box wraps and its extra lines are cut at
        /// the box height.
        /// </summary>
        static void MBoxfPrintRectNoFrame(Color col, float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text)
        {
            Brush br1, br2;
            
            Pen pBk;

            br1 = new SolidBrush(col);
            br2 = new SolidBrush(coltext);
            pBk = new Pen(Color.Black, LINE_N);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y, wd, ht;
            x = x1 + MDLeft;
            y = y1 + MDTop;
            wd = x2 - x1;
            ht = y2 - y1;

            RectangleF RecList = new RectangleF(x, y, wd, ht);

            gr.FillRectangle(br1, RecList);

            RectSize = gr.MeasureString(Text, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2 - RectSize.Height / 2;

            gr.DrawString(Text, ft, br2, RecList);
        }

        /// <summary>
        /// Two-line centred label. Text1 is placed so its bottom touches the box's vertical centre
        /// and Text2 so its top touches it; each line is centred horizontally on its own measured
        /// width.
        /// </summary>
        static void MBoxfPrintCT2(Color col, float x1, float y1, float x2, float y2, Font ft, Color coltext, string Text1, string Text2)
        {
            Brush br1, br2;
            Pen pBk;

            br1 = new SolidBrush(col);
            br2 = new SolidBrush(coltext);
            pBk = new Pen(Color.Black, LINE_N);

            SizeF RectSize;
            RectSize = new SizeF();

            //引数に指定した座標に文字列を描画する
            float x, y, wd, ht;
            x = x1 + MDLeft;
            y = y1 + MDTop;
            wd = x2 - x1;
            ht = y2 - y1;
            gr.FillRectangle(br1, x, y, wd, ht);
            gr.DrawRectangle(pBk, x, y, wd, ht);

            RectSize = gr.MeasureString(Text1, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2 - RectSize.Height;

            gr.DrawString(Text1, ft, br2, x, y);

            RectSize = gr.MeasureString(Text2, ft);

            x = x1 + MDLeft + ((x2 - x1) / 2) - RectSize.Width / 2;
            y = y1 + MDTop + (y2 - y1) / 2;

            gr.DrawString(Text2, ft, br2, x, y);
        }

        /// <summary>
        /// Pie slice filled with fcol and outlined with col. In GDI+ the angles are in degrees,
        /// measured clockwise from the X axis, on the ellipse bounded by x, y, width and height.
        /// </summary>
        static void MPieF(Color col, Color fcol, float x, float y, float width, float height, float startAngle, float sweepAngle)
        {
            Brush bru = new SolidBrush(fcol);
            Pen pen = new Pen(col, LINE_N);

            gr.FillPie(bru, MDLeft + x, MDTop + y, width, height, startAngle, sweepAngle);

            gr.DrawPie(pen, MDLeft + x, MDTop + y, width, height, startAngle, sweepAngle);
        }

        // 印刷領域設定

        static void MSetClip(RectangleF grRect)
        {
            // The rectangle is given in margin-relative coordinates like every helper's input, so
            // it is shifted by MDLeft and MDTop before SetClip, which replaces any earlier clip.
            RectangleF r1 = new RectangleF(grRect.Left + MDLeft, grRect.Top + MDTop, grRect.Width, grRect.Height);
            gr.SetClip(r1);
        }

        // 印刷領域リセット

        static void MResetClip()
        {
            // Lifts the clip so that later drawing, such as the next panel's scale labels outside
            // its frame, is not cut off.
            gr.ResetClip();
        }

        /// <summary>
        /// Builds the label for grid line index on one axis of panel grcno. In linear mode the
        /// value is base + div × index: base −5, div 2.5 and index 4 give 5. In log mode the index
        /// is added to the base exponent and 10 to that power is formatted: base −2 and index 3
        /// give 10. With uniton the unit symbol is appended. An axis class other than Left, Right
        /// or Bottom returns an empty string.
        /// </summary>
        public static string GetGridValueText(int gPanelNo, int grcno, int cgHandle, GraphDef.enumGridClass gridno, int index, bool uniton)
        {
            string Text;
            double val;

            Text = "";

            switch (gridno)
            {
                // 左グリッド
                case GraphDef.enumGridClass.Left:
                    if (GraphCom.GraphConfig[gPanelNo, grcno].LgMode == GraphDef.enumGridMode.Linear)
                    {
                        val = GraphCom.GraphConfig[gPanelNo, grcno].LgLinearBaseValue + GraphCom.GraphConfig[gPanelNo, grcno].LgLinearDivValue * index;
                        Text = MyCsBase.GetFloatString(val, GraphCom.GraphConfig[gPanelNo, grcno].LgLineaDrawDigits);
                    }
                    else
                    {
                        // The parameter is overwritten with the absolute exponent, so each log
                        // division is one decade.
                        index = GraphCom.GraphConfig[gPanelNo, grcno].LgLogBaseValue + index;
                        val = Math.Pow(10, index);
                        Text = MyCsBase.FloatToLogStr((int)GraphCom.GraphConfig[gPanelNo, grcno].LgLogDrawStyle, val);
                    }
                    if (uniton == true) Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].LgUnit, GraphCom.GraphConfig[gPanelNo, grcno].LgUnitSymbol);
                    break;
                // 右グリッド
                case GraphDef.enumGridClass.Right:
                    if (GraphCom.GraphConfig[gPanelNo, grcno].RgMode == GraphDef.enumGridMode.Linear)
                    {
                        val = GraphCom.GraphConfig[gPanelNo, grcno].RgLinearBaseValue + GraphCom.GraphConfig[gPanelNo, grcno].RgLinearDivValue * index;
                        Text = MyCsBase.GetFloatString(val, GraphCom.GraphConfig[gPanelNo, grcno].RgLineaDrawDigits);
                    }
                    else
                    {
                        index = GraphCom.GraphConfig[gPanelNo, grcno].RgLogBaseValue + index;
                        val = Math.Pow(10, index);
                        Text = MyCsBase.FloatToLogStr((int)GraphCom.GraphConfig[gPanelNo, grcno].RgLogDrawStyle, val);
                    }
                    if (uniton == true) Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].RgUnit, GraphCom.GraphConfig[gPanelNo, grcno].RgUnitSymbol);
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (GraphCom.GraphConfig[gPanelNo, grcno].BgMode == GraphDef.enumGridMode.Linear)
                    {
                        val = GraphCom.GraphConfig[gPanelNo, grcno].BgLinearBaseValue + GraphCom.GraphConfig[gPanelNo, grcno].BgLinearDivValue * index;
                        Text = MyCsBase.GetFloatString(val, GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                    }
                    else
                    {
                        index = GraphCom.GraphConfig[gPanelNo, grcno].BgLogBaseValue + index;
                        val = Math.Pow(10, index);
                        Text = MyCsBase.FloatToLogStr((int)GraphCom.GraphConfig[gPanelNo, grcno].BgLogDrawStyle, val);
                    }
                    if (uniton == true) Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].BgUnit, GraphCom.GraphConfig[gPanelNo, grcno].BgUnitSymbol);
                    break;
            }
            return Text;
        }


        /// <summary>
        /// Builds a scale caption of the form value + unit + suffix. Left always formats the linear
        /// division value. Right returns an empty string when the right axis is disabled. Bottom
        /// uses the linear division for a Linear grid type and the date-time division name
        /// otherwise. The suffixes /divL and /divR tell the two Y axes apart.
        /// </summary>
        public static string GetGridDivText(int gPanelNo, int grcno, int cgHandle, GraphDef.enumGridClass gridno)
        {
            string Text;

            switch (gridno)
            {
                // 左グリッド
                case GraphDef.enumGridClass.Left:
                    Text = MyCsBase.GetFloatString(GraphCom.GraphConfig[gPanelNo, grcno].LgLinearDivValue, GraphCom.GraphConfig[gPanelNo, grcno].LgLineaDrawDigits);
                    Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].LgUnit, GraphCom.GraphConfig[gPanelNo, grcno].LgUnitSymbol) + "/divL";
                    break;
                case GraphDef.enumGridClass.Right:
                    if (GraphCom.GraphConfig[gPanelNo, grcno].RgEnabled == false)
                    {
                        Text = "";
                    }
                    else
                    {
                        Text = MyCsBase.GetFloatString(GraphCom.GraphConfig[gPanelNo, grcno].RgLinearDivValue, GraphCom.GraphConfig[gPanelNo, grcno].RgLineaDrawDigits);
                        Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].RgUnit, GraphCom.GraphConfig[gPanelNo, grcno].RgUnitSymbol) + "/divR";
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (GraphCom.GraphConfig[gPanelNo, grcno].BgType == GraphDef.enumGridType.Linear)
                    {
                        Text = MyCsBase.GetFloatString(GraphCom.GraphConfig[gPanelNo, grcno].BgLinearDivValue, GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                        Text = Text + MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].BgUnit, GraphCom.GraphConfig[gPanelNo, grcno].BgUnitSymbol) + "/div";
                    }
                    else
                    {
                        Text = MyCsBase.GetDateTimeDivName(GraphCom.GraphConfig[gPanelNo, grcno].BgDateTimeDiv)  + "/div";
                    }
                    break;
                default:
                    Text = "";
                    break;
            }
            return Text;

        }


        //
        // グラフ描画プロシージャ
        //


        // グラフ全描画本体

        public static void PrintGraph(int dsHandle, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page from top to bottom: the header (its height is measured before
            // anything is drawn), YNum equal rows of panels, then a 15 mm strip (hd1) for the
            // shared bottom axis. The columns start 45 mm (startx) in from the margin, which
            // leaves room for the legend and the left-axis labels.
            RectangleF ooo;
            float HDHeight;
            float height;
            float hd1, hd2, hd3;
            int gPanelNo;
            int gHandle;
            int xx, yy, gpno;
            RectangleF rc;
            float p1, p2;

            // Only the dataset's first graph panel handle is printed, and its channel group handle
            // supplies the data for every panel on the page.
            gPanelNo = clsDataset.Datasets[dsHandle].GpanelHandle[0];
            gHandle = clsDataset.Datasets[dsHandle].ChannelGroupHandle;

            // All helpers draw through gr, so it must be set before any of them is called. The
            // millimetre page unit makes every layout number in this class a millimetre value.
            gr = e.Graphics;
            gr.PageUnit = GraphicsUnit.Millimeter;
            ooo = e.PageSettings.PrintableArea;
            // Mono gives no printable area (empty): the paper size, in the same unit, is used then.
            if (ooo.IsEmpty) ooo = new RectangleF(0, 0, e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
            // PrintableArea and PaperSize are in hundredths of an inch, and 0.254 converts them to
            // millimetres: 827 becomes about 210 mm. The rectangle is read as portrait, so its
            // width and height are swapped for landscape.
            if (e.PageSettings.Landscape == true)
            {
                PageWidthMM = ooo.Height * 0.254f;
                PageHeightMM = ooo.Width * 0.254f;
            }
            else
            {
                PageWidthMM = ooo.Width * 0.254f;
                PageHeightMM = ooo.Height * 0.254f;
            }

            // Fixed 10 mm margins on all four sides.
            MDLeft = 10;
            MDWidth = PageWidthMM - MDLeft * 2;

            MDTop = 10;
            MDHeight = PageHeightMM - MDTop * 2;

            // These assignments overwrite the field initialisers on every page; the frame, tick
            // and axis methods read them afterwards.
            LINE_N = 0.2F;
            GRP_GRID_LEN = 3;
            GRP_GRID_SP = 1;

            // This first call passes printOn false, so it only measures and returns the header
            // height; the panel rows can then be sized before anything is drawn. MeasureString
            // still needs gr to be set.
            HDHeight = DrawHeader(dsHandle, false);

            float hdw;
            float startx;
            hd1 = 15;
            // The height left after the header and the bottom axis strip is split evenly among the
            // YNum rows. Example: MDHeight 190, header 12 and hd1 15 leave 163 mm, so two rows get
            // 81.5 mm each.
            height = MDHeight - HDHeight - hd1;

            hd2 = height / GraphCom.GPanelConfig[gPanelNo].YNum;

            startx = 45;
            hdw = MDWidth;
            hd3 = hdw;

            // On the first page only, this works out how many divisions fit in MDWidth − startx
            // and how many pages the data needs. Later pages reuse those values.
            if (PageInitial == false)
            {
                GetGraphPageMax(gHandle, gPanelNo, hd3 - startx);
                PageInitial = true;
            }
            // The right edge of the panel area is recomputed so that each division is exactly one
            // configured mm pitch wide, rather than stretched to fill the page. Example: PageXdiv
            // 23 at a 10 mm pitch gives hd3 = 45 + 230 = 275. The axis kind is taken from panel 0
            // for the whole page.
            if (GraphCom.GraphConfig[gPanelNo, 0].BgType == GraphDef.enumGridType.Linear)
            {
                if (MsrChannel.GDataChannel[gHandle].CgType == 0)
                {
                    hd3 = startx + (float)PageXdiv * (float)MsrFile.PrintConfig.TimeMmPitch;

                } else
                {
                    hd3 = startx + (float)PageXdiv * (float)MsrFile.PrintConfig.FrequencyMmPitch;
                }
            } else
            {
                hd3 = startx + (float)PageXdiv * (float)MsrFile.PrintConfig.DateTimeMmPitch;
            }
                // This second call draws the header. It returns the same height as the first call,
                // so the value is discarded.
                DrawHeader(dsHandle, true);
            gpno = 0;
            // Panels are numbered row by row, and gpno is the GraphConfig index for each panel.
            // The panels of a row share the page width in XNum equal columns.
            for (yy = 0; yy < GraphCom.GPanelConfig[gPanelNo].YNum; yy++)
            {
                for (xx = 0; xx < GraphCom.GPanelConfig[gPanelNo].XNum; xx++)
                {
                    // Row yy starts at HDHeight + yy × hd2 and is hd2 tall. Example for the
                    // columns: with XNum 2 and hd3 − startx = 230, column 1 starts at 45 + 115 =
                    // 160 mm and is 115 mm wide. Each column still gets PageXdiv divisions across
                    // its own width.
                    p1 = HDHeight + yy * hd2;
                    p2 = HDHeight + yy * hd2 + hd2;

                    rc = new RectangleF(startx + xx * (hd3 - startx) / GraphCom.GPanelConfig[gPanelNo].XNum, p1,
                                        (hd3 - startx) / GraphCom.GPanelConfig[gPanelNo].XNum, p2 - p1);

                    // The frame is drawn first and the data second, so channel lines lie over the
                    // background fill and grid.
                    DrawFrame(gPanelNo, gpno, gHandle, rc);
                    DrawData(gPanelNo, gpno, gHandle, rc);

                    gpno++;
                }
            }

            // The bottom axis strip sits directly under the last row. It is drawn once, with panel
            // 0's settings, across the full width hd3 − startx.
            p1 = HDHeight + GraphCom.GPanelConfig[gPanelNo].YNum * hd2;
            p2 = p1 + hd1;
            rc = new RectangleF(startx, p1, hd3 - startx, p2 - p1);
            DrawGraphTimeFrame(gPanelNo, 0, gHandle, rc);
        }


        // ヘッダー描画出力

        public static float DrawHeader(int dsHandle, bool printOn)
        {
            // Lays out one header row and returns the height PrintGraph reserves for it. barHt is
            // the height of a sample string in ftItem, and with rowmax 0 only row 0 is used. The
            // return value is barHt + 2 × barHt, so a 4 mm line reserves 12 mm. With printOn false
            // nothing is drawn; the method only measures.
            SizeF RectSize;
            RectSize = new SizeF();

            float top;      // 印刷開始位置 (mm)
            float left;     // 印刷開始位置 (mm)
            string Text;

            float fileWidth;
            float yMargin = MDWidth * 0.15f;
            float dateWidth;

            // The label box takes the first 14% of the width. The title box starts at 15% and is
            // 59% wide, so it ends at 74%. The date and page text is right-aligned on the same
            // row. On 277 mm the label spans 0–38.8 mm and the title 41.6–205 mm.
            fileWidth = MDWidth * 14 / 100;
            dateWidth = MDWidth * 59 / 100;

            top = 0;
            left = 0;

            RectSize = gr.MeasureString("品目", ftItem);

            int rowmax;
            rowmax = 0;

            float postop;
            float barHt;
            postop = RectSize.Height * 1.2F;
            barHt = RectSize.Height;

            // ファイル名
            Text = "ファイル名";

            float printLeft;
            float printTop;
            float printRight;
            float printBottom;

            printLeft = left;
            printTop = top + rowmax * postop;
            printRight = printLeft + fileWidth;
            printBottom = top + rowmax * postop + barHt;

            if (printOn == true)
            {
                MBoxfPrintCT(Color.OldLace, printLeft, printTop, printRight, printBottom, ftItem, Color.Black, Text);
            }

            // The title is drawn with MBoxfPrintRect, so a long title wraps inside its box and is
            // cut at the box height.
            Text = MsrFile.PrintConfig.Title;
            printLeft = yMargin;
            printTop = top + rowmax * postop;
            printRight = printLeft + dateWidth;
            printBottom = top + rowmax * postop + barHt;


            if (printOn == true)
            {
                MBoxfPrintRect(Color.White, printLeft, printTop, printRight, printBottom, ftItem, Color.Black, Text);
            }

            rowmax++;

            Brush br1;
            br1 = new SolidBrush(Color.Black);

            // The page number is shown one-based from PageCurrent, out of PageMax from
            // GetGraphPageMax. The timestamp is the time of printing, not of the data.
            Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " Page:" + (PageCurrent + 1).ToString() + "/" + PageMax.ToString();
            RectSize = gr.MeasureString(Text, ftItem);
            // Right alignment: the left edge is MDWidth minus the measured width, so the text ends
            // at the right margin.
            printLeft = MDWidth - RectSize.Width;
            if (printOn == true)
            {
                MPrint(ftItem, br1, printLeft, printTop, Text);
            }

            return printBottom + barHt * 2;
        }

        // グラフ枠 == 目盛 == 描画

        public static void DrawFrame(int gPanelNo, int grcno, int cgHandle, RectangleF GrRect)
        {
            // Draws the panel background, frame, dashed grid, the left and optional right Y scales
            // with their units, and the legend for panel grcno inside GrRect (margin-relative mm).
            // The number of horizontal grid lines comes from the panel's YDivNum. The number of
            // vertical grid lines comes from the shared PageXdiv, so every panel on the page shows
            // the same number of X divisions whatever its width.
            string Text;
            int i, cnt;
            float width;
            float height;
            float Left, yPos, Right;
            float y1, y2;
            SizeF RectSize;
            RectSize = new SizeF();

            width = GrRect.Width;
            height = GrRect.Height;


            Color col, bcol;
            Brush br1, br2, br3;
            Pen pFr, pBk;

            col = GraphCom.GraphConfig[gPanelNo, grcno].GridColor;
            bcol = GraphCom.GraphConfig[gPanelNo, grcno].BackColor;

                pFr = new Pen(col, LINE_N);
                pBk = new Pen(Color.Black, LINE_N);

                br1 = new SolidBrush(col);
                br2 = new SolidBrush(bcol);
                br3 = new SolidBrush(Color.Black);

            // グラフ枠描画

            // グラフ外枠
            MBoxf(bcol, GrRect.X, GrRect.Y, GrRect.X + GrRect.Width, GrRect.Y + GrRect.Height);
            MBox(col, LINE_N, GrRect.X, GrRect.Y, GrRect.X + GrRect.Width, GrRect.Y + GrRect.Height);

            // 横線
            pFr.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pFr.Width = LINE_N;

            // Lines are counted from the bottom (i = 0) upward. The frame already draws the bottom
            // edge, so i = 0 is skipped, and the loop stops before i = YDivNum, which is the top
            // edge. For the Graph type, the middle line at index YDivNum / 2 (integer division: 5
            // for 10, 2 for 5) is drawn at double width.
            for (i = 0; i < GraphCom.GraphConfig[gPanelNo, grcno].YDivNum; i++)
            {
                yPos = GrRect.Bottom - i * height / GraphCom.GraphConfig[gPanelNo, grcno].YDivNum;
                Left = GrRect.Left;
                Right = GrRect.Right;

                if (GraphCom.GraphConfig[gPanelNo, grcno].GraphType == GraphDef.enumGraphType.Graph && i == (int)(GraphCom.GraphConfig[gPanelNo, grcno].YDivNum / 2))
                {
                    pFr.Width = LINE_N * 2;
                }
                else
                {
                    pFr.Width = LINE_N;
                }
                if (i > 0) MLinePen(pFr, Left, yPos, Right, yPos);

                    pFr.Width = LINE_N;
            }

            // 縦線

            for (i = 0; i < PageXdiv; i++)
            {
                // Vertical lines are drawn for i = 0 to PageXdiv − 1; the i = 0 line lies on the
                // left frame edge, and the frame itself forms the right edge. Each division is
                // GrRect.Width / PageXdiv wide: 230 mm over 23 divisions gives 10 mm.
                Left = GrRect.Left + i * width / PageXdiv;
                y1 = GrRect.Top;
                y2 = GrRect.Bottom;

                if (GraphCom.GraphConfig[gPanelNo, grcno].GraphType == GraphDef.enumGraphType.Graph && i == (int)(PageXdiv / 2))
                {
                    pFr.Width = LINE_N * 2;
                }
                else
                {
                    pFr.Width = LINE_N;
                }

                MLinePen(pFr, Left, y1, Left, y2);

                    pFr.Width = LINE_N;
            }


            // グラフ外部分

            switch (GraphCom.GraphConfig[gPanelNo, grcno].GraphType)
            {
                // Only the Graph type gets scales outside the frame; Osc and Trend draw nothing
                // there.
                case GraphDef.enumGraphType.Graph:
                    float xPos0;
                    // xPos0 starts at the panel's left edge and is pulled left to the furthest
                    // label or tick, so the unit symbol later lands 1 mm left of the widest label.
                    xPos0 = GrRect.Left;

                    // 内部横目盛
                    for (i = 0; i <= GraphCom.GraphConfig[gPanelNo, grcno].YDivNum; i++)
                    {
                        // 文字
                        Text = GetGridValueText(gPanelNo, grcno, cgHandle, GraphDef.enumGridClass.Left, i, false);
                        RectSize = gr.MeasureString(Text, ftItem);
                        // No value label is printed for i = YDivNum, the panel top, but the tick
                        // below is drawn for every line including the top. Each label's bottom
                        // rests on its grid line, and its right edge is GRP_GRID_SP left of the
                        // panel.
                        if (i < GraphCom.GraphConfig[gPanelNo, grcno].YDivNum)
                        {
                            yPos = GrRect.Bottom - i * height / GraphCom.GraphConfig[gPanelNo, grcno].YDivNum - RectSize.Height;
                            Left = GrRect.Left - RectSize.Width - GRP_GRID_SP;
                            MPrint(ftItem, br3, Left, yPos, Text);
                            if (Left < xPos0) xPos0 = Left;
                          
                        }
                        // 目盛
                        yPos = GrRect.Bottom - i * height / GraphCom.GraphConfig[gPanelNo, grcno].YDivNum;
                        Left = GrRect.Left - GRP_GRID_SP - GRP_GRID_LEN;
                        Right = GrRect.Left - GRP_GRID_SP;
                        MLinePen(pBk, Left, yPos, Right, yPos);
                        if (Left < xPos0) xPos0 = Left;
                    }
                    y1 = GrRect.Top;
                    y2 = GrRect.Bottom;

                    Left = GrRect.Left - GRP_GRID_SP;
                    Right = GrRect.Left - GRP_GRID_SP;

                    // This draws the vertical axis line inside the gap, from the panel's bottom to
                    // its top, with the ticks extending to its left.
                    MLinePen(pBk, Left, y2, Right, y1);

                    // Ｙ軸単位
                    Text = MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].LgUnit, GraphCom.GraphConfig[gPanelNo, grcno].LgUnitSymbol);

                    RectSize = gr.MeasureString(Text, ftItem);
                    // The unit symbol is centred vertically on the panel and right-aligned 1 mm
                    // left of xPos0.
                    yPos = GrRect.Bottom - (height / 2) - RectSize.Height / 2;
                    Left = xPos0 - RectSize.Width - 1;

                    MPrint(ftItem, br3, Left, yPos, Text);

                    // 右軸
                    width = GrRect.Right;
                    // From here on, width holds the rightmost x reached by the right-axis labels
                    // and ticks, starting at the panel's right edge; the right unit symbol is
                    // printed at that x.
                    if (GraphCom.GraphConfig[gPanelNo, grcno].RgEnabled)
                    {
                        for (i = 0; i <= GraphCom.GraphConfig[gPanelNo, grcno].YDivNum; i++)
                        {
                            // 数値
                            Text = GetGridValueText(gPanelNo, grcno, cgHandle, GraphDef.enumGridClass.Right, i, false);
                            RectSize = gr.MeasureString(Text, ftItem);

                            if (i < GraphCom.GraphConfig[gPanelNo, grcno].YDivNum)
                            {
                                yPos = GrRect.Bottom - i * height / GraphCom.GraphConfig[gPanelNo, grcno].YDivNum - RectSize.Height ;
                                // Right-axis labels start 1 mm beyond the gap and are
                                // left-aligned, with their bottoms on their grid lines as on the
                                // left axis.
                                Right = GrRect.Right + GRP_GRID_SP + 1;
                                MPrint(ftItem, br3, Right, yPos, Text);

                                Right = Right + RectSize.Width;
                                if (Right > width) width = Right;
                            }
                            // 目盛

                            yPos = GrRect.Bottom - i * height / GraphCom.GraphConfig[gPanelNo, grcno].YDivNum;
                            Left = GrRect.Right + GRP_GRID_SP;
                            Right = GrRect.Right + GRP_GRID_SP + GRP_GRID_LEN;
                            MLinePen(pBk, Left, yPos, Right, yPos);

                            if (Right > width) width = Right;
                        }
                        y1 = GrRect.Top;
                        y2 = GrRect.Bottom;

                        Left = GrRect.Right + GRP_GRID_SP;
                        Right = GrRect.Right + GRP_GRID_SP;

                        MLinePen(pBk, Left, y2, Right, y1);

                        // Ｙ軸単位
                        Text = MsrUnit.GetSymbolName(cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].RgUnit, GraphCom.GraphConfig[gPanelNo, grcno].RgUnitSymbol);
                        RectSize = gr.MeasureString(Text, ftItem);
                        yPos = GrRect.Bottom - (height / 2) - RectSize.Height / 2;
                        Left = width;
                        MPrint(ftItem, br3, Left, yPos, Text);
                    }
                    break;
                case GraphDef.enumGraphType.Osc:
                    break;
                case GraphDef.enumGraphType.Trend:
                    break;


            }
            // 凡例

            if (GraphCom.GraphConfig[gPanelNo, grcno].LegendEnable)
            {
                if (GraphCom.GraphConfig[gPanelNo, grcno].LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                {
                   new SolidBrush(col);
                } else
                {
                    new SolidBrush(Color.Black);

                }

                // Legend entries stack downward from GRAPH_SPACE below the panel top, one text
                // line each. The name box spans x 0 to 27 mm from the margin, not from GrRect, so
                // entries for every column sit in the area left of the panels. A 2 mm stroke in
                // the channel's colour, width and dash style follows at 27–29 mm.
                yPos = GrRect.Top + GRAPH_SPACE;

                for (i = 0; i < GraphCom.GraphConfig[gPanelNo, grcno].LgYChannelNum; i++)
                {
                    // Legend entry i shows data channel LgYChannel[i] of channel group cgHandle,
                    // the same mapping DrawData uses for the plotted lines.
                    cnt = GraphCom.GraphConfig[gPanelNo, grcno].LgYChannel[i];
                    Text = MsrChannel.DataChannel[cgHandle, cnt].Name;
                    RectSize = gr.MeasureString(Text, ftItem);
                    Left = 0;
                    // 枠内制限
                    if ((yPos + RectSize.Height) > GrRect.Top + GrRect.Height)
                    {
                        // An entry that would run past the panel bottom ends the list, so the
                        // remaining channels get no legend line.
                        break;
                    }

                    MBoxfPrintRectNoFrame(Color.White,0,yPos,0+27,yPos+RectSize.Height,ftItem,Color.Black,Text);

                    // The pen width here is LineSize millimetres directly (1 mm for size 1),
                    // whereas DrawData uses LineSize × LINE_N.
                    MLinePen(new Pen(GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[i].LineColor, GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[i].LineSize)
                    {DashStyle = (System.Drawing.Drawing2D.DashStyle)GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[i].LineStyle }, Left + 27,yPos + RectSize.Height /2 ,Left + 27 + 2,yPos + RectSize.Height /2 );
                    yPos = yPos + RectSize.Height;
                }
            }

        }

        /// <summary>
        /// Finds the inclusive sample index range [dstart, dend] of channel datach that falls
        /// within the current page's X window. Returns false for X-Y panels (any bottom X channel)
        /// and for channels with no data. Sample k is taken to lie at k × interval from the start,
        /// so the window edges are divided by the sampling interval: floored for the start and
        /// ceiled for the end. Both results then pass through GetClipDataInt with the bounds 0 and
        /// DataNum − 1.
        /// </summary>
        public static bool GetDataChannelRangeByGraph(int gPanelNo, int grcno, int cgHandle, int datach, bool startlast, ref int dstart, ref int dend)
        {
            double start;
            double end;
            int t1, t2;

            if (GraphCom.GraphConfig[gPanelNo, grcno].BgXChannelNum > 0)
            {
                // X-Y Mode not support
                return false;
            }
            if (MsrChannel.DataChannel[cgHandle, datach].DataNum <= 0)
            {
                // No data
                return false;
            }

            double Gstart;
            double Dstart;

            // 印刷画面 表示データ選択
            if (GraphCom.GraphConfig[gPanelNo, grcno].BgType == GraphDef.enumGridType.Linear)
            {
                // Dstart is the channel's sampling interval and Gstart is the X span of one print
                // division. Both are converted to the default unit, so their ratio is a sample
                // count.
                if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
                {
                    // 時間軸
                    Dstart = MsrUnit.GetDefValueFromSymbol(cgHandle, MsrChannel.GDataChannel[cgHandle].IntervalUnit, MsrChannel.GDataChannel[cgHandle].IntervalSymbol, MsrChannel.GDataChannel[cgHandle].Interval);
                    Gstart = MsrUnit.GetDefValueFromSymbol(0, 4, MsrFile.PrintConfig.TimeUnit, MsrFile.PrintConfig.TimePitch);

                }
                else
                {
                    // 周波数軸
                    Dstart = MsrUnit.GetDefValueFromSymbol(cgHandle, MsrChannel.GDataChannel[cgHandle].IntervalUnit, MsrChannel.GDataChannel[cgHandle].IntervalSymbol, MsrChannel.GDataChannel[cgHandle].Interval);
                    Gstart = MsrUnit.GetDefValueFromSymbol(0, 3, MsrFile.PrintConfig.FrequencyUnit, MsrFile.PrintConfig.FrequencyPitch);

                }

                // The page window starts PageCurrent × PageXdiv divisions in and is PageXdiv
                // divisions long. Example: 1 s per division, 20 divisions, page 2 and a 10 ms
                // interval give 40–60 s, which is samples 4000 to 6000.
                start = Gstart * PageCurrent * PageXdiv;
                end = start + Gstart * PageXdiv;

                t1 = MyCsBase.ToInt(Math.Floor(start / Dstart));
                t2 = MyCsBase.ToInt(Math.Ceiling(end / Dstart));
            }
            else
            {
                // 時刻軸

                Dstart = MsrUnit.GetDefValueFromSymbol(cgHandle, MsrChannel.GDataChannel[cgHandle].IntervalUnit, MsrChannel.GDataChannel[cgHandle].IntervalSymbol, MsrChannel.GDataChannel[cgHandle].Interval);
                // The date-time pitch is already in seconds, so only the sampling interval needs
                // converting.
                Gstart = MsrFile.PrintConfig.DateTimePitchSec;

                start = Gstart * PageCurrent * PageXdiv;
                end = start + Gstart * PageXdiv;

                t1 = MyCsBase.ToInt(Math.Floor(start / Dstart));
                t2 = MyCsBase.ToInt(Math.Ceiling(end / Dstart));
            }

            // With startlast true, the dstart passed in is a lower bound, so the range never
            // starts before that index. DrawData passes false, so its incoming value is ignored.
            if (startlast == true)
            {
                if (t1 < dstart)
                {
                    t1 = dstart;
                }
            }

            dstart = MyCsBase.GetClipDataInt(0, t1, MsrChannel.DataChannel[cgHandle, datach].DataNum - 1);
            dend = MyCsBase.GetClipDataInt(0, t2, MsrChannel.DataChannel[cgHandle, datach].DataNum - 1);

            return true;
        }

        /// <summary>
        /// Converts sample dno of channel datachY into an offset in mm inside grt: x from the
        /// panel's left edge and y upward from its bottom (DrawData flips y). Returns false for
        /// channel numbers outside 0–95, for string channels and, on a log axis, for values of zero
        /// or less. Values outside the axis range produce offsets outside the panel, and the clip
        /// in DrawData cuts them off.
        /// </summary>
        public static bool GetDataChannelGraphAxis(int gPanelNo, int grcno, int cgHandle, GraphDef.enumGridClass grid, int datachY, int dno, RectangleF grt, ref float x, ref float y)
        {
            int i, j;
            double start;
            double step;
            double end;
            double xAxisValue;
            double yAxisValue;
            double grw;
            double grh;

            grw = grt.Width;
            grh = grt.Height;

            if (datachY < 0 || 96 <= datachY)
            {
                return false;
            }

            if ((int)MsrChannel.DataChannel[cgHandle, datachY].DataType == (int)DataDef.enumDatatypeClass.Dt_str)
            {
                // 文字列
                return false;
            }

            yAxisValue = 0;
            xAxisValue = 0;
            // Fills both the X and the Y value of sample dno; each is converted with
            // GetSymbolValueFromDef into its axis unit before scaling.
            MsrChannel.GetChannelData(cgHandle, datachY, dno, ref xAxisValue, ref yAxisValue);

            i = 0;
            j = 0;

            i = GraphCom.GraphConfig[gPanelNo, grcno].LgUnit;
            j = GraphCom.GraphConfig[gPanelNo, grcno].LgUnitSymbol;

            start = GraphCom.GraphConfig[gPanelNo, grcno].LgLinearBaseValue;

            end = (start + (GraphCom.GraphConfig[gPanelNo, grcno].LgLinearDivValue * GraphCom.GraphConfig[gPanelNo, grcno].YDivNum));

            // The Y value is converted into the left axis's unit first, so it is compared with the
            // base and division values in the same unit.
            double yValue = MsrUnit.GetSymbolValueFromDef(cgHandle, i, j, yAxisValue);
            if (GraphCom.GraphConfig[gPanelNo, grcno].LgMode != GraphDef.enumGridMode.Linear)
            {
                // Log scale: one decade per division, starting at the base exponent.
                if (yValue <= 0)
                {
                    return false;
                }
                // Example: base −1 with 4 divisions spans 10^−1 to 10^3. A value of 10 has log 1,
                // which is (1 − (−1)) / 4, half the height.
                start = GraphCom.GraphConfig[gPanelNo, grcno].LgLogBaseValue;
                end = start + GraphCom.GraphConfig[gPanelNo, grcno].YDivNum;
                yValue = Math.Log10(yValue);
            }

            // Y is scaled on the left-axis settings after converting to the
            // left-axis unit. Example: base 0, div 2, 5 divisions spans 0–10, so a value of 4 on a
            // 50 mm panel gives 20 mm.
            step = (yValue - start) / (end - start) * grh;

            y = (float)step;

            // 横軸
            if (GraphCom.GraphConfig[gPanelNo, grcno].BgType == GraphDef.enumGridType.Linear)
            {
                // X is scaled over the same page window as GetDataChannelRangeByGraph, but in the
                // print unit (TimeUnit or FrequencyUnit). Its offset from the window start is
                // scaled to grw. Example: a 2 ms pitch, 25 divisions, page 0 and a sample at 12.5
                // ms put the point at 12.5/50 of the width.
                if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
                {
                    // 時間軸
                    i = 4;
                    j = MsrFile.PrintConfig.TimeUnit;

                    start = MsrFile.PrintConfig.TimePitch * PageXdiv * PageCurrent;
                    end = start + MsrFile.PrintConfig.TimePitch * PageXdiv;

                    step = (MsrUnit.GetSymbolValueFromDef(cgHandle, i, j, xAxisValue) - start) / (end - start) * grw;
                    x = (float)step;
                }
                else
                {
                    // 周波数軸
                    i = 3;
                    j = MsrFile.PrintConfig.FrequencyUnit;

                    start = MsrFile.PrintConfig.FrequencyPitch * PageXdiv * PageCurrent;
                    end = start + MsrFile.PrintConfig.FrequencyPitch * PageXdiv;

                    step = (MsrUnit.GetSymbolValueFromDef(cgHandle, i, j, xAxisValue) - start) / (end - start) * grw;

                    x = (float)step;
                }
            }
            else
            {
                // 時刻軸(ｓ)
                DateTime startTm = MsrChannel.GDataChannel[cgHandle].StartTime;

                // StartTime is truncated to whole seconds by a round trip through a string without
                // milliseconds, the same page origin GetGraphPageMax uses.
                startTm = MyCsBase.GetDateTimeFromString(MyCsBase.GetDateTimeStringNoMsec(startTm));

                double st;
                st = MsrFile.PrintConfig.DateTimePitchSec;

                // The page origin is the start time plus PageXdiv × PageCurrent pitches, and x is
                // the sample's seconds past the origin divided by the page span. Example: a 60 s
                // pitch, 10 divisions and page 1 put the origin at +600 s, so a sample at +900 s
                // lands at half the width.
                start = st * PageXdiv * PageCurrent;
                DateTime sttm = startTm.AddSeconds(start);

                DateTime xtm;
                // Gives the absolute date and time of sample dno, which is then measured against
                // the page origin.
                MsrChannel.GetChannelXDateTime(cgHandle, dno, out xtm);

                end = st * PageXdiv;
                step = (xtm - sttm).TotalSeconds / end * grw;

                x = (float)step;
            }

            return true;
        }

        /// <summary>
        /// Plots every left-axis channel of the panel as a polyline clipped to GrRect. For each
        /// channel it takes the page's sample range, steps back one sample so the line enters from
        /// the left edge, maps each sample with GetDataChannelGraphAxis and joins consecutive valid
        /// points. A rejected point or a drawing exception breaks the line, and the next valid
        /// point starts a new segment.
        /// </summary>
        public static void DrawData(int gPanelNo, int grcno, int cgHandle, RectangleF GrRect)
        {
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.DirectionVertical;

            float grmx;
            float grmi;
            float grdx;
            float grdi;
            Color gridcol;
            Color bcol;

            grmx = GrRect.Right;
            grmi = GrRect.Left;
            grdx = GrRect.Bottom;
            grdi = GrRect.Top;

            gridcol = GraphCom.GraphConfig[gPanelNo, grcno].GridColor;
            bcol = GraphCom.GraphConfig[gPanelNo, grcno].BackColor;

            new Pen(gridcol, 1);
            new Pen(Color.Black, 1);

            new SolidBrush(gridcol);
            new SolidBrush(bcol);
            new SolidBrush(Color.Black);

            // The clip is set before drawing so that segments coming in from before the page
            // start, or running past the axis range, stay inside the panel. MResetClip at the end
            // lets the next panel's labels be drawn.
            MSetClip(GrRect);

            Pen pen;
            float x1, y1, x2, y2;
            float sx1, sy1, sx2, sy2;
            int cnt;
            int j;
            int c1,c2;
            c1 = -1;
            c2 = -1;

            for (cnt = 0; cnt < GraphCom.GraphConfig[gPanelNo, grcno].LgYChannelNum; cnt++)
            {
                // The pen width is LineSize × LINE_N mm (3 × 0.2 = 0.6 mm). LineStyle is cast
                // straight to the GDI+ DashStyle, so its stored numbers follow that enum.
                pen = new Pen(GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[cnt].LineColor, GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[cnt].LineSize * LINE_N);
                pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)GraphCom.GraphConfig[gPanelNo, grcno].LChannnelDraw[cnt].LineStyle;

                c1 = 0;
                c2 = 0;
                // c1 and c2 come back as an inclusive index range; their starting values do not
                // matter because startlast is false.
                if (GetDataChannelRangeByGraph(gPanelNo, grcno, cgHandle, GraphCom.GraphConfig[gPanelNo, grcno].LgYChannel[cnt], false, ref c1, ref c2) == true)
                {
                    bool d1 ;
                    d1 = false;

                    x1 = 0;
                    y1 = 0;
                    // 一個前から
                    if(c1> 0)
                    {
                        c1 = c1 - 1;
                    }
                    for (j = c1; j <= c2; j++)
                    {
                        x2 = 0;
                        y2 = 0;

                        if (GetDataChannelGraphAxis(gPanelNo, grcno, cgHandle, GraphDef.enumGridClass.Left, GraphCom.GraphConfig[gPanelNo, grcno].LgYChannel[cnt], j, GrRect, ref x2, ref y2) == true)
                        {
                            // d1 records whether (x1, y1) holds a valid previous point. A segment
                            // is drawn only then, so the first valid point after a gap is just
                            // stored.
                            if (d1 == true)
                            {
                                sx1 = GrRect.Left + x1;
                                // The Y offsets count upward from the panel bottom, so they are
                                // subtracted from the bottom edge to get page coordinates.
                                sy1 = GrRect.Top + GrRect.Height - y1;

                                sx2 = GrRect.Left + x2;
                                sy2 = GrRect.Top + GrRect.Height - y2;

                                try
                                {
                                    MLinePen(pen, sx1, sy1, sx2, sy2);
                                }
                                catch
                                {
                                    // After a failed segment d1 is false, so the next point is
                                    // only stored and the line resumes from the point after it.
                                    d1 = false;
                                }
                            }
                            else
                            {
                                d1 = true;
                            }
                            x1 = x2;
                            y1 = y2;
                        }
                        else
                        {
                            d1 = false;
                        }
                    }
                }
            }

            MResetClip();

        }

        /// <summary>
        /// Builds the bottom-axis label for division index on the current page, in the print unit:
        /// pitch × (PageXdiv × PageCurrent + index). Example: 0.5 per division, 20 divisions, page
        /// 1 and index 4 give 12. CgType 0 uses the time pitch and unit; any other value uses the
        /// frequency pitch and unit.
        /// </summary>
        public static string GetBottomGridValueText(int gPanelNo, int grcno, int cgHandle, int index, bool uniton)
        {
            string Text;
            double val;

            if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
            {
                val = MsrFile.PrintConfig.TimePitch;
                Text = MyCsBase.GetFloatString((val * PageXdiv * PageCurrent) + (val * index), GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                if (uniton) Text = Text + MsrUnit.GetSymbolName(0,(int)DataDef.enumDatatypeClass.Dt_time, MsrFile.PrintConfig.TimeUnit);
            }
            else
            {
                val = MsrFile.PrintConfig.FrequencyPitch;
                Text = MyCsBase.GetFloatString((val * PageXdiv * PageCurrent) + (val * index), GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                if (uniton) Text = Text + MsrUnit.GetSymbolName(0, (int)DataDef.enumDatatypeClass.Dt_freq, MsrFile.PrintConfig.FrequencyUnit);
            }

            return Text;
        }

        /// <summary>
        /// Gives the date and time at division index of the current page: StartTime plus pitch
        /// seconds × (PageXdiv × PageCurrent + index), returned as a date line and a time line.
        /// Example: a 30 s pitch, 10 divisions, page 2 and index 3 give StartTime + 690 s.
        /// </summary>
        public static void GetBottomGridDateTimeText(int cgHandle, int index, out string text1, out string text2)
        {
            DateTime y;
            DateTime z;

            y = MsrChannel.GDataChannel[cgHandle].StartTime;

            double s;
            double dvsx;
            dvsx = MsrFile.PrintConfig.DateTimePitchSec;

            s = (dvsx * PageXdiv * PageCurrent) + (dvsx * index);

            z = y.AddSeconds(s);

            text1 = z.ToString("yyyy/MM/dd");
            text2 = z.ToString("HH:mm:ss");
        }


        /// <summary>
        /// Builds a division caption of the form pitch + unit + "/div" from the print pitch,
        /// choosing time or frequency by channel group type as GetBottomGridValueText does.
        /// </summary>
        public static string GetBottomGridDivText(int gPanelNo, int grcno, int cgHandle)
        {
            string Text;

            if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
            {
                Text = MyCsBase.GetFloatString(MsrFile.PrintConfig.TimePitch, GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                Text = Text + MsrUnit.GetSymbolName(0, (int)DataDef.enumDatatypeClass.Dt_time, MsrFile.PrintConfig.TimeUnit) + "/div";
            }
            else
            {
                Text = MyCsBase.GetFloatString(MsrFile.PrintConfig.FrequencyPitch, GraphCom.GraphConfig[gPanelNo, grcno].BgLineaDrawDigits);
                Text = Text + MsrUnit.GetSymbolName(0, (int)DataDef.enumDatatypeClass.Dt_freq, MsrFile.PrintConfig.FrequencyUnit) + "/div";
            }

            return Text;
        }

        /// <summary>
        /// Draws the shared bottom axis under the panel rows. A baseline sits GRP_GRID_SP below the
        /// strip's top, with a tick and a label at each of the PageXdiv + 1 division boundaries and
        /// a caption below them. Linear axes print one value line per tick; date-time axes print a
        /// date line and a time line in the smaller ftItem2.
        /// </summary>
        public static void DrawGraphTimeFrame(int gPanelNo, int grcno, int cgHandle, RectangleF GrRect)
        {
            string t1text;
            string t2text;

            float width;
            float height;
            SizeF RectSize;

            RectSize = new SizeF();

            SizeF RectSize2;
            RectSize2 = new SizeF();

            SizeF RectSize3;
            RectSize3 = new SizeF();

            float Left, yPos, Right;
            int i;
            width = GrRect.Right - GrRect.Left;
            height = GrRect.Bottom - GrRect.Top;

            Color gridcol, bcol;

            gridcol = GraphCom.GraphConfig[gPanelNo, grcno].GridColor;
            bcol = System.Drawing.Color.White;

            new Pen(gridcol, LINE_N);

            Pen pen;
            pen = new Pen(Color.Black, LINE_N);

            new SolidBrush(gridcol);
            new SolidBrush(bcol);

            Brush bru;
            bru = new SolidBrush(Color.Black);

            float div;
            float xmlen;

            // 定義
            xmlen = GRP_GRID_LEN;
            div = GRP_GRID_SP;

            yPos = GrRect.Top + div;

            Left = GrRect.Left;
            Right = GrRect.Right;
            MLinePen(pen, Left, yPos, Right, yPos);
            
            if (GraphCom.GraphConfig[gPanelNo, grcno].BgType == GraphDef.enumGridType.Linear) { 
                // The loop includes i = PageXdiv, so the right edge also gets a tick and a label.
                // Each label is centred on its tick and starts 1 mm below the tick's end.
                for (i = 0; i <= PageXdiv; i++)
                {
                    t1text = GetBottomGridValueText(gPanelNo, grcno, cgHandle, i, false);

                    RectSize = gr.MeasureString(t1text, ftItem);

                    if (i != PageXdiv)
                    {
                        yPos = GrRect.Top + div + xmlen + 1;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize.Width / 2);
                        MPrint(ftItem, bru, Left, yPos, t1text);
                    }
                    else
                    {
                        yPos = GrRect.Top + div + xmlen + 1;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize.Width / 2);
                        MPrint(ftItem, bru, Left, yPos, t1text);
                    }

                    // 目盛
                    yPos = GrRect.Top + div;
                    Left = GrRect.Left + i * width / PageXdiv;
                    // Right holds a y coordinate here: the lower end of the vertical tick,
                    // GRP_GRID_LEN below the baseline.
                    Right = GrRect.Top + div + xmlen;
                    MLinePen(pen, Left, yPos, Left, Right);
                }
                // 単位
                t1text = MsrUnit.GetSymbolName(0, GraphCom.GraphConfig[gPanelNo, grcno].BgUnit, GraphCom.GraphConfig[gPanelNo, grcno].BgUnitSymbol);
                t1text = t1text + "(" + GetBottomGridDivText(gPanelNo, grcno, cgHandle) + ")";

                RectSize = gr.MeasureString(t1text, ftItem);

                Left = GrRect.Left + (width / 2) - (RectSize.Width / 2);
                yPos = GrRect.Top + div + xmlen + RectSize.Height + 3;
                MPrint(ftItem, bru, Left, yPos, t1text);

            } else
            {
                // 時刻軸
                for (i = 0; i <= PageXdiv; i++)
                {
                    GetBottomGridDateTimeText(cgHandle, i, out t1text, out t2text);

                    RectSize2 = gr.MeasureString(t1text, ftItem2);
                    RectSize3 = gr.MeasureString(t2text, ftItem2);

                    if (i != PageXdiv)
                    {
                        yPos = GrRect.Top + div + xmlen + 1;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize2.Width / 2);
                        MPrint(ftItem2, bru, Left, yPos, t1text);

                        yPos = GrRect.Top + div + xmlen + 1 + RectSize2.Height;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize3.Width / 2);
                        MPrint(ftItem2, bru, Left, yPos, t2text);
                    }
                    else
                    {
                        yPos = GrRect.Top + div + xmlen + 1;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize2.Width / 2);
                        MPrint(ftItem2, bru, Left, yPos, t1text);

                        yPos = GrRect.Top + div + xmlen + 1 + RectSize2.Height;
                        Left = GrRect.Left + i * width / PageXdiv - (RectSize3.Width / 2);
                        MPrint(ftItem2, bru, Left, yPos, t2text);

                    }

                    // 目盛
                    yPos = GrRect.Top + div;
                    Left = GrRect.Left + i * width / PageXdiv;
                    Right = GrRect.Top + div + xmlen;
                    MLinePen(pen, Left, yPos, Left, Right);
                }
                // 単位
                t1text = "Datetime(" + MyCsBase.GetDateTimeDivName(MsrFile.PrintConfig.DateTimePitchIndex) + ")";

                RectSize = gr.MeasureString(t1text, ftItem);

                Left = GrRect.Left + (width / 2) - (RectSize.Width / 2);
                // The caption drops below both label lines, using the two measured heights from
                // the last tick's texts plus 3 mm.
                yPos = GrRect.Top + div + xmlen + RectSize2.Height + RectSize3.Height + 3;
                MPrint(ftItem, bru, Left, yPos, t1text);
            }
        }

        /// <summary>
        /// Sets PageXdiv, PageMax and PageCurrent = 0 from grwd, the width in mm available for the
        /// grid. PageXdiv is the number of whole pitch widths that fit: 232 mm at 10 mm gives 23,
        /// leaving 2 mm unused. The page count is rounded up, so the last page can be partly empty.
        /// </summary>
        public static void GetGraphPageMax(int cgHandle, int gPanelNo, float grwd)
        {
            int pagexdiv;
            
            if (GraphCom.GraphConfig[gPanelNo, 0].BgType == GraphDef.enumGridType.Linear)
            {
                if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
                {
                    pagexdiv = (int)Math.Floor((double)grwd / (double)MsrFile.PrintConfig.TimeMmPitch);
                }
                else
                {
                    pagexdiv = (int)Math.Floor((double)grwd / (double)MsrFile.PrintConfig.FrequencyMmPitch);
                }
                int i;
                double gosa = 0;
                int dataEnd = MsrChannel.DataChannel[cgHandle, 0].DataNum - 1;
                double starttm = 0;
                double valueY = 0;

                // starttm receives the X value of channel 0's last sample. The pitch is converted
                // to the same default unit so that the ratio below is a count of pages.
                MsrChannel.GetChannelData(cgHandle, 0, dataEnd, ref starttm, ref valueY);

                // The last X value over one page's span, rounded up. For example, 95.2 s at 1 s/div
                // with 20 divisions is 4.76, giving 5 pages.
                double xx;

                double grep = 0;
                if (MsrChannel.GDataChannel[cgHandle].CgType == 0)
                    {
                        grep = MsrUnit.GetDefValueFromSymbol(0, (int)DataDef.enumDatatypeClass.Dt_time, MsrFile.PrintConfig.TimeUnit, MsrFile.PrintConfig.TimePitch);

                        // gosa is 0, so nothing is subtracted. A last X value that is exactly a
                        // whole number of pages gives that number, and a last X of 0 gives 0
                        // pages.
                        xx = (starttm - gosa) / (grep * pagexdiv);

                        i = (int)Math.Ceiling(xx);
                    }
                    else
                    {
                        grep = MsrUnit.GetDefValueFromSymbol(0, (int)DataDef.enumDatatypeClass.Dt_freq, MsrFile.PrintConfig.FrequencyUnit, MsrFile.PrintConfig.FrequencyPitch);

                         xx = (starttm - gosa) / (grep * pagexdiv);

                        i = (int)Math.Ceiling(xx);
                    }

                PageMax = i;
                PageCurrent = 0;
                PageXdiv = pagexdiv;

                return;

            } else
            {
                // For a date-time axis, the divisions per page come from DateTimeMmPitch. The page
                // count is the seconds from StartTime, truncated to whole seconds, to the last
                // sample's time, divided by pitch seconds × divisions and rounded up. Example: 3 h
                // of data with a 60 s pitch and 20 divisions gives 10800 / 1200 = 9 pages.
                pagexdiv = (int)Math.Floor((double)grwd / (double)MsrFile.PrintConfig.DateTimeMmPitch);


                double grep2 = MsrFile.PrintConfig.DateTimePitchSec;
                int dataEnd = MsrChannel.DataChannel[cgHandle, 0].DataNum - 1;

                DateTime last;

                MsrChannel.GetChannelXDateTime(cgHandle, dataEnd, out last);

                DateTime start;
                start = MsrChannel.GDataChannel[cgHandle].StartTime;
                start = MyCsBase.GetDateTimeFromString(MyCsBase.GetDateTimeStringNoMsec(start));

                int ss;
                ss = (int)Math.Ceiling(((last - start).TotalSeconds) / (grep2 * pagexdiv));  // 一ページ分
                PageMax = ss;
                PageCurrent = 0;
                PageXdiv = pagexdiv;
            }
        }
    }
}
