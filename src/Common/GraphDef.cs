/*
 * Defines the shared vocabulary for graph display: enums for graph kind, axis type, scale mode and
 * drawing styles, the per-graph setting struct stGraphConfig with its stChannelDraw entries, the
 * mouse hit-rectangle set, and the event argument types and delegates that a graph control raises
 * to its panel. GPanelCtrl keeps stGraphConfig values in GraphCom.GraphConfig[panel, graph] and
 * passes them by ref to the GraphCom setup and scroll routines, so those routines change the
 * stored entry in place. Clicks and cursor moves go from each GraphCtrl through TitleClickArgs and
 * CursorMoveArgs to the panel, which then updates the other rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// グラフ表示の共通定義
namespace GraphDef
{
    public enum enumGraphType { Graph, Osc, Trend }
    public enum enumGraphDrawMode { Full }
    public enum enumGraphDrawStyle { LineOnly }
    public enum enumGridClass { Left, Right, Bottom }
    public enum enumGridMode { Linear, Log }
    // GraphCom が設定する Unit (単位付きリニア軸) は GraphCtrl では Linear として描画する
    public enum enumGridType { Linear = 0, Unit = Linear, DateTime = 1 }
    public enum enumLegendPosMode { Inside, Outside }
    public enum enumLineStyle { Solid }
    public enum enumLogDrawStyle { Exp }
    public enum enumMarkerType { Rectangle }
    public enum enumZoomMode { In, Out }

    /// <summary>
    /// Drawing settings for one channel line; LChannnelDraw and RChannnelDraw hold these for the
    /// left and right Y axis.
    /// </summary>
    public struct stChannelDraw
    {
        public enumGraphDrawStyle Style;
        public Color LineColor;
        public int LineSize;
        public enumLineStyle LineStyle;
        public enumMarkerType MarkerType;
        public Color MarkerColor;
        public int MarkerSize;
        public int LastDispPos;
    }

    /// <summary>
    /// This is a struct, so assigning it or passing it by value copies the scalar fields, while the
    /// channel and drawing arrays stay shared between the copies. GraphCtrl receives such a copy in
    /// its constructor, and GPanelCtrl moves that copy to and from GraphCom around each shared
    /// routine.
    /// </summary>
    public struct stGraphConfig
    {
        public int MsrWinType;
        public enumGraphType GraphType;

        public string Title;
        public bool TitleEnabled;
        public bool LegendEnable;
        public enumLegendPosMode LegendPosMode;
        public int LegendSpace;
        public int DigitalValueOn;
        public int DigitalValueSpace;
        public bool LissajousOn;
        public int LissajousSpace;
        public int LissajousChannelX;
        public int LissajousChannelY;
        public int TopSpace;
        public int BottomSpace;
        public int LeftSpace;
        public int RightSpace;

        public Color BackColor;
        public Color GridColor;
        public int YDivNum;
        public int XDivNum;

        // 左Y軸
        public int LgUnit;
        public int LgUnitSymbol;
        public enumGridMode LgMode;
        public double LgLinearBaseValue;
        public double LgLinearDivValue;
        public int LgLineaDrawDigits;
        public int LgLogBaseValue;
        public enumLogDrawStyle LgLogDrawStyle;
        public int LgYChannelNum;
        public int[] LgYChannel;
        public stChannelDraw[] LChannnelDraw;

        // 右Y軸
        public bool RgEnabled;
        public int RgUnit;
        public int RgUnitSymbol;
        public enumGridMode RgMode;
        public double RgLinearBaseValue;
        public double RgLinearDivValue;
        public int RgLineaDrawDigits;
        public int RgLogBaseValue;
        public enumLogDrawStyle RgLogDrawStyle;
        public int RgYChannelNum;
        public int[] RgYChannel;
        public stChannelDraw[] RChannnelDraw;

        // X軸
        public enumGridType BgType;
        public int BgUnit;
        public int BgUnitSymbol;
        public enumGridMode BgMode;
        public double BgLinearBaseValue;
        public double BgLinearDivValue;
        public int BgLineaDrawDigits;
        public DateTime BgDateTimeBaseValue;
        public int BgDateTimeDiv;
        public int BgDateTimeMode;
        public int BgLogBaseValue;
        public enumLogDrawStyle BgLogDrawStyle;
        public int BgXChannelNum;
        public int[] BgXChannel;

        // データ上限下限と表示基準
        public double YLDataMax;
        public double YLDataMin;
        public double YLDataLinearStart;
        public double YLDataLinearMid;
        public int YLDataLogStart;
        public int YLDataDivWidth;
        public int YLDataDivPos;

        public double YRDataMax;
        public double YRDataMin;
        public double YRDataLinearStart;
        public double YRDataLinearMid;
        public int YRDataLogStart;
        public int YRDataDivWidth;
        public int YRDataDivPos;

        public double XDataMax;
        public double XDataMin;
        public DateTime XDateTimeMax;
        public DateTime XDateTimeMin;
        public double XDataLinearStart;
        public double XDataLinearMid;
        public DateTime XDataDateTimeStart;
        public DateTime XDataDateTimeMid;
        public int XDataLogStart;
        public int XDataDivWidth;
        public int XDataDivPos;

        // カーソル
        public int CursorMax;
        public int CursorPosition1;
        public int CursorPosition2;
    }

    // グラフ上のマウス領域
    public struct stPictureMouseArea
    {
        public Rectangle Title;
        public Rectangle Setting1;
        public Rectangle Setting2;
        public Rectangle Setting3;
        public Rectangle Setting4;
        public Rectangle Setting5;
        public Rectangle Setting6;
        public Rectangle Setting7;
        public Rectangle GridLeft;
        public Rectangle GridRight;
        public Rectangle GridTop;
        public Rectangle GridBottom;
        public Rectangle DivLeft;
        public Rectangle DivRight;
        public Rectangle DivBottom;
        public int ChannelNum;
        public Rectangle[] ChannelName;
    }

    /// <summary>
    /// CtrlNo is the row number that GPanelCtrl passed to GraphCtrl; the panel stores it as
    /// GPanelConfig CurCtlNo and repaints every row.
    /// </summary>
    public class TitleClickArgs : EventArgs
    {
        public EventArgs e;
        public int CtrlNo;
        public TitleClickArgs(EventArgs e, int ctrlNo)
        {
            this.e = e;
            CtrlNo = ctrlNo;
        }
    }

    /// <summary>
    /// GPanelCtrl's handler reads the moved cursor from the sending GraphCtrl's configuration, not
    /// from these fields.
    /// </summary>
    public class CursorMoveArgs : EventArgs
    {
        public MouseEventArgs e;
        public int CtrlNo;
        public CursorMoveArgs(MouseEventArgs e, int ctrlNo)
        {
            this.e = e;
            CtrlNo = ctrlNo;
        }
    }

    /// <summary>
    /// Carries the dataset handle together with the panel, graph and channel group numbers, and
    /// wraps the original event arguments in e.
    /// </summary>
    public class GPanel2Menu1ClickArgs : EventArgs
    {
        public EventArgs e;
        public int DsHandle;
        public int GPanelNo;
        public int GraphNo;
        public int GChannelNo;
        public GPanel2Menu1ClickArgs(EventArgs e, int dsHandle, int gPanelNo, int graphNo, int gChannelNo)
        {
            this.e = e;
            DsHandle = dsHandle;
            GPanelNo = gPanelNo;
            GraphNo = graphNo;
            GChannelNo = gChannelNo;
        }
    }

    public delegate void TitleClickHandler(object sender, TitleClickArgs e);
    public delegate void CursorMoveHandler(object sender, CursorMoveArgs e);
    public delegate void GPanel2Menu1ClickHandler(object sender, GPanel2Menu1ClickArgs e);
    /// <summary>
    /// The time zoom and scroll handlers carry no data beyond plain EventArgs.
    /// </summary>
    public delegate void TimeZoomInClickHandler(object sender, EventArgs e);
    public delegate void TimeZoomOutClickHandler(object sender, EventArgs e);
    public delegate void TimeScrollOnClickHandler(object sender, EventArgs e);
    public delegate void TimeScrollOffClickHandler(object sender, EventArgs e);
}
