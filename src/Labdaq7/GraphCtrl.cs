/*
 * Draws one measurement graph into a PictureBox that fills this WinForms user control, and turns
 * mouse input on it into zoom, settings-dialog and cursor actions. Each paint draws the title
 * buttons, the grid with its scale labels and legend, the channel curves and two cursors. While
 * drawing it records the hit rectangles that the next mouse-down tests. The working configuration
 * grcon is paired with GraphCom.GraphConfig[GPanelNo, GraphNo]; MoveGrconToGraphCom and
 * MoveGrconFromGraphCom carry it across around dialogs and scroll-bar helpers that use the shared
 * entry. Samples come from MsrChannel for group GChannelNo and are mapped to pixels through the
 * axis settings in grcon.
 */
using System;
using Talrabex;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Labdaq7
{
    public partial class GraphCtrl : UserControl
    {
        public const int DRAW_SPEED = 1;

        /// <summary>
        /// Raised from GrpPictureOnClick. The arguments carry CtrlNo so a listener can tell which
        /// graph of a panel was clicked.
        /// </summary>
        public event GraphDef.TitleClickHandler TitleClick;
        /// <summary>
        /// Raised after a left click or a drag in the plot has moved the panel's current cursor to
        /// a new sample, and before the picture is repainted.
        /// </summary>
        public event GraphDef.CursorMoveHandler CursorMove;

        public event GraphDef.TimeZoomInClickHandler TimeZoomInClick;
        public event GraphDef.TimeZoomOutClickHandler TimeZoomOutClick;
        public event GraphDef.TimeScrollOnClickHandler TimeScrollOnClick;
        public event GraphDef.TimeScrollOffClickHandler TimeScrollOffClick;

        private bool childMode;
        /// <summary>
        /// Panel index. It is the first index into GraphCom.GraphConfig and the only index into
        /// GraphCom.GPanelConfig. The mouse handlers and drawing code read that panel entry for the
        /// cursor number, the drag flag, font sizes, division modes, cursor pens and the current
        /// control number.
        /// </summary>
        public int GPanelNo;
        /// <summary>
        /// Graph index within the panel. Together with GPanelNo it selects this control's slot in
        /// GraphCom.GraphConfig, and the setting dialogs receive it to find the same slot.
        /// </summary>
        public int GraphNo;
        /// <summary>
        /// Number reported in TitleClick and CursorMove arguments. DrawGraphWinTitle compares it
        /// with the panel's CurCtlNo to colour the title marker.
        /// </summary>
        private int CtrlNo;
        /// <summary>
        /// Channel-group index passed as the first index to MsrChannel.DataChannel,
        /// MsrChannel.GDataChannel and the MsrUnit conversions, so samples, intervals, start times
        /// and unit symbols are all looked up within this group.
        /// </summary>
        public int GChannelNo;

        /// <summary>
        /// Working configuration that drawing, mapping and hit-testing read. Code that works on
        /// GraphCom.GraphConfig[GPanelNo, GraphNo] instead (dialogs, GraphCom scroll-bar helpers)
        /// must be preceded by MoveGrconToGraphCom and followed by MoveGrconFromGraphCom. Otherwise
        /// one side keeps older settings than the other.
        /// </summary>
        public GraphDef.stGraphConfig grcon;

        /// <summary>
        /// Hit rectangles recorded during painting and tested by GrpPictureOnMouseDown. An X of -1
        /// marks a rectangle as absent. Each frame paint starts by clearing them, so after a paint
        /// only the areas drawn in that paint can match a click.
        /// </summary>
        private GraphDef.stPictureMouseArea picMouseArea;

        /// <summary>
        /// Drawing surface docked to fill the control. The curves, grid, labels, buttons and
        /// cursors are all painted on it, and its client size is what the layout code measures.
        /// </summary>
        public PictureBox GrpPicture;

        /// <summary>
        /// The indices and initial configuration are stored before InitializeComponent, so the
        /// designer's scroll bar and menu exist before CreateGraphWin adds the picture box.
        /// InitialPicMoseArea must run before ClearPicMoseArea, because clearing writes into the
        /// 64-entry ChannelName array that InitialPicMoseArea allocates; without it that array is
        /// null.
        /// </summary>
        public GraphCtrl(bool child, int gpno, int grno, int ctrlno,int gchan, GraphDef.stGraphConfig grc)
        {
            childMode = child;
            GPanelNo = gpno;
            GraphNo = grno;
            CtrlNo = ctrlno;
            GChannelNo = gchan;
            grcon = grc;
            InitializeComponent();
            CreateGraphWin();
            InitialPicMoseArea();
            ClearPicMoseArea();
        }

        /// <summary>
        /// Repoints this control at another panel/graph slot. grcon is left as it is, so a caller
        /// that wants the new slot's settings calls MoveGrconFromGraphCom afterwards, and a caller
        /// that wants to keep the current settings calls MoveGrconToGraphCom.
        /// </summary>
        public void ChangeGraphIndex(int gpno,int grno)
        {
            GPanelNo = gpno;
            GraphNo = grno;
        }

        /// <summary>
        /// Used after grcon has changed. It runs ResizeGraphWin for the layout and invalidates the
        /// picture, so GrpPictureOnPaint redraws with the new settings on the next paint.
        /// </summary>
        public void UpdateGraphConfig()
        {
            ResizeGraphWin();
            GrpPicture.Invalidate();
        }

        /// <summary>
        /// Loads the working configuration from the shared slot. Every path that lets a dialog or a
        /// GraphCom helper edit the slot calls this afterwards.
        /// </summary>
        public void MoveGrconFromGraphCom()
        {
            grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];
        }

        /// <summary>
        /// Publishes grcon to the shared slot, so dialogs and GraphCom helpers that read the slot
        /// see the settings this control is drawing with.
        /// </summary>
        public void MoveGrconToGraphCom()
        {
            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
        }

        /// <summary>
        /// On load the vertical scroll bar is positioned from the shared slot through a ref to that
        /// slot. The slot is then pulled into grcon, so whatever the helper changed in the slot
        /// also reaches the working copy.
        /// </summary>
        private void GraphCtrl_Load(object sender, EventArgs e)
        {
            GraphCom.UpdateAmplitudeScrollBarByInternalPos(ref GraphCom.GraphConfig[GPanelNo, GraphNo], vScrollBar1);
            MoveGrconFromGraphCom();
        }

        /// <summary>
        /// A size change recomputes the layout. The plot rectangle itself is derived from the
        /// picture's client size on every paint, so the next paint follows the new size.
        /// </summary>
        private void GraphCtrl_Resize(object sender, EventArgs e)
        {
            ResizeGraphWin();
        }

        /// <summary>
        /// Any repaint of the user control, including this.Invalidate from the scroll handler, is
        /// forwarded to the picture box, where all drawing happens.
        /// </summary>
        private void GraphCtrl_Paint(object sender, PaintEventArgs e)
        {
            GrpPicture.Invalidate();
        }

        /// <summary>
        /// Gaining focus triggers a redraw of the picture.
        /// </summary>
        private void GraphCtrl_Enter(object sender, EventArgs e)
        {
            GrpPicture.Invalidate();
        }

        /// <summary>
        /// Losing focus triggers a redraw of the picture.
        /// </summary>
        private void GraphCtrl_Leave(object sender, EventArgs e)
        {
            GrpPicture.Invalidate();
        }

        private void ChangeGPane(int gpno)
        {
        }

        private void ChangeGraph(int grno, GraphDef.stGraphConfig grc)
        {
        }

        /// <summary>
        /// Paint order matters. The title buttons come first. The frame follows; it clears and
        /// re-records the hit rectangles and draws the grid, labels and legend. The curves are
        /// drawn over the grid, and both cursors on top of them. Data is redrawn in Full mode here,
        /// so each channel starts again from its first visible sample rather than from LastDispPos.
        /// </summary>
        private void GrpPictureOnPaint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;

            DrawGraphWinTitle(gr);

            DrawGraphWinFrame(gr);
            DrawGraphWinData(gr, GraphDef.enumGraphDrawMode.Full);

            DrawGraphCursor(gr, 0);
            DrawGraphCursor(gr, 1);
        }

        /// <summary>
        /// Fires for every click anywhere on the picture, after the mouse-down handling has already
        /// acted on it. Subscribers are told only which control was clicked.
        /// </summary>
        private void GrpPictureOnClick(object sender, EventArgs e)
        {
            GraphDef.TitleClickArgs newargs = new GraphDef.TitleClickArgs(e,CtrlNo);

            if(TitleClick!=null)
            {
                TitleClick(this, newargs);
            }
        }

        private void GrpPictureOnDoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mouse-down dispatch. Areas are tested in a fixed order and the first match returns: the
        /// left, right and bottom division labels; a grab of a cursor line; the legend; the +, -
        /// and settings buttons; and finally the plot area, where a left click moves the current
        /// cursor. Every rectangle tested here was recorded by the most recent paint.
        /// </summary>
        private void GrpPictureOnMouseDown(object sender, MouseEventArgs e)
        {
            int width = GrpPicture.ClientSize.Width;
            int height = GrpPicture.ClientSize.Height;

            // Plot bounds used only for the final cursor-placement test. They start at TopSpace
            // and end 2 pixels inside the bottom margin, and no Lissajous space is added on the
            // left. Example: width 400, LeftSpace 10, LegendSpace 100 and RightSpace 20 give x
            // from 112 to 378.
            int graLeft = grcon.LeftSpace + 2 + grcon.LegendSpace;
            int graTop = grcon.TopSpace;
            int graRight = width - grcon.RightSpace - 2;
            int graBottom = height - grcon.BottomSpace - 2;

            // Gridコントロール処理
            if (picMouseArea.DivLeft.X >= 0
                && MyCsBase.CheckRectangleIn(picMouseArea.DivLeft, e.X, e.Y) == true)
            {
                // On the left division label a left click zooms the left axis Out and a right
                // click zooms it In. When the panel's Y division mode is Common nothing changes,
                // but the click is still consumed by the return below, so it never moves a cursor.
                switch(e.Button)
                {
                    case MouseButtons.Left:
                        if (GraphCom.GPanelConfig[GPanelNo].YDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Left, GraphDef.enumZoomMode.Out);
                            GrpPicture.Invalidate();
                        }
                        break;
                    case MouseButtons.Right:
                        if(GraphCom.GPanelConfig[GPanelNo].YDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Left, GraphDef.enumZoomMode.In);
                            GrpPicture.Invalidate();
                        }
                        break;
                }
                return;
            }
            // DivRight is only recorded for an enabled linear right axis, and the RgEnabled check
            // keeps a disabled axis from reacting. The button mapping and the Common-mode check
            // match the left label.
            if (grcon.RgEnabled && picMouseArea.DivRight.X >= 0
                && MyCsBase.CheckRectangleIn(picMouseArea.DivRight, e.X, e.Y) == true)
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (GraphCom.GPanelConfig[GPanelNo].YDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Right, GraphDef.enumZoomMode.Out);
                            GrpPicture.Invalidate();
                        }
                        break;
                    case MouseButtons.Right:
                        if (GraphCom.GPanelConfig[GPanelNo].YDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Right, GraphDef.enumZoomMode.In);
                            GrpPicture.Invalidate();
                        }
                        break;
                }
                return;
            }
            // The bottom label uses the same button mapping, but it is gated by the panel's X
            // division mode instead of the Y mode.
            if (picMouseArea.DivBottom.X >= 0
                && MyCsBase.CheckRectangleIn(picMouseArea.DivBottom, e.X, e.Y) == true)
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (GraphCom.GPanelConfig[GPanelNo].XDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Bottom, GraphDef.enumZoomMode.Out);
                            GrpPicture.Invalidate();
                        }
                        break;
                    case MouseButtons.Right:
                        if (GraphCom.GPanelConfig[GPanelNo].XDivMode != GPanelDef.enumDivMode.Common)
                        {
                            ZoomGraphGrid(GraphDef.enumGridClass.Bottom, GraphDef.enumZoomMode.In);
                            GrpPicture.Invalidate();
                        }
                        break;
                }
                return;
            }

            // カーソル移動

            switch (e.Button)
            {
                // A left click within 2 pixels of a drawn cursor line grabs it. The panel records
                // which cursor was grabbed and sets CursorCatch, so GrpPictureOnMouseMove drags it
                // until the button is released. Cursor 0 is tested first, so it wins when both
                // lines are within reach.
                case MouseButtons.Left:
                    if (CheckGraphCursorCatch(0, e.X, e.Y) == true)
                    {
                        GraphCom.GPanelConfig[GPanelNo].CurCursorNo = 0;
                        GraphCom.GPanelConfig[GPanelNo].CursorCatch = true;
                        return;
                    }
                    if (CheckGraphCursorCatch(1, e.X, e.Y) == true)
                    {
                        GraphCom.GPanelConfig[GPanelNo].CurCursorNo = 1;
                        GraphCom.GPanelConfig[GPanelNo].CursorCatch = true;
                        return;
                    }
                    break;
                case MouseButtons.Right:
                    break;
            }
            // ChannelName[0] covers the whole legend block. A click there opens the channel dialog
            // for this slot. On OK the slot is pulled into grcon, the scroll bar is positioned
            // from the slot, and the slot is pulled again so that update also reaches grcon before
            // the repaint.
            if (picMouseArea.ChannelName[0].X >= 0)
            {
                fmSetGraphChannel frm_setchannel = new fmSetGraphChannel(GPanelNo, GraphNo, GChannelNo);
                if (MyCsBase.CheckRectangleIn(picMouseArea.ChannelName[0], e.X, e.Y) == true)
                {
                    if (frm_setchannel.ShowDialog() == DialogResult.OK)
                    {
                        MoveGrconFromGraphCom();
                        GraphCom.UpdateAmplitudeScrollBarByInternalPos(ref GraphCom.GraphConfig[GPanelNo, GraphNo], vScrollBar1);
                        MoveGrconFromGraphCom();
                        GrpPicture.Invalidate();
                    }
                    return;
                }
            }
            // The + button zooms the left axis In. ZoomGraphGrid has already pushed grcon to the
            // slot, so the scroll-bar helper works on the new division; the slot is then pulled
            // back before repainting.
            if (picMouseArea.Setting1.X >= 0 && MyCsBase.CheckRectangleIn(picMouseArea.Setting1, e.X, e.Y) == true)
            {
                ZoomGraphGrid( GraphDef.enumGridClass.Left,GraphDef.enumZoomMode.In);
                GraphCom.UpdateAmplitudeScrollBarByInternalPos(ref GraphCom.GraphConfig[GPanelNo, GraphNo], vScrollBar1);
                MoveGrconFromGraphCom();
                GrpPicture.Invalidate();
                return;
            }
            // The - button follows the same sequence with zoom Out.
            if (picMouseArea.Setting2.X >= 0 && MyCsBase.CheckRectangleIn(picMouseArea.Setting2, e.X, e.Y) == true)
            {
                ZoomGraphGrid(GraphDef.enumGridClass.Left, GraphDef.enumZoomMode.Out);
                GraphCom.UpdateAmplitudeScrollBarByInternalPos(ref GraphCom.GraphConfig[GPanelNo, GraphNo], vScrollBar1);
                MoveGrconFromGraphCom();
                GrpPicture.Invalidate();
                return;
            }
            // The settings button opens the context menu at the picture's top-left corner,
            // whatever point in the button was clicked.
            if (picMouseArea.Setting3.X >= 0 && MyCsBase.CheckRectangleIn(picMouseArea.Setting3, e.X, e.Y) == true)
            {
                Point newpoint = new Point(0, 0);
                contextMenuStrip1.Show(GrpPicture, newpoint);
                return;
            }

            // クリック点がグラフ領域ｘかどうかをチェック
            if (graLeft <= e.X && e.X <= graRight && graTop <= e.Y && e.Y <= graBottom)
            {
                // Inside the plot bounds a left click moves the panel's current cursor to the
                // sample under the mouse. SetGraphCursorFromMousePos fails in X-channel mode, when
                // no channel is displayed, or when CursorMax is 0; then no event is raised and
                // nothing is redrawn.
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (SetGraphCursorFromMousePos(GraphCom.GPanelConfig[GPanelNo].CurCursorNo, e.X, e.Y) == false)
                        {
                            return;
                        }
                        GraphDef.CursorMoveArgs argscur = new GraphDef.CursorMoveArgs(e, CtrlNo);
                        if (CursorMove != null)
                        {
                            CursorMove(this, argscur);
                        }
                        GrpPicture.Invalidate();
                        break;
                    case MouseButtons.Right:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Drags the grabbed cursor. The drag flag lives in the panel configuration and is set by a
        /// successful grab in GrpPictureOnMouseDown. Each move that maps to a sample raises
        /// CursorMove and repaints.
        /// </summary>
        private void GrpPictureOnMouseMove(object sender, MouseEventArgs e)
        {
            if (GraphCom.GPanelConfig[GPanelNo].CursorCatch == false)
            {
                return;
            }

            if (SetGraphCursorFromMousePos(GraphCom.GPanelConfig[GPanelNo].CurCursorNo, e.X, e.Y) == false)
            {
                return;
            }
            GraphDef.CursorMoveArgs argscur = new GraphDef.CursorMoveArgs(e, CtrlNo);
            if (CursorMove != null)
            {
                CursorMove(this, argscur);
            }
            GrpPicture.Invalidate();
        }

        /// <summary>
        /// Releasing any button ends a cursor drag for the whole panel, whichever button started
        /// it.
        /// </summary>
        private void GrpPictureOnMouseUp(object sender, MouseEventArgs e)
        {
            GraphCom.GPanelConfig[GPanelNo].CursorCatch = false;
        }

        /// <summary>
        /// Scroll positions are applied through the shared slot. grcon is pushed,
        /// GraphCom.ScrollAmplitudeScrollBar updates the slot for the new position, and the slot is
        /// pulled back. Invalidating the user control reaches the picture through GraphCtrl_Paint.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            int newPos = e.NewValue;
            MoveGrconToGraphCom();
            GraphCom.ScrollAmplitudeScrollBar(ref GraphCom.GraphConfig[GPanelNo, GraphNo], GChannelNo, vScrollBar1, newPos);
            MoveGrconFromGraphCom();
            this.Invalidate();
        }

        /// <summary>
        /// The context-menu items open the settings dialogs through the ShowSetGraphWindow methods
        /// below.
        /// </summary>
        private void setGraphBaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetGraphWindowBase();
        }

        private void setLeftAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetGraphWindowLeft();
        }

        private void setRightAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetGraphWindowRight();
        }

        private void setBottomtAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetGraphWindowBottom();
        }

        private void setChannelDrawToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSetGraphWindowChannel();
        }

        /// <summary>
        /// Base settings dialog. grcon is pushed first, so the slot that the dialog is pointed at
        /// by panel and graph index holds the current settings. On OK the edited slot is pulled
        /// back. Each of the three axes then has its control items rebuilt from its division and
        /// its base moved to a nearby grid position, and the layout is refreshed. On cancel grcon
        /// is left unchanged.
        /// </summary>
        private void ShowSetGraphWindowBase()
        {
            fmSetGraphWindowBase frm_base = null;
            frm_base = new fmSetGraphWindowBase(GPanelNo,GraphNo);
            MoveGrconToGraphCom();

            // 基本設定ダイアログ処理
            if (frm_base.ShowDialog() == DialogResult.OK)
            {
                MoveGrconFromGraphCom();
                GraphCom.SetGraphGridControlItemByDiv(ref grcon,GChannelNo, GraphDef.enumGridClass.Left);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon,GChannelNo, GraphDef.enumGridClass.Left);
                GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon,GChannelNo, GraphDef.enumGridClass.Right);
                GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon,GChannelNo, GraphDef.enumGridClass.Bottom);

                UpdateGraphConfig();
            }
        }

        /// <summary>
        /// Left-axis dialog. After the edited slot is pulled, the left axis's data max/min are
        /// reset from the channel data, its control items are rebuilt and its base is moved to a
        /// nearby grid position. The scroll bar is then set from the new position, and grcon is
        /// pushed so the slot matches before the repaint.
        /// </summary>
        private void ShowSetGraphWindowLeft()
        {
            fmSetGraphWindowLeft frm_left = null;
            frm_left = new fmSetGraphWindowLeft(GPanelNo,GraphNo,GChannelNo);
            MoveGrconToGraphCom();

            // グラフｙ軸（左）ダイアログ処理
            if (frm_left.ShowDialog() == DialogResult.OK)
            {
                MoveGrconFromGraphCom();
                GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon,GChannelNo, GraphDef.enumGridClass.Left);
                GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Left);
                GraphCom.UpdateAmplitudeScrollBarByInternalPos(ref grcon, vScrollBar1);
                MoveGrconToGraphCom();

                UpdateGraphConfig();
            }
        }

        /// <summary>
        /// Right-axis dialog. Only the right axis's control items and grid position are recomputed
        /// before the result is pushed back to the slot.
        /// </summary>
        private void ShowSetGraphWindowRight()
        {
            fmSetGraphWindowRight frm_right = null;
            frm_right = new fmSetGraphWindowRight(GPanelNo,GraphNo,GChannelNo);
            MoveGrconToGraphCom();

            // グラフｙ軸（右）ダイアログ処理
            if (frm_right.ShowDialog() == DialogResult.OK)
            {
                MoveGrconFromGraphCom();
                GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Right);
                MoveGrconToGraphCom();

                UpdateGraphConfig();
            }
        }

        /// <summary>
        /// X-axis dialog. The bottom axis goes through the same sequence as the right axis before
        /// the result is pushed back.
        /// </summary>
        private void ShowSetGraphWindowBottom()
        {
            fmSetGraphWindowBottom frm_bottom = null;
            frm_bottom = new fmSetGraphWindowBottom(GPanelNo,GraphNo,GChannelNo);
            MoveGrconToGraphCom();

            // グラフｘ軸ダイアログ処理
            if (frm_bottom.ShowDialog() == DialogResult.OK)
            {
                MoveGrconFromGraphCom();
                GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
                GraphCom.MoveNearPositionGraphGridByInternalBase(ref grcon, GChannelNo, GraphDef.enumGridClass.Bottom);
                MoveGrconToGraphCom();

                UpdateGraphConfig();
            }
        }

        /// <summary>
        /// Channel-display dialog. Its result is taken over from the slot as it is, with no axis
        /// recomputation.
        /// </summary>
        private void ShowSetGraphWindowChannel()
        {
            fmSetGraphChannel frm_channel = null;
            frm_channel = new fmSetGraphChannel(GPanelNo,GraphNo,GChannelNo);
            MoveGrconToGraphCom();

            // グラフｙチャンネル表示ダイアログ処理
            if (frm_channel.ShowDialog() == DialogResult.OK)
            {
                MoveGrconFromGraphCom();
                UpdateGraphConfig();
            }
        }
        /// <summary>
        /// Menu zoom In for the left axis. ZoomGraphGrid already pushes the new settings to the
        /// slot, so only a repaint is needed.
        /// </summary>
        private void LeftRangeUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomGraphGrid(GraphDef.enumGridClass.Left, GraphDef.enumZoomMode.In);
            GrpPicture.Invalidate();
        }

        /// <summary>
        /// Menu zoom Out for the left axis, handled like the zoom In item.
        /// </summary>
        private void LeftRangeDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomGraphGrid(GraphDef.enumGridClass.Left, GraphDef.enumZoomMode.Out);
            GrpPicture.Invalidate();
        }

        private void RightRangeUpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void RightRangeDownToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void BottomRangeUpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void BottomRangeDownToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the drawing surface at run time. Because it is docked Fill, its client size is
        /// what GetGraphArea, GetOptionGraphArea and the hit tests measure. Painting and mouse
        /// input on the picture reach this class through the handlers attached here.
        /// </summary>
        private void CreateGraphWin()
        {
            int width = this.ClientSize.Width;
            int height = this.ClientSize.Height;

            GrpPicture = new PictureBox();
            GrpPicture.Name = "GrpPicutre";
            GrpPicture.Tag = 0;
            GrpPicture.BackColor = Color.AliceBlue;

            // ピクチャボックスをフォームの領域全面に表示する。
            GrpPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            GrpPicture.Paint += new System.Windows.Forms.PaintEventHandler(GrpPictureOnPaint);
            GrpPicture.Click += new System.EventHandler(GrpPictureOnClick);
            GrpPicture.DoubleClick += new System.EventHandler(GrpPictureOnDoubleClick);
            GrpPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(GrpPictureOnMouseDown);
            GrpPicture.MouseMove += new System.Windows.Forms.MouseEventHandler(GrpPictureOnMouseMove);
            GrpPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(GrpPictureOnMouseUp);
            this.Controls.Add(GrpPicture);
        }

        private void GrpButton_Click(object sender, EventArgs e)
        {
        }

        private void ResizeGraphWin()
        {
        }

        /// <summary>
        /// Allocates the 64 legend hit rectangles. The frame drawing fills in only index 0, which
        /// spans the whole legend.
        /// </summary>
        private void InitialPicMoseArea()
        {
            picMouseArea.ChannelName = new Rectangle[64];
        }

        /// <summary>
        /// Marks every hit rectangle as absent by setting X to -1; each test in
        /// GrpPictureOnMouseDown checks this first. Width and height keep their old values, so the
        /// X check alone stops a rectangle from an earlier layout from matching a click.
        /// </summary>
        private void ClearPicMoseArea()
        {
            picMouseArea.Title.X = -1;
            picMouseArea.Setting1.X = -1;
            picMouseArea.Setting2.X = -1;
            picMouseArea.Setting3.X = -1;
            picMouseArea.Setting4.X = -1;
            picMouseArea.Setting5.X = -1;
            picMouseArea.Setting6.X = -1;
            picMouseArea.Setting7.X = -1;
            picMouseArea.ChannelNum = 0;
            for (int i = 0; i < 64; i++)
            {
                picMouseArea.ChannelName[i].X = -1;
            }
            picMouseArea.GridLeft.X = -1;
            picMouseArea.GridRight.X = -1;
            picMouseArea.GridTop.X = -1;
            picMouseArea.GridBottom.X = -1;
            picMouseArea.DivLeft.X = -1;
            picMouseArea.DivRight.X = -1;
            picMouseArea.DivBottom.X = -1;
        }

        /// <summary>
        /// Plot rectangle in picture coordinates. The left edge comes after LeftSpace, a 2-pixel
        /// gap and the legend column, plus another 2 pixels and LissajousSpace when the Lissajous
        /// panel is on. The right edge is 2 pixels inside RightSpace, the top is 0 and the bottom
        /// sits at the BottomSpace margin. Example: client 400x300, LeftSpace 10, LegendSpace 100,
        /// RightSpace 20, BottomSpace 30 gives (112, 0, 266, 270). With LissajousSpace 150 the left
        /// edge becomes 264 and the width 114.
        /// </summary>
        private System.Drawing.Rectangle GetGraphArea()
        {
            int width = GrpPicture.ClientSize.Width;
            int height = GrpPicture.ClientSize.Height;

            int graLeft = grcon.LeftSpace + 2 + grcon.LegendSpace;
            if (grcon.LissajousOn)
            {
                graLeft = graLeft + 2 + grcon.LissajousSpace;
            }

            int graTop = 0;
            int graRight = width - grcon.RightSpace - 2;
            int graBottom = height - grcon.BottomSpace;

            return new Rectangle(graLeft,
                                  graTop,
                                  graRight - graLeft,
                                  graBottom - graTop);
        }

        /// <summary>
        /// Rectangle for the Lissajous panel, placed right of the legend, and right of the
        /// digital-value column when DigitalValueOn is positive, with 2-pixel gaps. Its width is
        /// LissajousSpace limited to the available height. Example: LeftSpace 10, LegendSpace 100,
        /// no digital values, LissajousSpace 150, height 300, BottomSpace 30 gives (114, 0, 150,
        /// 270). With LissajousSpace 300 the width is capped at 270.
        /// </summary>
        private System.Drawing.Rectangle GetOptionGraphArea()
        {
            int width = GrpPicture.ClientSize.Width;
            int height = GrpPicture.ClientSize.Height;

            int graLeft = grcon.LeftSpace + 2 + grcon.LegendSpace;
            if (grcon.DigitalValueOn > 0)
            {
                graLeft = graLeft + 2 + grcon.DigitalValueSpace;
            }
            graLeft = graLeft + 2;

            int graTop = 0;
            int graRight = grcon.LissajousSpace;
            int graBottom = height - grcon.BottomSpace;
            if(graRight > graBottom)
            {
                graRight = graBottom;
            }

            return new Rectangle(graLeft,
                                  graTop,
                                  graRight,
                                  graBottom);
        }

        /// <summary>
        /// Label text for grid line index on one axis. A linear axis gives base + division × index
        /// in the configured digits. A log axis gives 10 raised to the index plus the log base, in
        /// the configured style. Example: base -5, division 0.5, index 4 gives -3; log base -2 and
        /// index 3 give 10^1. With uniton the axis's unit symbol is appended. A grid class outside
        /// the three cases returns an empty string.
        /// </summary>
        public string GetGridValueText(GraphDef.enumGridClass gridno, int index,bool uniton)
        {
            string str = "";
            string num;

            double divvalue;
            switch (gridno)
            {
                case GraphDef.enumGridClass.Left:
                    if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                    {
                        divvalue = grcon.LgLinearBaseValue + grcon.LgLinearDivValue * index;
                        num = MyCsBase.GetFloatString(divvalue, grcon.LgLineaDrawDigits);
                        str = num;
                    }
                    else
                    {
                        // On a log axis each grid index is one decade above the log base, so the
                        // index is shifted before taking the power of ten.
                        index = index + grcon.LgLogBaseValue;
                        divvalue = System.Math.Pow(10, index);
                        num = MyCsBase.FloatToLogStr((int)grcon.LgLogDrawStyle, divvalue);
                        str = num;
                    }
                    if (uniton)
                    {
                        str = str + MsrUnit.GetSymbolName(GChannelNo,grcon.LgUnit, grcon.LgUnitSymbol);
                    }
                    break;
                case GraphDef.enumGridClass.Right:
                    if (grcon.RgMode == GraphDef.enumGridMode.Linear)
                    {
                        divvalue = grcon.RgLinearBaseValue + grcon.RgLinearDivValue * index;
                        num = MyCsBase.GetFloatString(divvalue, grcon.RgLineaDrawDigits);
                        str = num;
                    }
                    else
                    {
                        index = index + grcon.RgLogBaseValue;
                        divvalue = System.Math.Pow(10, index);
                        num = MyCsBase.FloatToLogStr((int)grcon.RgLogDrawStyle, divvalue);
                        str = num;
                    }
                    if (uniton)
                    {
                        str = str + MsrUnit.GetSymbolName(GChannelNo,grcon.RgUnit, grcon.RgUnitSymbol);
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (grcon.BgMode == GraphDef.enumGridMode.Linear)
                    {
                        divvalue = grcon.BgLinearBaseValue + grcon.BgLinearDivValue * index;
                        num = MyCsBase.GetFloatString(divvalue, grcon.BgLineaDrawDigits);
                        str = num;
                    }
                    else
                    {
                        index = index + grcon.BgLogBaseValue;
                        divvalue = System.Math.Pow(10, index);
                        num = MyCsBase.FloatToLogStr((int)grcon.BgLogDrawStyle, divvalue);
                        str = num;
                    }
                    if (uniton)
                    {
                        str = str + MsrUnit.GetSymbolName(GChannelNo,grcon.BgUnit, grcon.BgUnitSymbol);
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Date-time label lines for X grid index. A linear-type X axis returns 0 with both texts
        /// empty. Otherwise the count from MyCsBase.GetDateTimeGraphString tells callers how many
        /// of text1 and text2 to draw.
        /// </summary>
        private int GetGridDateTimeTextBg(int index, out string text1, out string text2)
        {
            text1 = "";
            text2 = "";

            if (grcon.BgType == GraphDef.enumGridType.Linear)
                return 0;

            int ret = MyCsBase.GetDateTimeGraphString(grcon.BgDateTimeBaseValue, grcon.BgDateTimeDiv, index,grcon.BgDateTimeMode,
                                                out text1, out text2);

            return ret;
        }

        /// <summary>
        /// Returns the longest of the division texts for the left axis, the right axis when it is
        /// enabled, and the bottom axis. Callers measure it to find one x at which all stacked
        /// division labels can share a left edge. The comparison is strict, so on a tie the earlier
        /// text is kept. Example: lengths 7, 10 and 7 return the second text.
        /// </summary>
        private string GetGridDivMaxText()
        {
            int i, len,maxlen,dispno;
            string[] divtext = new string [256];
            string text;

            dispno = 0;

            string num;
            num = MyCsBase.GetFloatString(
                        grcon.LgLinearDivValue, grcon.LgLineaDrawDigits);
            divtext[dispno] = num
                                + MsrUnit.GetSymbolName(GChannelNo,grcon.LgUnit, grcon.LgUnitSymbol) + "/divL";
            dispno++;
            if (grcon.RgEnabled)
            {
                num = MyCsBase.GetFloatString(
                            grcon.RgLinearDivValue, grcon.RgLineaDrawDigits);
                divtext[dispno] = num
                                    + MsrUnit.GetSymbolName(GChannelNo,grcon.RgUnit, grcon.RgUnitSymbol) + "/divR";
                dispno++;
            }
            if (grcon.BgType == GraphDef.enumGridType.Linear)
            {
                num = MyCsBase.GetFloatString(
                            grcon.BgLinearDivValue, grcon.BgLineaDrawDigits);
                text = num
                        + MsrUnit.GetSymbolName(GChannelNo,grcon.BgUnit, grcon.BgUnitSymbol);
            }
            else
            {
                text = MyCsBase.GetDateTimeDivName(grcon.BgDateTimeDiv);
            }
            divtext[dispno] = text + "/div";
            dispno++;

            maxlen = 0;
            string retstr = "";
            for(i = 0; i < dispno; i++)
            {
                if (i == 0)
                {
                    retstr = divtext[i];
                    maxlen = divtext[i].Length;
                }
                else
                {
                    len = divtext[i].Length;
                    if(len > maxlen)
                    {
                        retstr = divtext[i];
                        maxlen = len;
                    }
                }
            }

            return retstr;
        }

        /// <summary>
        /// Division text for one axis, used both for drawing and for sizing its hit rectangle. The
        /// left text always uses the linear division value; the frame code only shows it when the
        /// left axis is linear. The right text is empty when the right axis is disabled. A
        /// date-time X axis uses the named division.
        /// </summary>
        private string GetGridDivText(GraphDef.enumGridClass gridno)
        {
            string str;

            switch (gridno)
            {
                case GraphDef.enumGridClass.Left:
                        string num;
                        num = MyCsBase.GetFloatString(
                                    grcon.LgLinearDivValue, grcon.LgLineaDrawDigits);
                        str = num
                                + MsrUnit.GetSymbolName(GChannelNo,grcon.LgUnit, grcon.LgUnitSymbol) + "/divL";
                    break;
                case GraphDef.enumGridClass.Right:
                    if (grcon.RgEnabled)
                    {
                        num = MyCsBase.GetFloatString(
                                    grcon.RgLinearDivValue, grcon.RgLineaDrawDigits);
                        str = num
                                + MsrUnit.GetSymbolName(GChannelNo,grcon.RgUnit, grcon.RgUnitSymbol) + "/divR";
                    }
                    else
                    {
                        str = "";
                    }
                    break;
                case GraphDef.enumGridClass.Bottom:
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        num = MyCsBase.GetFloatString(
                                    grcon.BgLinearDivValue, grcon.BgLineaDrawDigits);
                        str = num
                                + MsrUnit.GetSymbolName(GChannelNo,grcon.BgUnit, grcon.BgUnitSymbol) + "/div";
                    }
                    else
                    {
                        str = MyCsBase.GetDateTimeDivName(grcon.BgDateTimeDiv) + "/div";
                    }
                    break;
                default:
                    str = "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Fills a background box of the measured text size before drawing, so the label stays
        /// readable where it crosses grid lines.
        /// </summary>
        private void DrawTextBackFill(
                            Graphics gr,
                            Brush brBack,
                            Brush brGrid,
                            Font ft,
                            float xf1, float yf1,
                            string text)
        {
            SizeF size;

            size = new SizeF();
            size = gr.MeasureString(text, ft);
            gr.FillRectangle(brBack, xf1, yf1, size.Width, size.Height);
            gr.DrawString(text, ft, brGrid, xf1, yf1);
        }

        /// <summary>
        /// The fill still covers only the measured text size, but the text is laid out into rtf,
        /// which wraps or cuts it at that rectangle's bounds.
        /// </summary>
        private void DrawTextBackFillRect(
                            Graphics gr,
                            Brush brBack,
                            Brush brGrid,
                            Font ft,
                            RectangleF rtf,
                            string text)
        {
            SizeF size;

            size = new SizeF();
            size = gr.MeasureString(text, ft);
            gr.FillRectangle(brBack, rtf.Left, rtf.Top, size.Width, size.Height);
            gr.DrawString(text, ft, brGrid, rtf);
        }
        /// <summary>
        /// Fills the whole of rtf rather than the text size, so every legend row gets the same
        /// background width whatever the name's length.
        /// </summary>
        private void DrawTextBackFillRect2(
                            Graphics gr,
                            Brush brBack,
                            Brush brFront,
                            Font ft,
                            RectangleF rtf,
                            string text)
        {

            gr.FillRectangle(brBack, rtf.Left, rtf.Top, rtf.Width,rtf.Height);
            gr.DrawString(text, ft, brFront, rtf);
        }

        /// <summary>
        /// Draws a raised button: a fill, silver on the top and left edges, and dim grey on the
        /// bottom and right. The far corner is exclusive, so (19,1)-(36,18) fills a 17x17 square
        /// covering x 19 to 35 and y 1 to 17.
        /// </summary>
        private void DrawPanel(
            Graphics gr,
            Brush brPanel,
            float xf1, float yf1,
            float xf2, float yf2
                    )
        {
            int x1 = (int)xf1;
            int y1 = (int)yf1;
            int x2 = (int)xf2;
            int y2 = (int)yf2;
            x2--;
            y2--;
            int width = x2 - x1 + 1;
            int height = y2 - y1 + 1;

            Pen panelPen1 = new Pen(Color.Silver, 1);
            Pen panelPen2 = new Pen(Color.DimGray, 1);
            gr.FillRectangle(brPanel,
                    x1, y1,
                    width, height);
            gr.DrawLine(panelPen1, x1, y2, x1, y1);
            gr.DrawLine(panelPen1, x1, y1, x2, y1);
            gr.DrawLine(panelPen2, x1, y2, x2, y2);
            gr.DrawLine(panelPen2, x2, y2, x2, y1);
        }

        /// <summary>
        /// Sunken variant with inclusive corners and the light and dark edges swapped.
        /// (1,1)-(18,18) therefore fills an 18x18 square.
        /// </summary>
        private void DrawDownPanel(
            Graphics gr,
            Brush brPanel,
            int x1, int y1,
            int x2, int y2
                    )
        {
            int width = x2 - x1 + 1;
            int height = y2 - y1 + 1;

            Pen panelPen1 = new Pen(Color.WhiteSmoke, 1);
            Pen panelPen2 = new Pen(Color.DimGray, 1);
            gr.FillRectangle(brPanel,
                    x1, y1,
                    width, height);
            gr.DrawLine(panelPen2, x1, y2, x1, y1);
            gr.DrawLine(panelPen2, x1, y1, x2, y1);
            gr.DrawLine(panelPen1, x1, y2, x2, y2);
            gr.DrawLine(panelPen1, x2, y2, x2, y1);
        }

        /// <summary>
        /// Draws the title strip: an 18x18 marker at (1,1), then the +, - and settings buttons at x
        /// 19, 37 and 54 on a 17-pixel row. These positions must match the Setting1 to Setting3
        /// rectangles that DrawGraphWinFrame records, because those rectangles are what MouseDown
        /// actually tests.
        /// </summary>
        private void DrawGraphWinTitle(Graphics gr)
        {
            Brush brush;

            int xtitle, ytitle;
            int xSetting1 = 0;
            int xSetting2 = 0;
            int xSetting3 = 0;
            int yTitle;

            SizeF size;
            size = new SizeF();

            xtitle = 1;
            ytitle = 1;

            xSetting1 = 19;
            xSetting2 = 37;
            xSetting3 = 54;

            yTitle = ytitle + 17;

            // The marker is Tomato when the panel's CurCtlNo equals this control's CtrlNo, and
            // BlueViolet otherwise.
            if (CtrlNo == GraphCom.GPanelConfig[GPanelNo].CurCtlNo)
            {
                brush = new SolidBrush(Color.Tomato);
            }
            else
            {
                brush = new SolidBrush(Color.BlueViolet);
            }
            DrawDownPanel(gr, brush,
                xtitle, ytitle,
                    xtitle + 17, yTitle);


            Font fontSetting = new Font("MS UI Gothic", 10, FontStyle.Bold);
            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting1, ytitle,
                    xSetting1 + 17, yTitle);
            brush = new SolidBrush(Color.Black);
            string settingText = "+";
            size = gr.MeasureString(settingText, fontSetting);
            // Centres the glyph in the 17-pixel cell. A glyph measured 9 pixels wide is offset (17
            // - 9) / 2 = 4 from the cell's left edge; the vertical offset is computed the same
            // way.
            float tx = xSetting1 + (17f - size.Width) / 2f;
            float ty = ytitle + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting2, ytitle,
                    xSetting2 + 17, yTitle);
            brush = new SolidBrush(Color.Black);
            settingText = "-";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting2 + (17f - size.Width) / 2f;
            ty = ytitle + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            brush = new SolidBrush(Color.Gainsboro);
            // The settings button is twice as wide, 34 pixels, and its text is centred in that
            // width.
            DrawPanel(gr, brush,
                xSetting3, ytitle,
                    xSetting3 + 34, yTitle);
            brush = new SolidBrush(Color.Black);
            settingText = "設定";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting3 + (34f - size.Width) / 2f;
            ty = ytitle + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);
        }

        /// <summary>
        /// Alternative, taller title layout. It holds a heading; x + and - buttons; scroll-on and
        /// scroll-off buttons; a base-settings button; a second heading; and y + and - buttons. The
        /// rows start at y 18, 35, 52, 69, 86 and 103, and each button's area is stored in Setting1
        /// to Setting7. It begins by clearing every hit rectangle, so areas recorded earlier in the
        /// same paint are lost.
        /// </summary>
        private void DrawGraphWinTitleLg(Graphics gr)
        {
            Brush brush;

            int xtitle;
            int xSetting1 = 0;
            int xSetting2 = 0;
            int ySetting;

            SizeF size;
            size = new SizeF();

            xtitle = 1;

            xSetting1 = 19;
            xSetting2 = 37;

            ySetting = 1;

            string settingText;
            float tx, ty;

            int yT0, yT1, yT2, yT3, yT4, yT5, yT6;

            yT0 = ySetting + 17;
            yT1 = yT0 + 17;
            yT2 = yT1 + 17;
            yT3 = yT2 + 17;
            yT4 = yT3 + 17;
            yT5 = yT4 + 17;
            yT6 = yT5 + 17;

            ClearPicMoseArea();

            // タイトル
            Font fontSetting = new Font("MS UI Gothic", 10, FontStyle.Bold);
            brush = new SolidBrush(Color.Black);
            settingText = " 時間軸設定";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xtitle;
            ty = ySetting;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            //ｘの＋
            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting1, yT0,
                    xSetting1 + 17, yT1 - 1);
            // Hit heights are one less than the 17-pixel row pitch; for this row (35 - 1) - 18 =
            // 16, matching a panel drawn down to yT1 - 1.
            picMouseArea.Setting1.X = xSetting1;
            picMouseArea.Setting1.Y = yT0;
            picMouseArea.Setting1.Width = 17;
            picMouseArea.Setting1.Height = (yT1 - 1) - yT0;
            brush = new SolidBrush(Color.Black);
            settingText = "+";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting1 + (17f - size.Width) / 2f;
            ty = yT0 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            // ｘの－
            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting2, yT0,
                    xSetting2 + 17, yT1 - 1);
            picMouseArea.Setting2.X = xSetting2;
            picMouseArea.Setting2.Y = yT0;
            picMouseArea.Setting2.Width = 17;
            picMouseArea.Setting2.Height = (yT1 - 1) - yT0;
            brush = new SolidBrush(Color.Black);
            settingText = "-";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting2 + (17f - size.Width) / 2f;
            ty = yT0 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            // The scroll buttons act as a pair. The one matching DaqControl.AutoXScrollOn is drawn
            // LimeGreen and the other Gainsboro.
            if (DaqControl.AutoXScrollOn)
            {
                brush = new SolidBrush(Color.LimeGreen);
            }
            else
            {
                brush = new SolidBrush(Color.Gainsboro);
            }
            // The scroll buttons are 102 pixels wide from x 19; the base-settings button below
            // them is the same width but starts at x 1.
            DrawPanel(gr, brush,
                xSetting1, yT1,
                    xSetting1 + 102, yT2 - 1);
            picMouseArea.Setting3.X = xSetting1;
            picMouseArea.Setting3.Y = yT1;
            picMouseArea.Setting3.Width = 102;
            picMouseArea.Setting3.Height = (yT2 - 1) - yT1;
            brush = new SolidBrush(Color.Black);
            settingText = "スクロールオン";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting1 + (102f - size.Width) / 2f;
            ty = yT1 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            if (!DaqControl.AutoXScrollOn)
            {
                brush = new SolidBrush(Color.LimeGreen);
            }
            else
            {
                brush = new SolidBrush(Color.Gainsboro);
            }
            DrawPanel(gr, brush,
                xSetting1, yT2,
                    xSetting1 + 102, yT3 - 1);
            picMouseArea.Setting4.X = xSetting1;
            picMouseArea.Setting4.Y = yT2;
            picMouseArea.Setting4.Width = 102;
            picMouseArea.Setting4.Height = (yT3 - 1) - yT2;
            brush = new SolidBrush(Color.Black);
            settingText = "スクロールオフ";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting1 + (102f - size.Width) / 2f;
            ty = yT2 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);


            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xtitle, yT3,
                    xtitle + 102, yT4 - 1);
            picMouseArea.Setting5.X = xtitle;
            picMouseArea.Setting5.Y = yT3;
            picMouseArea.Setting5.Width = 102;
            picMouseArea.Setting5.Height = (yT4 - 1) - yT3;
            brush = new SolidBrush(Color.Black);
            settingText = "グラフ基本設定";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xtitle + (102f - size.Width) / 2f;
            ty = yT3 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);


            // Second heading on its own row at yT4, above the y-axis buttons.
            brush = new SolidBrush(Color.Black);
            settingText = " 縦軸設定";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xtitle;
            ty = yT4;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            //ｙの＋
            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting1, yT5,
                    xSetting1 + 17, yT6 - 1);
            picMouseArea.Setting6.X = xSetting1;
            picMouseArea.Setting6.Y = yT5;
            picMouseArea.Setting6.Width = 17;
            picMouseArea.Setting6.Height = (yT6 - 1) - yT5;
            brush = new SolidBrush(Color.Black);
            settingText = "+";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting1 + (17f - size.Width) / 2f;
            ty = yT5 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);

            // ｙの－
            brush = new SolidBrush(Color.Gainsboro);
            DrawPanel(gr, brush,
                xSetting2, yT5,
                    xSetting2 + 17, yT6 - 1);
            brush = new SolidBrush(Color.Black);
            picMouseArea.Setting7.X = xSetting2;
            picMouseArea.Setting7.Y = yT5;
            picMouseArea.Setting7.Width = 17;
            picMouseArea.Setting7.Height = (yT6 - 1) - yT5;
            settingText = "-";
            size = gr.MeasureString(settingText, fontSetting);
            tx = xSetting2 + (17f - size.Width) / 2f;
            ty = yT5 + (17f - size.Height) / 2f;
            gr.DrawString(settingText, fontSetting, brush, tx, ty);
        }

        /// <summary>
        /// Draws everything except curves and cursors: background, grid, scale labels, division
        /// texts and legend. On the way it records the hit rectangles for the title buttons,
        /// division labels and legend. Layout depends on GraphType: Osc and Trend put labels inside
        /// the plot, Graph puts them outside with tick marks. xmax, ymax, cwidth and cheight bound
        /// the free region where the legend goes.
        /// </summary>
        private void DrawGraphWinFrame(Graphics gr)
        {
            string text;
            int i, j;
            int yDivNum, xDivNum;

            int graWidth, graHeight;

            Rectangle graphRect = GetGraphArea();
            graWidth = graphRect.Right - graphRect.Left;
            graHeight = graphRect.Bottom - graphRect.Top;

            { //ピクチャーボックスへのマウスクリックチェック用座標領域
                // Clearing first drops the hit areas of the previous layout. The three title
                // buttons are then re-registered at the coordinates DrawGraphWinTitle draws them
                // at.
                ClearPicMoseArea();

                picMouseArea.Setting1.X = 19;
                picMouseArea.Setting1.Y = 1;
                picMouseArea.Setting1.Width = 17;
                picMouseArea.Setting1.Height = 17;

                picMouseArea.Setting2.X = 37;
                picMouseArea.Setting2.Y = 1;
                picMouseArea.Setting2.Width = 17;
                picMouseArea.Setting2.Height = 17;

                picMouseArea.Setting3.X = 54;
                picMouseArea.Setting3.Y = 1;
                picMouseArea.Setting3.Width = 34;
                picMouseArea.Setting3.Height = 17;
            }

            RectangleF graRectf;

            Brush br, brBack, brFront;
            Pen gridPen, solidPen;
            Color gridColor;
            Color backColor;

            gridColor = grcon.GridColor;
            backColor = grcon.BackColor;

            gridPen = new Pen(gridColor, (float)1);
            solidPen = new Pen(Color.Black, (float)1);
            br = new SolidBrush(gridColor);
            brBack = new SolidBrush(backColor);
            brFront = new SolidBrush(Color.Black);

            // The plot is filled with the configured back colour and outlined with a solid
            // grid-colour border before the dashed grid is drawn on it.
            gr.FillRectangle(brBack, graphRect);
            gr.DrawRectangle(gridPen, graphRect);

            gridPen.DashStyle = DashStyle.Dash;
            gridPen.Width = 1;

            yDivNum = grcon.YDivNum;
            double pitchY;
            pitchY = (double)graHeight / (double)yDivNum;
            for (j = 0; j < yDivNum; j++)
            {
                int iy;
                int ix1, ix2;

                iy = graphRect.Bottom - j * graHeight / yDivNum;
                ix1 = graphRect.Left;
                ix2 = graphRect.Right;
                if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == yDivNum / 2)
                {
                    gridPen.Width = (float)2;
                }
                else
                {
                    gridPen.Width = (float)1;
                }
                if (j > 0)
                {
                    gr.DrawLine(gridPen, ix1, iy, ix2, iy);
                    gridPen.Width = (float)1;
                }
                // When either Y axis is logarithmic, each division is treated as a decade.
                // Sub-lines for the values 2 to 9 are drawn above each division's base line, at
                // offsets from MyCsBase.LogValueFromBaseWidth for that division height.
                if (grcon.LgMode == GraphDef.enumGridMode.Log
                        || (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Log))
                {
                    for (i = 2; i <= 9; i++)
                    {
                        int value;
                        value = MyCsBase.LogValueFromBaseWidth(pitchY, i);
                        iy = graphRect.Bottom - j * graHeight / yDivNum - value;
                        ix1 = graphRect.Left;
                        ix2 = graphRect.Right;
                        gr.DrawLine(gridPen, ix1, iy, ix2, iy);
                    }
                }
            }
            xDivNum = grcon.XDivNum;
            double pitchX;
            pitchX = (double)graWidth / (double)xDivNum;
            // Vertical lines start at j 0, over the left border, and stop one division before the
            // right border. Log sub-lines are added only for a linear-type X axis in log mode,
            // never for a date-time axis.
            for (j = 0; j < xDivNum; j++)
            {
                int ix, iy1, iy2;

                ix = graphRect.Left + j * graWidth / xDivNum;
                iy1 = graphRect.Top;
                iy2 = graphRect.Bottom;
                if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == xDivNum / 2)
                {
                    gridPen.Width = (float)2;
                }
                else
                {
                    gridPen.Width = (float)1;
                }
                gr.DrawLine(gridPen, ix, iy1, ix, iy2);
                gridPen.Width = (float)1;
                if (grcon.BgMode == GraphDef.enumGridMode.Log && grcon.BgType == GraphDef.enumGridType.Linear)
                {
                    for (i = 2; i <= 9; i++)
                    {
                        int value;
                        value = MyCsBase.LogValueFromBaseWidth(pitchX, i);
                        ix = graphRect.Left + j * graWidth / xDivNum + value;
                        gr.DrawLine(gridPen, ix, iy1, ix, iy2);
                    }
                }
            }


            // Both fonts take their sizes from the panel configuration, so all graphs of a panel
            // share label sizes. The bold channel font is used only for an outside legend.
            string fontFaceName = "MS Gothic";
            Font unitGridFont = new Font(fontFaceName, (float)GraphCom.GPanelConfig[GPanelNo].UnitGridFontSize);
            Font channelFont = new Font(fontFaceName, (float)GraphCom.GPanelConfig[GPanelNo].ChannelFontSize, FontStyle.Bold);

            SizeF size;
            size = new SizeF();

            float fx, fy;
            float xmax, ymax;
            xmax = 0;
            ymax = 0;

            // The legend region defaults to the whole user control. An inside legend starts from
            // the plot inset by 4 pixels, and the label code below moves xmax right and pulls
            // cwidth and cheight in past every label it draws. An outside legend gets its bounds
            // after this switch.
            float cwidth = this.ClientRectangle.Width;
            float cheight = this.ClientRectangle.Height;
            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
            {
                xmax = graphRect.Left + 4;
                ymax = graphRect.Top + 4;
                cwidth = graphRect.Right - 4;
                cheight = graphRect.Bottom - 4;
            }


            switch (grcon.GraphType)
            {
                // Osc: each axis gets one label at its centre line, index yDivNum / 2 for Y and
                // xDivNum / 2 for X, with the unit appended.
                case GraphDef.enumGraphType.Osc:
                    // 左y軸ラインのスケール表示
                    text = GetGridValueText(GraphDef.enumGridClass.Left, yDivNum / 2, true);
                    size = gr.MeasureString(text, unitGridFont);
                    // graHeight / 2 is integer division, and subtracting the text height puts the
                    // label just above the centre line. With a height of 271 the line is 135
                    // pixels above the bottom.
                    fy = graphRect.Bottom - graHeight / 2 - size.Height;
                    fx = graphRect.Left + 1;
                    gr.DrawString(text, unitGridFont, br, fx, fy);
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        xmax = (float)MyCsBase.GetMaxDataDbl(xmax, fx + size.Width);
                    }
                    // 右y軸ラインのスケール表示
                    if (grcon.RgEnabled)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Right, yDivNum / 2, true);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - graHeight / 2 - size.Height;
                        // The right-axis label is right-aligned 1 pixel inside the right edge, and
                        // an inside legend must end before its left side.
                        fx = graphRect.Right - 1 - size.Width;
                        gr.DrawString(text, unitGridFont, br, fx, fy);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                        }
                    }

                    // x軸ラインのスケール表示
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Bottom, xDivNum / 2, true);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - size.Height;
                        // The X label is centred on the middle vertical line with a background
                        // box, and an inside legend must end above it.
                        fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                        }
                    }
                    else
                    {
                        int num;
                        string text1, text2;
                        num = GetGridDateTimeTextBg(xDivNum / 2, out text1, out text2);
                        for (i = 0; i < num; i++)
                        {
                            if (i == 0) text = text1;
                            else text = text2;
                            size = gr.MeasureString(text, unitGridFont);
                            // Date-time labels stack upward from the bottom edge: text1 on the
                            // lowest row and text2 one text height above it.
                            fy = graphRect.Bottom - size.Height * (i + 1);
                            fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                            DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                            {
                                cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                            }
                        }
                    }

                    // The division texts are stacked at the top right. Measuring the longest of
                    // them first gives one x, 4 pixels in from the right edge, so all stacked
                    // labels share a left edge. Each label drawn also registers its hit rectangle,
                    // and the next goes 2 pixels below.
                    text = GetGridDivMaxText();
                    size = gr.MeasureString(text, unitGridFont);
                    fx = graphRect.Right - size.Width - 4;
                    fy = graphRect.Top + 4;

                    if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Left);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft,
                                    (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Right);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    // The bottom division text appears for a linear-type X axis in linear mode or
                    // for any date-time X axis. A log X axis gets no text and no hit rectangle.
                    if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                    }
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        // An inside legend must end where the stacked division texts begin.
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }
                    break;
                // Trend: Y labels sit just inside the left edge at every division, the top one
                // with its unit. Right-axis labels run from 1 to yDivNum - 1, right-aligned to the
                // edge, and maxXT keeps the leftmost of them.
                case GraphDef.enumGraphType.Trend:
                    // 左y軸ラインのスケール表示
                    for (i = 0; i <= yDivNum; i++)
                    {
                        if (i == yDivNum)
                            text = GetGridValueText(GraphDef.enumGridClass.Left, i, true);
                        else
                            text = GetGridValueText(GraphDef.enumGridClass.Left, i, false);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                        fx = graphRect.Left + 1;
                        gr.DrawString(text, unitGridFont, br, fx, fy);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            xmax = (float)MyCsBase.GetMaxDataDbl(xmax, fx + size.Width);
                        }
                    }
                    //右y軸ラインのスケール表示
                    float maxXT = graphRect.Right;
                    if (grcon.RgEnabled)
                    {
                        for (i = 1; i < yDivNum; i++)
                        {
                            if (i == yDivNum - 1)
                                text = GetGridValueText(GraphDef.enumGridClass.Right, i, true);
                            else
                                text = GetGridValueText(GraphDef.enumGridClass.Right, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                            fx = graphRect.Right - size.Width;
                            gr.DrawString(text, unitGridFont, br, fx, fy);
                            if (maxXT > fx)
                            {
                                maxXT = fx;
                            }
                        }
                    }
                    // x軸ラインのスケール表示
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        // Linear X labels are right-aligned to their division line for 1 to
                        // xDivNum - 1; at the last line only the unit is drawn. For an inside
                        // legend cheight is lowered to the top of these labels.
                        for (i = 1; i <= xDivNum; i++)
                        {
                            fy = 0;
                            if (i < xDivNum)
                            {
                                text = GetGridValueText(GraphDef.enumGridClass.Bottom, i, false);
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom - size.Height;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width;
                                gr.DrawString(text, unitGridFont, br, fx, fy);
                            }
                            if (i == xDivNum)
                            {
                                text = MsrUnit.GetSymbolName(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol);
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom - size.Height;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width;
                                gr.DrawString(text, unitGridFont, br, fx, fy);
                            }
                            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                            {
                                cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                            }
                        }
                    }
                    else
                    {
                        // Date-time X labels are centred on each inner line with up to two stacked
                        // rows; the last line at the right edge gets none.
                        for (i = 1; i <= xDivNum; i++)
                        {
                            int num;
                            string text1, text2;
                            num = GetGridDateTimeTextBg(i, out text1, out text2);
                            if (i < xDivNum)
                            {
                                for (j = 0; j < num; j++)
                                {
                                    if (j == 0) text = text1;
                                    else text = text2;
                                    size = gr.MeasureString(text, unitGridFont);
                                    fy = graphRect.Bottom - size.Height * (j + 1);
                                    fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                                    DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                                    {
                                        cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                                    }
                                }
                            }
                        }
                    }

                    text = GetGridDivMaxText();
                    size = gr.MeasureString(text, unitGridFont);
                    // Positioning the stacked division texts from maxXT instead of the right edge
                    // keeps them 4 pixels left of the right-axis labels when those are shown.
                    fx = maxXT - size.Width - 4;
                    fy = graphRect.Top + 4;

                    if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Left);
                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.RgMode == GraphDef.enumGridMode.Linear && grcon.RgEnabled)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Right);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                        || grcon.BgType == GraphDef.enumGridType.DateTime)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                    }

                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }
                    break;
                case GraphDef.enumGraphType.Graph:
                    break;
            }

            // An outside legend uses the strip left of the plot, from x 4 and 20 pixels below the
            // plot top to 4 pixels left of the plot. For a Graph type, cwidth is then limited by
            // the Y unit text.
            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Outside)
            {
                xmax = 4;
                ymax = graphRect.Top+20;
                cwidth = graphRect.Left - 4;
                cheight = graphRect.Bottom - 4;
            }


            switch (grcon.GraphType)
            {
                // Graph: labels go outside the plot, with 5-pixel ticks set 4 pixels away from the
                // plot edges, a solid axis line on each labelled side, and units centred
                // alongside. maxT tracks the leftmost x of the left labels and ticks, so the left
                // unit text lands just outside them.
                case GraphDef.enumGraphType.Graph:
                    float maxT, maxT1, maxT2;
                    maxT = (float)graphRect.Left;
                    // 左y軸ラインのスケール表示
                    for (i = 0; i <= yDivNum; i++)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Left, i, false);
                        size = gr.MeasureString(text, unitGridFont);
                        if (i < yDivNum)
                        {
                            // Each label sits above its tick and is right-aligned 4 pixels left of
                            // the plot. The top index (i == yDivNum) gets a tick but no label.
                            fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                            fx = graphRect.Left - size.Width - 4;
                            gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            if (fx < maxT)
                            {
                                maxT = fx;
                            }
                        }
                        fy = graphRect.Bottom - i * graHeight / yDivNum;
                        fx = graphRect.Left - 4 - 5;
                        maxT1 = graphRect.Left - 4;
                        gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                        if (fx < maxT)
                        {
                            maxT = fx;
                        }
                    }
                    maxT2 = graphRect.Top;
                    fy = graphRect.Bottom;
                    fx = graphRect.Left - 4;
                    maxT1 = graphRect.Left - 4;
                    // Solid left axis line at x = Left - 4, from the plot bottom to its top.
                    gr.DrawLine(solidPen, fx, fy, maxT1, maxT2);
                    text = MsrUnit.GetSymbolName(GChannelNo, grcon.LgUnit, grcon.LgUnitSymbol);
                    size = gr.MeasureString(text, unitGridFont);
                    fy = graphRect.Bottom - graHeight / 2 - size.Height / 2;
                    fx = maxT - size.Width - 1;
                    gr.DrawString(text, unitGridFont, brFront, fx, fy);
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Outside)
                    {
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }

                    // 右y軸ラインのスケール表示
                    float maxY = graphRect.Right;

                    // The right axis mirrors the left. The labels start 5 pixels right of the
                    // plot, the label loop moves maxY past each one drawn, and the right unit text
                    // is drawn starting at maxY.
                    if (grcon.RgEnabled)
                    {
                        for (i = 0; i <= yDivNum; i++)
                        {
                            text = GetGridValueText(GraphDef.enumGridClass.Right, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            if (i < yDivNum)
                            {
                                fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                                fx = graphRect.Right + 4 + 1;
                                gr.DrawString(text, unitGridFont, brFront, fx, fy);
                                fx = fx + size.Width;
                                if (fx > maxY)
                                {
                                    maxY = fx;
                                }
                            }
                            fy = graphRect.Bottom - i * graHeight / yDivNum;
                            fx = graphRect.Right + 4;
                            maxT1 = graphRect.Right + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                            if (maxT1 > maxY)
                            {
                                maxY = fx;
                            }
                        }
                        maxT2 = graphRect.Top;
                        fy = graphRect.Bottom;
                        fx = graphRect.Right + 4;
                        maxT1 = graphRect.Right + 4;
                        gr.DrawLine(solidPen, fx, fy, maxT1, maxT2);
                        text = MsrUnit.GetSymbolName(GChannelNo, grcon.RgUnit, grcon.RgUnitSymbol);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - graHeight / 2 - size.Height / 2;
                        fx = maxY;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);
                    }
                    // Numeric X labels are centred under their ticks, 10 pixels below the plot.
                    // The unit, followed by the first X channel's name in parentheses when an X
                    // channel is set, is centred one text line lower.
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        // ｘ軸ラインのスケール表示
                        for (i = 0; i <= xDivNum; i++)
                        {
                            text = GetGridValueText(GraphDef.enumGridClass.Bottom, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            fy = graphRect.Bottom + 4 + 5 + 1;
                            fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                            gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            fy = graphRect.Bottom + 4;
                            fx = graphRect.Left + i * graWidth / xDivNum;
                            maxT1 = graphRect.Bottom + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, fx, maxT1);
                        }
                        fy = graphRect.Bottom + 4;
                        fx = graphRect.Left;
                        maxT1 = graphRect.Right;
                        gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                        text = MsrUnit.GetSymbolName(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol);
                        if (grcon.BgXChannelNum > 0)
                        {
                            text = text + "(" + MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].Name + ")";
                        }
                        size = gr.MeasureString(text, unitGridFont);
                        fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                        fy = graphRect.Bottom + 4 + 5 + size.Height;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);

                    }
                    else
                    {
                        // Date-time X: with two rows per label, text2 is drawn first, so it ends
                        // up above text1; a single row uses text1.
                        for (i = 0; i <= xDivNum; i++)
                        { //ｘ軸数値
                            int num;
                            string text1, text2;
                            num = GetGridDateTimeTextBg(i, out text1, out text2);
                            for (j = 0; j < num; j++)
                            {
                                if (num == 1)
                                {
                                    text = text1;
                                }
                                else
                                {
                                    if (j == 0) text = text2;
                                    else text = text1;
                                }
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom + 4 + 5 + 1 + size.Height * j;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                                gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            }

                            fy = graphRect.Bottom + 4;
                            fx = graphRect.Left + i * graWidth / xDivNum;
                            maxT1 = graphRect.Bottom + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, fx, maxT1);
                        }
                    }
                    fy = graphRect.Bottom + 4;
                    fx = graphRect.Left;
                    maxT1 = graphRect.Right;
                    gr.DrawLine(solidPen, fx, fy, maxT1, fy);

                    {
                        // All enabled linear division texts are joined with spaces into one line,
                        // drawn right-aligned 4 pixels inside the plot's right end and 4 pixels
                        // above its top edge.
                        if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Left);
                        }
                        else
                        {
                            text = "";
                        }
                        if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = text + " " + GetGridDivText(GraphDef.enumGridClass.Right);
                        }
                        if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                        {
                            text = text + " " + GetGridDivText(GraphDef.enumGridClass.Bottom);
                        }
                    }
                    if (text != "")
                    {
                        size = gr.MeasureString(text, unitGridFont);
                        fx = graphRect.Right - size.Width - 4;
                        fy = graphRect.Top - size.Height - 4;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);
                        // Hit rectangles are laid along that line by measuring each part on its
                        // own and moving fx on by its width, so each area starts where the
                        // previous part's measured width ends.
                        if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Left);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft, (int)fx, (int)fy, size);
                            fx = fx + size.Width;
                        }
                        if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Right);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                            fx = fx + size.Width;
                        }
                        if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                        }
                    }
                    break;
                case GraphDef.enumGraphType.Osc:
                    break;
                case GraphDef.enumGraphType.Trend:
                    break;
            }

            // The Lissajous panel's frame is drawn after the main frame, in the space GetGraphArea
            // reserves on the left.
            if (grcon.LissajousOn)
            {
                DrawGraphWinOptionFrame(gr);
            }

            // チャンネル名の表示
            if (grcon.LegendEnable)
            {
                if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                {
                    brFront = new SolidBrush(gridColor);
                }
                else
                {
                    brFront = new SolidBrush(Color.Black);
                }
                float w1, h1;
                fy = ymax;
                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    text = MsrChannel.DataChannel[GChannelNo, grcon.LgYChannel[i]].Name;
                    size = gr.MeasureString(text, unitGridFont);
                    fx = xmax + 10;
                    // The name's box runs from 10 pixels right of xmax to cwidth. An inside legend
                    // draws it in grid colour on the back colour; an outside legend draws it in
                    // bold black.
                    w1 = cwidth - xmax - 10;
                    h1 = (float)size.Height;
                    graRectf = new RectangleF(fx, fy, w1, h1);

                    if (fy + h1 > cheight)
                    {
                        break;
                    }
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        DrawTextBackFillRect(gr, brBack, br, unitGridFont, graRectf, text);
                    }
                    else
                    {
                        gr.DrawString(text, channelFont, brFront, graRectf);
                    }

                    // A 12-pixel patch of back colour is painted under the line sample so grid
                    // lines do not show through it.
                    Rectangle mosRect = new Rectangle((int)(xmax - 1), (int)(fy - 1), 12, (int)(h1 + 2));
                    gr.FillRectangle(brBack, mosRect);

                    Pen channelPen =
                        new Pen(grcon.LChannnelDraw[i].LineColor,
                                                (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                        (DashStyle)grcon.LChannnelDraw[i].LineStyle;
                    gr.DrawLine(channelPen,
                        xmax, fy + h1 / 2,
                        xmax + 10, fy + h1 / 2);
                    fy = fy + h1;
                }

                if (grcon.RgEnabled == true)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        text = MsrChannel.DataChannel[GChannelNo, grcon.RgYChannel[i]].Name;
                        size = gr.MeasureString(text, unitGridFont);
                        fx = xmax + 10;
                        w1 = cwidth - xmax - 10;
                        h1 = (float)size.Height;
                        graRectf = new RectangleF(fx, fy, w1, h1);

                        if (fy + h1 > cheight)
                        {
                            break;
                        }
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            DrawTextBackFillRect(gr, brBack, br, unitGridFont, graRectf, text);
                        }
                        else
                        {
                            gr.DrawString(text, channelFont, brFront, graRectf);
                        }

                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                                (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;
                        gr.DrawLine(channelPen,
                            xmax, fy + h1 / 2,
                            xmax + 10, fy + h1 / 2);
                        fy = fy + h1;
                    }
                }

                // ChannelName[0] becomes the whole block, from (xmax, ymax) to cwidth and the end
                // of the last row. MouseDown treats any click inside it as a request for the
                // channel dialog.
                cheight = fy;
                picMouseArea.ChannelName[0].X = (int)xmax;
                picMouseArea.ChannelName[0].Y = (int)ymax;
                picMouseArea.ChannelName[0].Width = (int)(cwidth - xmax);
                picMouseArea.ChannelName[0].Height = (int)(cheight - ymax);
            }
        }

        /// <summary>
        /// Variant of DrawGraphWinFrame with the same grid and label logic. It neither clears nor
        /// re-registers the title buttons, so Setting areas recorded by DrawGraphWinTitleLg stay in
        /// place. An outside legend starts lower, and left legend rows use a 15-pixel line sample,
        /// a narrower text box and a white row background.
        /// </summary>
        private void DrawGraphWinFrameLg(Graphics gr)
        {
            string text;
            int i, j;
            int yDivNum, xDivNum;

            int graWidth, graHeight;

            Rectangle graphRect = GetGraphArea();
            graWidth = graphRect.Right - graphRect.Left;
            graHeight = graphRect.Bottom - graphRect.Top;

            RectangleF graRectf;

            Brush br, brBack, brFront,brWhite;
            Pen gridPen, solidPen;
            Color gridColor;
            Color backColor;

            gridColor = grcon.GridColor;
            backColor = grcon.BackColor;

            gridPen = new Pen(gridColor, (float)1);
            solidPen = new Pen(Color.Black, (float)1);
            br = new SolidBrush(gridColor);
            brBack = new SolidBrush(backColor);
            brFront = new SolidBrush(Color.Black);
            brWhite = new SolidBrush(Color.White);

            { // 背景部分塗りつぶし
                gr.FillRectangle(brBack, graphRect);
                gr.DrawRectangle(gridPen, graphRect);
            }

            gridPen.DashStyle = DashStyle.Dash;
            gridPen.Width = 1;

            { // グリッド線描画
                yDivNum = grcon.YDivNum;
                double pitchY;
                pitchY = (double)graHeight / (double)yDivNum;
                for (j = 0; j < yDivNum; j++)
                {
                    int iy;
                    int ix1, ix2;

                    iy = graphRect.Bottom - j * graHeight / yDivNum;
                    ix1 = graphRect.Left;
                    ix2 = graphRect.Right;
                    if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == yDivNum / 2)
                    {
                        gridPen.Width = (float)2;
                    }
                    else
                    {
                        gridPen.Width = (float)1;
                    }
                    if (j > 0)
                    {
                        gr.DrawLine(gridPen, ix1, iy, ix2, iy);
                        gridPen.Width = (float)1;
                    }
                    if (grcon.LgMode == GraphDef.enumGridMode.Log
                            || (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Log))
                    {
                        for (i = 2; i <= 9; i++)
                        {
                            int value;
                            value = MyCsBase.LogValueFromBaseWidth(pitchY, i);
                            iy = graphRect.Bottom - j * graHeight / yDivNum - value;
                            ix1 = graphRect.Left;
                            ix2 = graphRect.Right;
                            gr.DrawLine(gridPen, ix1, iy, ix2, iy);
                        }
                    }
                }
                xDivNum = grcon.XDivNum;
                double pitchX;
                pitchX = (double)graWidth / (double)xDivNum;
                for (j = 0; j < xDivNum; j++)
                {
                    int ix, iy1, iy2;

                    ix = graphRect.Left + j * graWidth / xDivNum;
                    iy1 = graphRect.Top;
                    iy2 = graphRect.Bottom;
                    if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == xDivNum / 2)
                    {
                        gridPen.Width = (float)2;
                    }
                    else
                    {
                        gridPen.Width = (float)1;
                    }
                    gr.DrawLine(gridPen, ix, iy1, ix, iy2);
                    gridPen.Width = (float)1;
                    if (grcon.BgMode == GraphDef.enumGridMode.Log && grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        for (i = 2; i <= 9; i++)
                        {
                            int value;
                            value = MyCsBase.LogValueFromBaseWidth(pitchX, i);
                            ix = graphRect.Left + j * graWidth / xDivNum + value;
                            gr.DrawLine(gridPen, ix, iy1, ix, iy2);
                        }
                    }
                }
            }

            // スケール表示欄のフォント定義
            Font unitGridFont = new Font("MS UI Gothic", (float)GraphCom.GPanelConfig[GPanelNo].UnitGridFontSize);
            Font channelFont = new Font("MS UI Gothic", (float)GraphCom.GPanelConfig[GPanelNo].ChannelFontSize, FontStyle.Bold);
            SizeF size;
            size = new SizeF();

            float fx, fy;
            float xmax, ymax;
            xmax = 0;
            ymax = 0;

            float cwidth, cheight;
            cwidth = this.ClientRectangle.Width;
            cheight = this.ClientRectangle.Height;
            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
            {
                xmax = graphRect.Left + 4;
                ymax = graphRect.Top + 4;
                cwidth = graphRect.Right - 4;
                cheight = graphRect.Bottom - 4;
            }

            switch (grcon.GraphType)
            {
                case GraphDef.enumGraphType.Osc:
                    // 左y軸ラインのスケール表示
                    text = GetGridValueText(GraphDef.enumGridClass.Left, yDivNum / 2, true);
                    size = gr.MeasureString(text, unitGridFont);
                    fy = graphRect.Bottom - graHeight / 2 - size.Height;
                    fx = graphRect.Left + 1;
                    gr.DrawString(text, unitGridFont, br, fx, fy);
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        xmax = (float)MyCsBase.GetMaxDataDbl(xmax, fx + size.Width);
                    }
                    // 右y軸ラインのスケール表示
                    if (grcon.RgEnabled)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Right, yDivNum / 2, true);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - graHeight / 2 - size.Height;
                        fx = graphRect.Right - 1 - size.Width;
                        gr.DrawString(text, unitGridFont, br, fx, fy);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                        }
                    }

                    // x軸ラインのスケール表示
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Bottom, xDivNum / 2, true);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - size.Height;
                        fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                        }
                    }
                    else
                    {
                        int num;
                        string text1, text2;
                        num = GetGridDateTimeTextBg(xDivNum / 2, out text1, out text2);
                        for (i = 0; i < num; i++)
                        {
                            if (i == 0) text = text1;
                            else text = text2;
                            size = gr.MeasureString(text, unitGridFont);
                            fy = graphRect.Bottom - size.Height * (i + 1);
                            fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                            DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                            {
                                cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                            }
                        }
                    }

                    text = GetGridDivMaxText();
                    size = gr.MeasureString(text, unitGridFont);
                    fx = graphRect.Right - size.Width - 4;
                    fy = graphRect.Top + 4;

                    if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Left);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft,
                                    (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Right);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                    }
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }
                    break;
                case GraphDef.enumGraphType.Trend:
                    // 左y軸ラインのスケール表示
                    for (i = 0; i <= yDivNum; i++)
                    {
                        if (i == yDivNum)
                            text = GetGridValueText(GraphDef.enumGridClass.Left, i, true);
                        else
                            text = GetGridValueText(GraphDef.enumGridClass.Left, i, false);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                        fx = graphRect.Left + 1;
                        gr.DrawString(text, unitGridFont, br, fx, fy);
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            xmax = (float)MyCsBase.GetMaxDataDbl(xmax, fx + size.Width);
                        }
                    }
                    //右y軸ラインのスケール表示
                    float maxXT = graphRect.Right;
                    if (grcon.RgEnabled)
                    {
                        for (i = 1; i < yDivNum; i++)
                        {
                            if (i == yDivNum - 1)
                                text = GetGridValueText(GraphDef.enumGridClass.Right, i, true);
                            else
                                text = GetGridValueText(GraphDef.enumGridClass.Right, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;

                            fx = graphRect.Right - size.Width;
                            gr.DrawString(text, unitGridFont, br, fx, fy);
                            if (maxXT > fx)
                            {
                                maxXT = fx;
                            }
                        }
                    }
                    // x軸ラインのスケール表示
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        for (i = 1; i <= xDivNum; i++)
                        {
                            fy = 0;
                            if (i < xDivNum)
                            {
                                text = GetGridValueText(GraphDef.enumGridClass.Bottom, i, false);
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom - size.Height;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width;
                                gr.DrawString(text, unitGridFont, br, fx, fy);
                            }
                            if (i == xDivNum)
                            {
                                text = MsrUnit.GetSymbolName(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol);
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom - size.Height;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width;
                                gr.DrawString(text, unitGridFont, br, fx, fy);
                            }
                            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                            {
                                cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                            }
                        }
                    }
                    else
                    {
                        for (i = 1; i <= xDivNum; i++)
                        {
                            int num;
                            string text1, text2;
                            num = GetGridDateTimeTextBg(i, out text1, out text2);
                            if(i < xDivNum)
                            {
                                for (j = 0; j < num; j++)
                                {
                                    if (j == 0) text = text1;
                                    else text = text2;
                                    size = gr.MeasureString(text, unitGridFont);
                                    fy = graphRect.Bottom - size.Height * (j + 1);
                                    fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                                    DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                                    {
                                        cheight = (float)MyCsBase.GetMinDataDbl(cheight, fy);
                                    }
                                }
                            }
                        }
                    }

                    text = GetGridDivMaxText();
                    size = gr.MeasureString(text, unitGridFont);
                    fx = maxXT - size.Width - 4;
                    fy = graphRect.Top + 4;

                    if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Left);
                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.RgMode == GraphDef.enumGridMode.Linear && grcon.RgEnabled)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Right);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                        fy = fy + 2 + size.Height;
                    }
                    if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                        || grcon.BgType == GraphDef.enumGridType.DateTime)
                    {
                        text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                        DrawTextBackFill(gr, brBack, br, unitGridFont, fx, fy, text);
                        size = gr.MeasureString(text, unitGridFont);
                        MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                    }

                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }

                    break;
                case GraphDef.enumGraphType.Graph:
                    break;
            }

            if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Outside)
            {
                xmax = 4;
                // An outside legend starts 139 pixels below the plot top, which is below the last
                // row DrawGraphWinTitleLg draws (it ends at y 120).
                ymax = graphRect.Top + 20 +119;
                cwidth = graphRect.Left - 4;
                cheight = graphRect.Bottom - 4;
            }

            switch (grcon.GraphType)
            {
                case GraphDef.enumGraphType.Graph:
                    float maxT, maxT1, maxT2;
                    maxT = (float)graphRect.Left;
                    // 左y軸ラインのスケール表示
                    for (i = 0; i <= yDivNum; i++)
                    {
                        text = GetGridValueText(GraphDef.enumGridClass.Left, i, false);
                        size = gr.MeasureString(text, unitGridFont);
                        if (i < yDivNum)
                        {
                            fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                            fx = graphRect.Left - size.Width - 4;
                            gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            if (fx < maxT)
                            {
                                maxT = fx;
                            }
                        }
                        fy = graphRect.Bottom - i * graHeight / yDivNum;
                        fx = graphRect.Left - 4 - 5;
                        maxT1 = graphRect.Left - 4;
                        gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                        if (fx < maxT)
                        {
                            maxT = fx;
                        }
                    }
                    maxT2 = graphRect.Top;
                    fy = graphRect.Bottom;
                    fx = graphRect.Left - 4;
                    maxT1 = graphRect.Left - 4;
                    gr.DrawLine(solidPen, fx, fy, maxT1, maxT2);
                    text = MsrUnit.GetSymbolName(GChannelNo, grcon.LgUnit, grcon.LgUnitSymbol);
                    size = gr.MeasureString(text, unitGridFont);
                    fy = graphRect.Bottom - graHeight / 2 - size.Height / 2;
                    fx = maxT - size.Width - 1;
                    gr.DrawString(text, unitGridFont, brFront, fx, fy);
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Outside)
                    {
                        cwidth = (float)MyCsBase.GetMinDataDbl(cwidth, fx);
                    }

                    // 右y軸ラインのスケール表示
                    maxT = graphRect.Right;
                    if (grcon.RgEnabled)
                    {
                        for (i = 0; i <= yDivNum; i++)
                        {
                            text = GetGridValueText(GraphDef.enumGridClass.Right, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            if (i < yDivNum)
                            {
                                fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                                fx = graphRect.Right + 4 + 1;
                                gr.DrawString(text, unitGridFont, brFront, fx, fy);
                                fx = fx + size.Width;
                                if (fx > maxT)
                                {
                                    maxT = fx;
                                }
                            }
                            fy = graphRect.Bottom - i * graHeight / yDivNum;
                            fx = graphRect.Right + 4;
                            maxT1 = graphRect.Right + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                            if (maxT1 > maxT)
                            {
                                maxT = fx;
                            }
                        }
                        maxT2 = graphRect.Top;
                        fy = graphRect.Bottom;
                        fx = graphRect.Right + 4;
                        maxT1 = graphRect.Right + 4;
                        gr.DrawLine(solidPen, fx, fy, maxT1, maxT2);
                        text = MsrUnit.GetSymbolName(GChannelNo, grcon.RgUnit, grcon.RgUnitSymbol);
                        size = gr.MeasureString(text, unitGridFont);
                        fy = graphRect.Bottom - graHeight / 2 - size.Height / 2;
                        fx = maxT;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);
                    }
                    if (grcon.BgType == GraphDef.enumGridType.Linear)
                    {
                        // x軸ラインのスケール表示
                        for (i = 0; i <= xDivNum; i++)
                        {
                            text = GetGridValueText(GraphDef.enumGridClass.Bottom, i, false);
                            size = gr.MeasureString(text, unitGridFont);
                            fy = graphRect.Bottom + 4 + 5 + 1;
                            fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                            gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            fy = graphRect.Bottom + 4;
                            fx = graphRect.Left + i * graWidth / xDivNum;
                            maxT1 = graphRect.Bottom + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, fx, maxT1);
                        }
                        fy = graphRect.Bottom + 4;
                        fx = graphRect.Left;
                        maxT1 = graphRect.Right;
                        gr.DrawLine(solidPen, fx, fy, maxT1, fy);
                        text = MsrUnit.GetSymbolName(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol);
                        if (grcon.BgXChannelNum > 0)
                        {
                            text = text + "(" + MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].Name + ")";
                        }
                        size = gr.MeasureString(text, unitGridFont);
                        fx = graphRect.Left + graWidth / 2 - size.Width / 2;
                        fy = graphRect.Bottom + 4 + 5 + size.Height;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);

                    }
                    else
                    {
                        for (i = 0; i <= xDivNum; i++)
                        { //ｘ軸数値
                            int num;
                            string text1, text2;
                            num = GetGridDateTimeTextBg(i, out text1, out text2);
                            for (j = 0; j < num; j++)
                            {
                                if (num == 1)
                                {
                                    text = text1;
                                }
                                else
                                {
                                    if (j == 0) text = text2;
                                    else text = text1;
                                }
                                size = gr.MeasureString(text, unitGridFont);
                                fy = graphRect.Bottom + 4 + 5 + 1 + size.Height * j;
                                fx = graphRect.Left + i * graWidth / xDivNum - size.Width / 2;
                                gr.DrawString(text, unitGridFont, brFront, fx, fy);
                            }

                            fy = graphRect.Bottom + 4;
                            fx = graphRect.Left + i * graWidth / xDivNum;
                            maxT1 = graphRect.Bottom + 4 + 5;
                            gr.DrawLine(solidPen, fx, fy, fx, maxT1);
                        }
                    }
                    fy = graphRect.Bottom + 4;
                    fx = graphRect.Left;
                    maxT1 = graphRect.Right;
                    gr.DrawLine(solidPen, fx, fy, maxT1, fy);

                    {
                        if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Left);
                        }
                        else
                        {
                            text = "";
                        }
                        if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = text + " " + GetGridDivText(GraphDef.enumGridClass.Right);
                        }
                        if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                        {
                            text = text + " " + GetGridDivText(GraphDef.enumGridClass.Bottom);
                        }
                    }
                    if (text != "")
                    {
                        size = gr.MeasureString(text, unitGridFont);
                        fx = graphRect.Right - size.Width - 4;
                        fy = graphRect.Top - size.Height - 4;
                        gr.DrawString(text, unitGridFont, brFront, fx, fy);
                        if (grcon.LgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Left);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivLeft, (int)fx, (int)fy, size);
                            fx = fx + size.Width;
                        }
                        if (grcon.RgEnabled && grcon.RgMode == GraphDef.enumGridMode.Linear)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Right);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivRight, (int)fx, (int)fy, size);
                            fx = fx + size.Width;
                        }
                        if (grcon.BgType == GraphDef.enumGridType.Linear && grcon.BgMode == GraphDef.enumGridMode.Linear
                            || grcon.BgType == GraphDef.enumGridType.DateTime)
                        {
                            text = GetGridDivText(GraphDef.enumGridClass.Bottom);

                            size = gr.MeasureString(text, unitGridFont);
                            MyCsBase.SetRectangleXYSize(ref picMouseArea.DivBottom, (int)fx, (int)fy, size);
                        }
                    }
                    break;
                case GraphDef.enumGraphType.Osc:
                    break;
                case GraphDef.enumGraphType.Trend:
                    break;
            }

            if (grcon.LissajousOn)
            {
                DrawGraphWinOptionFrame(gr);
            }

            // チャンネル名の表示
            if (grcon.LegendEnable)
            {
                if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                {
                    brFront = new SolidBrush(gridColor);
                }
                else
                {
                    brFront = new SolidBrush(Color.Black);
                }
                float w1, h1;
                fy = ymax;
                // Left rows are measured with the bold channel font; their text starts 15 pixels
                // right of xmax and leaves 80 pixels free at the right. Right rows keep the
                // 10-pixel layout of DrawGraphWinFrame.
                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    text = MsrChannel.DataChannel[GChannelNo, grcon.LgYChannel[i]].Name;
                    size = gr.MeasureString(text, channelFont);
                    fx = xmax + 15;
                    w1 = cwidth - xmax - 80;
                    h1 = (float)size.Height;
                    graRectf = new RectangleF(fx, fy, w1, h1);

                    if (fy + h1 > cheight)
                    {
                        break;
                    }
                    if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                    {
                        DrawTextBackFillRect(gr, brBack, br, unitGridFont, graRectf, text);
                    }
                    else
                    {
                        DrawTextBackFillRect2(gr, brWhite, brFront, channelFont, graRectf, text);
                    }

                    // The background patch under the line sample is 17 pixels wide here, to cover
                    // the longer 15-pixel sample.
                    Rectangle mosRect = new Rectangle((int)(xmax - 1), (int)(fy - 1), 17, (int)(h1 + 2));
                    gr.FillRectangle(brBack, mosRect);

                    Pen channelPen =
                        new Pen(grcon.LChannnelDraw[i].LineColor,
                                                (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                        (DashStyle)grcon.LChannnelDraw[i].LineStyle;
                    gr.DrawLine(channelPen,
                        xmax, fy + h1 / 2,
                        xmax + 15, fy + h1 / 2);
                    fy = fy + h1;
                }

                if (grcon.RgEnabled == true)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        text = MsrChannel.DataChannel[GChannelNo, grcon.RgYChannel[i]].Name;
                        size = gr.MeasureString(text, unitGridFont);
                        fx = xmax + 10;
                        w1 = cwidth - xmax - 10;
                        h1 = (float)size.Height;
                        graRectf = new RectangleF(fx, fy, w1, h1);

                        if (fy + h1 > cheight)
                        {
                            break;
                        }
                        if (grcon.LegendPosMode == GraphDef.enumLegendPosMode.Inside)
                        {
                            DrawTextBackFillRect(gr, brBack, br, unitGridFont, graRectf, text);
                        }
                        else
                        {
                            gr.DrawString(text, channelFont, brFront, graRectf);
                        }

                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                                (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;
                        gr.DrawLine(channelPen,
                            xmax, fy + h1 / 2,
                            xmax + 10, fy + h1 / 2);
                        fy = fy + h1;
                    }
                }

                cheight = fy;
                picMouseArea.ChannelName[0].X = (int)xmax;
                picMouseArea.ChannelName[0].Y = (int)ymax;
                picMouseArea.ChannelName[0].Width = (int)(cwidth - xmax);
                picMouseArea.ChannelName[0].Height = (int)(cheight - ymax);
            }
        }

        /// <summary>
        /// Frame of the Lissajous panel: background, dashed grid, and the left-axis labels, ticks,
        /// axis line and unit to its left in a fixed 9-point font. Both grid directions are divided
        /// by YDivNum. This matches GetDataChannelGraphAxisXYLissajous, which scales X with the
        /// left-axis settings and YDivNum.
        /// </summary>
        private void DrawGraphWinOptionFrame(Graphics gr)
        {
            string text;
            int i, j;
            int yDivNum, xDivNum;

            int graWidth, graHeight;

            Rectangle graphRect = GetOptionGraphArea();

            graWidth = graphRect.Right - graphRect.Left;
            graHeight = graphRect.Bottom - graphRect.Top;

            Brush brBack,brFront;
            Pen gridPen, solidPen;

            Color gridColor;
            Color backColor;

            gridColor = grcon.GridColor;
            backColor = grcon.BackColor;

            gridPen = new Pen(gridColor, (float)1);
            solidPen = new Pen(Color.Black, (float)1);
            brBack = new SolidBrush(backColor);
            brFront = new SolidBrush(Color.Black);

            { // 背景部分塗りつぶし
                gr.FillRectangle(brBack, graphRect);
                gr.DrawRectangle(gridPen, graphRect);
            }

            gridPen.DashStyle = DashStyle.Dash;
            gridPen.Width = 1;

            { // グリッド線描画
                yDivNum = grcon.YDivNum;
                for (j = 0; j < yDivNum; j++)
                {
                    int iy;
                    int ix1, ix2;

                    iy = graphRect.Bottom - j * graHeight / yDivNum;
                    ix1 = graphRect.Left;
                    ix2 = graphRect.Right;
                    if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == yDivNum / 2)
                    {
                        gridPen.Width = (float)2;
                    }
                    else
                    {
                        gridPen.Width = (float)1;
                    }
                    if (j > 0)
                    {
                        gr.DrawLine(gridPen, ix1, iy, ix2, iy);
                        gridPen.Width = (float)1;
                    }
                }
                xDivNum = grcon.XDivNum;
                for (j = 0; j < yDivNum; j++)
                {
                    int ix, iy1, iy2;

                    ix = graphRect.Left + j * graWidth / yDivNum;
                    iy1 = graphRect.Top;
                    iy2 = graphRect.Bottom;
                    if (grcon.GraphType == GraphDef.enumGraphType.Osc && j == xDivNum / 2)
                    {
                        gridPen.Width = (float)2;
                    }
                    else
                    {
                        gridPen.Width = (float)1;
                    }
                    gr.DrawLine(gridPen, ix, iy1, ix, iy2);
                    gridPen.Width = (float)1;
                }
            }


            Font unitGridFont = new Font("MS UI Gothic", 9);
            SizeF size;
            size = new SizeF();

            float fx, fy;
            float xtop = graphRect.Left;
            float xtop1;

            for (i = 0; i <= yDivNum; i++)
            {
                text = GetGridValueText(GraphDef.enumGridClass.Left, i, false);
                size = gr.MeasureString(text, unitGridFont);
                if (i < yDivNum)
                {
                    // Labels are right-aligned 4 pixels left of the panel above their ticks, and
                    // xtop keeps the leftmost x so the unit text can go just outside them.
                    fy = graphRect.Bottom - i * graHeight / yDivNum - size.Height;
                    fx = graphRect.Left - size.Width - 4;
                    gr.DrawString(text, unitGridFont, brFront, fx, fy);
                    if (fx < xtop)
                    {
                        xtop = fx;
                    }
                }
                fy = graphRect.Bottom - i * graHeight / yDivNum;
                fx = graphRect.Left - 4 - 5;
                xtop1 = graphRect.Left - 4;
                gr.DrawLine(solidPen, fx, fy, xtop1, fy);
                if (fx < xtop)
                {
                    xtop = fx;
                }
            }
            float ytop1 = graphRect.Top;
            fy = graphRect.Bottom;
            fx = graphRect.Left - 4;
            xtop1 = graphRect.Left - 4;
            gr.DrawLine(solidPen, fx, fy, xtop1, ytop1);
            text = MsrUnit.GetSymbolName(GChannelNo, grcon.LgUnit, grcon.LgUnitSymbol);
            size = gr.MeasureString(text, unitGridFont);
            fy = graphRect.Bottom - graHeight / 2 - size.Height / 2;
            fx = xtop - size.Width - 1;
            gr.DrawString(text, unitGridFont, brFront, fx, fy);
        }

        /// <summary>
        /// Finds which sample indices of a channel fall inside the current X window in time mode.
        /// It returns false when an X channel is set or the channel holds no samples. Otherwise
        /// dstart and dend are clipped to 0..DataNum-1. When startlast is set, the incoming dstart
        /// is a lower bound, so incremental drawing does not restart before the last drawn sample.
        /// </summary>
        private bool GetDataChannelRangeByGraph(int datach,
            bool startlast, ref int dstart, ref int dend)
        {
            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }
            if (MsrChannel.DataChannel[GChannelNo, datach].DataNum <= 0)
            {
                return false;
            }

            double dtInterval;
            int newstart, newend;
            switch (grcon.BgType)
            {
                // Date-time axis: the window runs from the base time to the base plus XDivNum
                // divisions, counted in seconds from the group's start time. Example: a base 10 s
                // after start, a 0.5 s interval and ten 1-second divisions give start floor(10 /
                // 0.5) = 20 and end ceil(20 / 0.5) = 40.
                case GraphDef.enumGridType.DateTime:
                    System.DateTime dt;
                    dt = grcon.BgDateTimeBaseValue;
                    dtInterval = MsrChannel.GDataChannel[GChannelNo].Interval;

                    TimeSpan diffts;
                    diffts = dt - MsrChannel.GDataChannel[GChannelNo].StartTime;
                    double dssec, dtime;
                    dssec = diffts.TotalSeconds;
                    dtime = dssec + MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv) * grcon.XDivNum;
                    newstart = MyCsBase.ToInt(System.Math.Floor(dssec / dtInterval));
                    newend = MyCsBase.ToInt(System.Math.Ceiling(dtime / dtInterval));
                    if (startlast && newstart < dstart)
                    {
                        newstart = dstart;
                    }
                    dstart = MyCsBase.GetClipDataInt(0, newstart,
                                MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                    dend = MyCsBase.GetClipDataInt(0, newend,
                                MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                    break;
                case GraphDef.enumGridType.Linear:
                    switch (grcon.BgMode)
                    {
                        // Numeric linear axis: the sample interval is first converted into the
                        // axis's display unit so it can divide axis values. Example: base 0,
                        // division 2, 10 divisions and an interval of 0.1 in that unit give
                        // samples 0 to 200 before clipping.
                        case GraphDef.enumGridMode.Linear:
                            dtInterval = MsrUnit.GetSymbolValueFromDef(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol,
                                                    MsrChannel.GDataChannel[GChannelNo].Interval);

                            double xtop, xbottom;
                            xtop = grcon.BgLinearBaseValue;
                            xbottom = grcon.BgLinearBaseValue + grcon.BgLinearDivValue * grcon.XDivNum;

                            newstart = MyCsBase.ToInt(System.Math.Floor(xtop / dtInterval));
                            newend = MyCsBase.ToInt(System.Math.Ceiling(xbottom / dtInterval));
                            if (startlast && newstart < dstart)
                            {
                                newstart = dstart;
                            }
                            dstart = MyCsBase.GetClipDataInt(0, newstart,
                                        MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                            dend = MyCsBase.GetClipDataInt(0, newend,
                                        MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                            break;
                        // Log axis: the window spans 10^base to 10^(base + XDivNum). A base of -2
                        // with 4 divisions gives 0.01 to 100, so samples from floor(0.01 /
                        // interval) up to ceil(100 / interval).
                        case GraphDef.enumGridMode.Log:
                            dtInterval = MsrUnit.GetSymbolValueFromDef(GChannelNo, grcon.BgUnit, grcon.BgUnitSymbol,
                                                    MsrChannel.GDataChannel[GChannelNo].Interval);

                            double xbottoml;
                            xtop = System.Math.Pow(10, grcon.BgLogBaseValue);
                            xbottoml = System.Math.Pow(10, grcon.BgLogBaseValue + grcon.XDivNum);

                            newstart = MyCsBase.ToInt(System.Math.Floor(xtop / dtInterval));
                            newend = MyCsBase.ToInt(System.Math.Ceiling(xbottoml / dtInterval));
                            if (startlast && newstart < dstart)
                            {
                                newstart = dstart;
                            }
                            dstart = MyCsBase.GetClipDataInt(0, newstart,
                                        MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                            dend = MyCsBase.GetClipDataInt(0, newend,
                                        MsrChannel.DataChannel[GChannelNo, datach].DataNum - 1);
                            break;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Maps sample dno of channel datachY to pixel offsets from the plot's bottom-left corner,
        /// with y growing upward; callers flip it with Top + Height - y. Sizes come from grt, or
        /// from grtf when floatMode is set; xf and yf carry the unrounded values. Returns false for
        /// a channel outside 0..95, a channel with no data type, or a non-positive value on a log
        /// axis.
        /// </summary>
        public bool GetDataChannelGraphAxis(GraphDef.enumGridClass grid, int datachY, int dno, bool floatMode,
            Rectangle grt, RectangleF grtf, ref int x, ref int y,
            ref float xf, ref float yf)
        {
            int disUnit,
                disSymUnit;

            double divdata;
            double dispValue, symValue, posValue;
            double xtop, xbottom;
            GraphDef.enumGridMode axismode;
            System.DateTime xytime;
            TimeSpan ts;
            double w, h;

            if (floatMode == false)
            {
                w = grt.Width;
                h = grt.Height;
            }
            else
            {
                w = grtf.Width;
                h = grtf.Height;
            }
            if (datachY < 0 || 96 <= datachY)
            {
                return false;
            }

            if (MsrChannel.DataChannel[GChannelNo, datachY].DataType == MsrChannel.enumDataType.None)
            {
                return false;
            }

            double dataX, dataY;
            dataX = 0;
            dataY = 0;
            MsrChannel.GetChannelData(GChannelNo, datachY, dno, ref dataX, ref dataY);

            disUnit = 0;
            disSymUnit = 0;
            axismode = GraphDef.enumGridMode.Linear;
            int logbase = 0;
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    axismode = grcon.LgMode;
                    disUnit = grcon.LgUnit;
                    disSymUnit = grcon.LgUnitSymbol;
                    divdata = grcon.LgLinearBaseValue;
                    logbase = grcon.LgLogBaseValue;
                    xtop = grcon.LgLinearDivValue;
                    break;
                case GraphDef.enumGridClass.Right:
                    axismode = grcon.RgMode;
                    disUnit = grcon.RgUnit;
                    disSymUnit = grcon.RgUnitSymbol;
                    divdata = grcon.RgLinearBaseValue;
                    logbase = grcon.RgLogBaseValue;
                    xtop = grcon.RgLinearDivValue;
                    break;
                default:
                    divdata = 0;
                    xtop = 0;
                    break;
            }
            // Linear Y: offset = (value in display unit - base) / (division × YDivNum) × height.
            // Example: base -5, division 1, 10 divisions, value 0 and height 270 give 5 / 10 × 270
            // = 135, mid-height.
            if (axismode == GraphDef.enumGridMode.Linear)
            {
                xtop = xtop * grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, dataY);
                posValue = (dispValue - divdata) / xtop * h;
            }
            else
            {
                xtop = grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, dataY);
                if (dispValue <= 0)
                {
                    return false;
                }
                dispValue = System.Math.Log10(dispValue);
                posValue = (dispValue - logbase) / xtop * h;
            }
            y = MyCsBase.ToInt(posValue);
            yf = (float)posValue;


            // X uses the sample's own x value with the bottom axis's linear or log scaling. For a
            // date-time axis it uses the seconds between the sample's timestamp and the base time,
            // over the span of XDivNum divisions. Example: 30 s after the base with six 10-second
            // divisions and width 300 gives 30 / 60 × 300 = 150.
            if (grcon.BgType == GraphDef.enumGridType.Linear)
            {
                axismode = grcon.BgMode;
                disUnit = grcon.BgUnit;
                disSymUnit = grcon.BgUnitSymbol;
                divdata = grcon.BgLinearBaseValue;
                logbase = grcon.BgLogBaseValue;
                xtop = grcon.BgLinearDivValue;
                if (axismode == GraphDef.enumGridMode.Linear)
                {
                    xbottom = xtop * grcon.XDivNum;
                    symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, dataX);
                    posValue = (symValue - divdata) / xbottom * w;
                }
                else
                {
                    xtop = grcon.XDivNum;
                    symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, dataX);
                    if (symValue <= 0)
                    {
                        return false;
                    }
                    symValue = System.Math.Log10(symValue);
                    posValue = (symValue - logbase) / xtop * w;
                }
                x = MyCsBase.ToInt(posValue);
                xf = (float)posValue;
            }
            else
            {
                xytime = System.DateTime.MinValue;
                MsrChannel.GetChannelXDateTime(GChannelNo, dno, out xytime);
                System.DateTime bt = grcon.BgDateTimeBaseValue;
                divdata = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                xbottom = divdata * grcon.XDivNum;

                ts = xytime - bt;
                symValue = ts.TotalSeconds;

                symValue = symValue / xbottom * w;
                x = MyCsBase.ToInt(symValue);
                xf = (float)symValue;
            }
            return true;
        }

        /// <summary>
        /// X-channel counterpart of GetDataChannelGraphAxis. The horizontal position comes from
        /// channel datachX's y value at the same sample index, scaled with the bottom axis's linear
        /// or log settings whatever BgType is. Both channels must be within 0..95 and have a data
        /// type, and a non-positive value on a log axis returns false.
        /// </summary>
        public bool GetDataChannelGraphAxisXY(GraphDef.enumGridClass grid, int datachX, int datachY, int dno,
            Rectangle grt,
            ref int x, ref int y)
        {
            int disUnit,
                disSymUnit;


            if (datachX < 0 || 96 <= datachX)
            {
                return false;
            }
            if (datachY < 0 || 96 <= datachY)
            {
                return false;
            }
            if (MsrChannel.DataChannel[GChannelNo, datachX].DataType == MsrChannel.enumDataType.None)
            {
                return false;
            }
            if (MsrChannel.DataChannel[GChannelNo, datachY].DataType == MsrChannel.enumDataType.None)
            {
                return false;
            }

            double dataX, dataY, valueX, valueY;
            dataX = 0;
            dataY = 0;
            // GetChannelData yields an x and a y per sample. Only the y of each channel is kept;
            // the X channel's y becomes the horizontal value.
            MsrChannel.GetChannelData(GChannelNo, datachX, dno, ref dataX, ref dataY);
            valueX = dataY;
            dataX = 0;
            dataY = 0;
            MsrChannel.GetChannelData(GChannelNo, datachY, dno, ref dataX, ref dataY);
            valueY = dataY;

            double divdata;
            double dispValue, symValue;
            double xtop, xbottom;
            GraphDef.enumGridMode axismode;

            disUnit = 0;
            disSymUnit = 0;
            axismode = GraphDef.enumGridMode.Linear;
            int logbase = 0;
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    axismode = grcon.LgMode;
                    disUnit = grcon.LgUnit;
                    disSymUnit = grcon.LgUnitSymbol;
                    divdata = grcon.LgLinearBaseValue;
                    logbase = grcon.LgLogBaseValue;
                    xtop = grcon.LgLinearDivValue;
                    break;
                case GraphDef.enumGridClass.Right:
                    axismode = grcon.RgMode;
                    disUnit = grcon.RgUnit;
                    disSymUnit = grcon.RgUnitSymbol;
                    divdata = grcon.RgLinearBaseValue;
                    logbase = grcon.RgLogBaseValue;
                    xtop = grcon.RgLinearDivValue;
                    break;
                default:
                    divdata = 0;
                    xtop = 0;
                    break;
            }
            if (axismode == GraphDef.enumGridMode.Linear)
            {
                xtop = xtop * grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueY);
                symValue = (dispValue - divdata) / xtop * grt.Height;
            }
            else
            {
                xtop = grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueY);
                if (dispValue <= 0)
                {
                    return false;
                }
                dispValue = System.Math.Log10(dispValue);
                symValue = (dispValue - logbase) / xtop * grt.Height;
            }
            y = MyCsBase.ToInt(symValue);

            disUnit = grcon.BgUnit;
            disSymUnit = grcon.BgUnitSymbol;
            divdata = grcon.BgLinearBaseValue;
            logbase = grcon.BgLogBaseValue;
            xtop = grcon.BgLinearDivValue;

            if (grcon.BgMode == GraphDef.enumGridMode.Linear)
            {
                xbottom = xtop * grcon.XDivNum;
                symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueX);
                dispValue = (symValue - divdata) / xbottom * grt.Width;
            }
            else
            {
                xtop = grcon.XDivNum;
                symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueX);
                if (symValue <= 0)
                {
                    return false;
                }
                symValue = System.Math.Log10(symValue);
                dispValue = (symValue - logbase) / xtop * grt.Width;
            }
            x = MyCsBase.ToInt(dispValue);
            return true;
        }

        /// <summary>
        /// Lissajous mapping of channel datachX against datachY at one sample index. Y uses the
        /// settings of grid; X always uses the left axis's base, division or log base with YDivNum.
        /// Offsets are scaled to the width and height of grt, the option panel rectangle.
        /// </summary>
        public bool GetDataChannelGraphAxisXYLissajous(GraphDef.enumGridClass grid, int datachX, int datachY, int dno,
            Rectangle grt,
            ref int x, ref int y)
        {
            int disUnit,
                disSymUnit;

            if (datachX < 0 || 96 <= datachX)
            {
                return false;
            }
            if (datachY < 0 || 96 <= datachY)
            {
                return false;
            }
            if (MsrChannel.DataChannel[GChannelNo, datachX].DataType == MsrChannel.enumDataType.None)
            {
                return false;
            }
            if (MsrChannel.DataChannel[GChannelNo, datachY].DataType == MsrChannel.enumDataType.None)
            {
                return false;
            }

            double dataX, dataY, valueX, valueY;
            dataX = 0;
            dataY = 0;
            MsrChannel.GetChannelData(GChannelNo, datachX, dno, ref dataX, ref dataY);
            valueX = dataY;
            dataX = 0;
            dataY = 0;
            MsrChannel.GetChannelData(GChannelNo, datachY, dno, ref dataX, ref dataY);
            valueY = dataY;

            double divdata;
            double dispValue, symValue;
            double xtop;
            GraphDef.enumGridMode axismode;

            disUnit = 0;
            disSymUnit = 0;
            axismode = GraphDef.enumGridMode.Linear;
            int logbase = 0;
            switch (grid)
            {
                case GraphDef.enumGridClass.Left:
                    axismode = grcon.LgMode;
                    disUnit = grcon.LgUnit;
                    disSymUnit = grcon.LgUnitSymbol;
                    divdata = grcon.LgLinearBaseValue;
                    logbase = grcon.LgLogBaseValue;
                    xtop = grcon.LgLinearDivValue;
                    break;
                case GraphDef.enumGridClass.Right:
                    axismode = grcon.RgMode;
                    disUnit = grcon.RgUnit;
                    disSymUnit = grcon.RgUnitSymbol;
                    divdata = grcon.RgLinearBaseValue;
                    logbase = grcon.RgLogBaseValue;
                    xtop = grcon.RgLinearDivValue;
                    break;
                default:
                    divdata = 0;
                    xtop = 0;
                    break;
            }
            if (axismode == GraphDef.enumGridMode.Linear)
            {
                xtop = xtop * grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueY);
                symValue = (dispValue - divdata) / xtop * grt.Height;
            }
            else
            {
                xtop = grcon.YDivNum;
                dispValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueY);
                if (dispValue <= 0)
                {
                    return false;
                }
                dispValue = System.Math.Log10(dispValue);
                symValue = (dispValue - logbase) / xtop * grt.Height;
            }
            y = MyCsBase.ToInt(symValue);

            disUnit = grcon.LgUnit;
            disSymUnit = grcon.LgUnitSymbol;
            divdata = grcon.LgLinearBaseValue;
            logbase = grcon.LgLogBaseValue;
            xtop = grcon.LgLinearDivValue;

            if (grcon.LgMode == GraphDef.enumGridMode.Linear)
            {
                xtop = xtop * grcon.YDivNum;
                symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueX);
                dispValue = (symValue - divdata) / xtop * grt.Width;
            }
            else
            {
                xtop = grcon.YDivNum;
                symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, valueX);
                if (symValue <= 0)
                {
                    return false;
                }
                symValue = System.Math.Log10(symValue);
                dispValue = (symValue - logbase) / xtop * grt.Width;
            }
            x = MyCsBase.ToInt(dispValue);
            return true;
        }

        /* 一番上に描画するチャンネルを選択する */
        public bool GetGraphTopDataChannel(out int ch)
        {
            // Picks the first listed left channel. If there is none and the right axis is enabled,
            // it picks the first right channel instead. When neither list has an entry, ch stays 0
            // and false is returned. Each loop returns on its first pass.
            ch = 0;

            for(int i = 0; i < grcon.LgYChannelNum; i++)
            {
                ch = grcon.LgYChannel[i];
                return true;
            }

            if (grcon.RgEnabled)
            {
                for (int i = 0; i < grcon.RgYChannelNum; i++)
                {
                    ch = grcon.RgYChannel[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Inverse of GetDataChannelGraphXpos: turns a mouse x into the nearest sample index. The
        /// fraction across the plot becomes an axis value, is converted to the default unit,
        /// divided by the interval and rounded, then clamped to 0..CursorMax-1. Example: left 112,
        /// width 266 and mouse 245 give 0.5; base 0, division 2, 10 divisions give 10; interval 0.1
        /// gives 100, cut to 49 when CursorMax is 50.
        /// </summary>
        public bool GetDataChannelGraphDno(Rectangle grt, int mx, out int dno)
        {
            dno = 0;
            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }

            int topch = 0;
            if (GetGraphTopDataChannel(out topch) == false)
            {
                return false;
            }
            if (grcon.CursorMax <= 0)
            {
                return false;
            }

            int disUnit,
                disSymUnit;

            double divdata;
            double xtop, xbottom, xpos;
            double per = ((double)mx - (double)grt.Left) / grt.Width;

            double symValue, dnoValue;
            if (grcon.BgType == GraphDef.enumGridType.Linear)
            {
                GraphDef.enumGridMode axismode;
                axismode = grcon.BgMode;
                disUnit = grcon.BgUnit;
                disSymUnit = grcon.BgUnitSymbol;
                divdata = grcon.BgLinearBaseValue;
                int logbase = grcon.BgLogBaseValue;
                xtop = grcon.BgLinearDivValue;
                if (axismode == GraphDef.enumGridMode.Linear)
                {
                    xbottom = xtop * grcon.XDivNum;
                    xpos = per * xbottom + divdata;
                    symValue = MsrUnit.GetDefValueFromSymbol(GChannelNo, disUnit, disSymUnit, xpos);
                    dnoValue = symValue / MsrChannel.GDataChannel[GChannelNo].Interval;
                }
                else
                {
                    // Log X: the fraction spans XDivNum decades from the log base, so 0.5 of 4
                    // decades starting at -2 gives 10^0 = 1.
                    xtop = grcon.XDivNum;
                    xpos = per * xtop + logbase;
                    xpos = System.Math.Pow(10, xpos);
                    symValue = MsrUnit.GetDefValueFromSymbol(GChannelNo, disUnit, disSymUnit, xpos);
                    dnoValue = symValue / MsrChannel.GDataChannel[GChannelNo].Interval;
                }
            }
            else
            {
                // Date-time X: the seconds into the window are added to the base time. The sample
                // index is then the seconds from the group's start time divided by the interval.
                System.DateTime xytime = grcon.BgDateTimeBaseValue;
                divdata = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                xbottom = divdata * grcon.XDivNum;
                symValue = per * xbottom;

                TimeSpan ts = xytime.AddSeconds(symValue) - MsrChannel.GDataChannel[GChannelNo].StartTime;
                dnoValue = ts.TotalSeconds / MsrChannel.GDataChannel[GChannelNo].Interval;
            }

            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. Negative results
            // come from positions before the group's start and are clamped to 0.
            dno = (int)System.Math.Round(dnoValue);
            if (dno < 0)
            {
                dno = 0;
            }
            if (grcon.CursorMax <= dno)
            {
                dno = grcon.CursorMax - 1;
            }

            return true;
        }

        /// <summary>
        /// Draws all channel curves. In time mode each channel's visible range comes from
        /// GetDataChannelRangeByGraph, and drawing is clipped to the plot. Full mode starts every
        /// range at 0; any other mode resumes from LastDispPos. LastDispPos is then set to the last
        /// index handled. In X-channel mode, paired samples up to the shorter channel are drawn
        /// without clipping.
        /// </summary>
        private void DrawGraphWinData(Graphics gr, GraphDef.enumGraphDrawMode drawmode)
        {
            Rectangle graRect;
            int i;

            RectangleF graRectf = new RectangleF(0, 0, 0, 0);

            int ch;

            graRect = GetGraphArea();

            Brush brFront = new SolidBrush(Color.Black);

            int ix1, ix2;
            bool startlast, startok;

            if (grcon.BgXChannelNum == 0)
            {
                gr.SetClip(graRect);

                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    Pen channelPen = new Pen(grcon.LChannnelDraw[i].LineColor,
                                (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                            (DashStyle)grcon.LChannnelDraw[i].LineStyle;

                    if (drawmode == GraphDef.enumGraphDrawMode.Full)
                    {
                        ix1 = 0;
                        ix2 = 0;
                        startlast = false;
                    }
                    else
                    {
                        ix1 = grcon.LChannnelDraw[i].LastDispPos;
                        ix2 = 0;
                        startlast = true;
                    }
                    // A false result (an X channel is set, or the channel is empty) skips the
                    // channel and leaves its LastDispPos as it was.
                    startok = GetDataChannelRangeByGraph(grcon.LgYChannel[i], startlast,
                                        ref ix1, ref ix2);
                    if (startok)
                    {
                        // Stepping back one sample lets the run begin at the previously drawn
                        // point, so incremental drawing joins onto the curve already on screen.
                        if (ix1 > 0) ix1--;

                        bool startline;
                        int px1, py1, px2, py2;
                        px1 = 0;
                        py1 = 0;
                        int pybtm, pytop;
                        int sx1, sy1;
                        startline = false;
                        pybtm = 0;
                        pytop = 0;
                        // The end index is inclusive, since dend has already been clipped to the
                        // last existing sample.
                        for (int dno = ix1; dno <= ix2; dno++)
                        {
                            sx1 = 0;
                            sy1 = 0;

                            float xf, yf;
                            xf = 0; yf = 0;

                            if (GetDataChannelGraphAxis(GraphDef.enumGridClass.Left,
                                                        grcon.LgYChannel[i], dno, false,
                                                        graRect, graRectf,
                                                        ref sx1, ref sy1, ref xf, ref yf))
                            {
                                // Offsets become picture coordinates; y is flipped so larger
                                // values appear higher.
                                px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);

                                // Samples that fall in one pixel column are collapsed: only the
                                // smallest and largest screen y are kept. On reaching a new
                                // column, a vertical line covers that span, then a segment runs to
                                // the new point. Example: x 50 with y 100, 90, 120, then x 51 y
                                // 110, draws (50,90)-(50,120) and (50,120)-(51,110).
                                if (startline)
                                {
                                    try
                                    {
                                        if (px1 == px2)
                                        {
                                            if (pytop < py2)
                                            {
                                                pytop = py2;
                                            }
                                            if (pybtm > py2)
                                            {
                                                pybtm = py2;
                                            }
                                        }
                                        else
                                        {
                                            if (pybtm == pytop)
                                            {
                                                gr.DrawLine(channelPen, px1, py1, px2, py2);
                                            }
                                            else
                                            {
                                                gr.DrawLine(channelPen, px1, pybtm, px1, pytop);
                                                gr.DrawLine(channelPen, px1, py1, px2, py2);
                                            }
                                            pytop = py2;
                                            pybtm = py2;
                                        }
                                    }
                                    catch
                                    {
                                        startline = false;
                                    }
                                }
                                else
                                {
                                    startline = true;
                                    pytop = py2;
                                    pybtm = py2;
                                }
                                px1 = px2;
                                py1 = py2;
                            }
                            else
                            {
                                // A point that cannot be mapped, such as a non-positive value on a
                                // log axis, also breaks the line instead of bridging the gap.
                                startline = false;
                            }
                        }
                        grcon.LChannnelDraw[i].LastDispPos = ix2;
                    }
                }

                // Right-axis curves are drawn point to point, one segment per sample pair, without
                // the per-column reduction used for left curves.
                if (grcon.RgEnabled)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                        (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;

                        if (drawmode == GraphDef.enumGraphDrawMode.Full)
                        {
                            ix1 = 0;
                            ix2 = 0;
                            startlast = false;
                        }
                        else
                        {
                            ix1 = grcon.RChannnelDraw[i].LastDispPos;
                            ix2 = 0;
                            startlast = true;
                        }
                        startok = GetDataChannelRangeByGraph(grcon.RgYChannel[i], startlast,
                                            ref ix1, ref ix2);
                        if (startok)
                        {
                            bool startline;
                            int px1, py1, px2, py2;
                            int sx1, sy1, sx2, sy2;
                            sx2 = 0;
                            sy2 = 0;
                            startline = false;

                            if (ix1 > 0) ix1--;

                            for (int dno = ix1; dno <= ix2; dno++)
                            {
                                sx1 = 0;
                                sy1 = 0;

                                float xf, yf;
                                xf = 0; yf = 0;

                                if (GetDataChannelGraphAxis(GraphDef.enumGridClass.Right,
                                                            grcon.RgYChannel[i], dno, false,
                                                            graRect, graRectf,
                                                            ref sx1, ref sy1, ref xf, ref yf))
                                {
                                    // The segment runs from the previous mapped offsets (sx2, sy2)
                                    // to the current ones; the first point of a run only sets
                                    // them.
                                    if (startline)
                                    {
                                        px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                        py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                        px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                        py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                        try
                                        {
                                            gr.DrawLine(channelPen, px1, py1, px2, py2);
                                        }
                                        catch
                                        {
                                            startline = false;
                                        }
                                    }
                                    else
                                    {
                                        startline = true;
                                    }
                                    sx2 = sx1;
                                    sy2 = sy1;
                                }
                                else
                                {
                                    startline = false;
                                }
                            }
                            grcon.RChannnelDraw[i].LastDispPos = ix2;
                        }
                    }
                }

                // The clip is removed so the digital readout can be drawn outside the plot.
                gr.ResetClip();

                // Digital readout: each left channel with at least two samples shows the text for
                // its last sample left of the plot. The text ends 100 pixels before the plot edge,
                // one row per channel index down from the plot top.
                if (grcon.DigitalValueOn > 0)
                {
                    for (i = 0; i < grcon.LgYChannelNum; i++)
                    {
                        ch = grcon.LgYChannel[i];

                        int lastNo;
                        lastNo = MsrChannel.DataChannel[GChannelNo, ch].DataNum - 1;
                        if (lastNo > 0)
                        {
                            string text;
                            string valuesym = MsrChannel.GetChannelDataSymbol(GChannelNo, ch);

                            text = MsrChannel.GetChannelYDataText(GChannelNo, ch, lastNo, false);

                            {
                                Font dispFont = new Font("Yu Gothic UI", 10);
                                SizeF size;
                                float fx, fy;
                                size = new SizeF();
                                size = gr.MeasureString(text, dispFont);

                                fy = graRect.Top + size.Height * i;
                                fx = graRect.Left - 100 - size.Width;
                                gr.DrawString(text, dispFont, brFront,
                                    fx, fy);
                            }
                        }
                    }
                }
            }
            else
            {
                // X-channel mode: samples 0 up to the shorter of the Y channel and the first X
                // channel are drawn as connected (x, y) pairs. The loop end is exclusive because
                // ix2 is a count, and LastDispPos is set to that count.
                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    Pen channelPen = new Pen(grcon.LChannnelDraw[i].LineColor,
                                (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                            (DashStyle)grcon.LChannnelDraw[i].LineStyle;

                    ix1 = 0;
                    ix2 = MyCsBase.GetMinDataInt(MsrChannel.DataChannel[GChannelNo, grcon.LgYChannel[i]].DataNum,
                                                 MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].DataNum);
                    {
                        bool startline;
                        int px1, py1, px2, py2;
                        int sx1, sy1, sx2, sy2;
                        sx2 = 0;
                        sy2 = 0;
                        startline = false;
                        for (int dno = ix1; dno < ix2; dno++)
                        {
                            sx1 = 0;
                            sy1 = 0;
                            if (GetDataChannelGraphAxisXY(GraphDef.enumGridClass.Left,
                                                        grcon.BgXChannel[0], grcon.LgYChannel[i], dno,
                                                        graRect,
                                                        ref sx1, ref sy1))
                            {
                                if (startline)
                                {
                                    px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                    py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                    px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                    py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                    try
                                    {
                                        gr.DrawLine(channelPen, px1, py1, px2, py2);
                                    }
                                    catch
                                    {
                                        startline = false;
                                    }
                                }
                                else
                                {
                                    startline = true;
                                }
                                sx2 = sx1;
                                sy2 = sy1;
                            }
                            else
                            {
                                startline = false;
                            }
                        }
                    }
                    grcon.LChannnelDraw[i].LastDispPos = ix2;
                }

                if (grcon.RgEnabled)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                        (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;

                        ix1 = 0;
                        ix2 = MyCsBase.GetMinDataInt(MsrChannel.DataChannel[GChannelNo, grcon.RgYChannel[i]].DataNum,
                                                     MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].DataNum);

                        {
                            bool startline;
                            int px1, py1, px2, py2;
                            int sx1, sy1, sx2, sy2;
                            sx2 = 0;
                            sy2 = 0;
                            startline = false;
                            for (int dno = ix1; dno < ix2; dno++)
                            {
                                sx1 = 0;
                                sy1 = 0;
                                if (GetDataChannelGraphAxisXY(GraphDef.enumGridClass.Right,
                                                            grcon.BgXChannel[0], grcon.RgYChannel[i], dno,
                                                            graRect,
                                                            ref sx1, ref sy1))
                                {
                                    if (startline)
                                    {
                                        px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                        py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                        px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                        py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                        try
                                        {
                                            gr.DrawLine(channelPen, px1, py1, px2, py2);
                                        }
                                        catch
                                        {
                                            startline = false;
                                        }
                                    }
                                    else
                                    {
                                        startline = true;
                                    }
                                    sx2 = sx1;
                                    sy2 = sy1;
                                }
                                else
                                {
                                    startline = false;
                                }
                            }
                        }
                        grcon.RChannnelDraw[i].LastDispPos = ix2;
                    }
                }

            }

            // The Lissajous curve is drawn last, inside its own panel.
            if (grcon.LissajousOn)
            {
                DrawGraphWinOptionData(gr);
            }
        }

        /// <summary>
        /// Variant of DrawGraphWinData for the Lg layout. Left and right curves and X-channel pairs
        /// are drawn the same way. The digital readout uses an 11-point bold navy font, starts 139
        /// pixels below the plot top (matching the Lg legend), and ends 80 pixels left of the plot.
        /// </summary>
        private void DrawGraphWinDataLg(Graphics gr, GraphDef.enumGraphDrawMode drawmode)
        {
            Rectangle graRect;
            int i;

            RectangleF graRectf = new RectangleF(0, 0, 0, 0);

            Font unitGridFont = new Font("MS UI Gothic", 11, FontStyle.Bold);
            Brush brGrid;
            int ch;

            float fx, fy;
            string text;

            graRect = GetGraphArea();

            brGrid = new SolidBrush(Color.Navy);

            int ix1, ix2;
            bool startlast, startok;
            if (grcon.BgXChannelNum == 0)
            {
                gr.SetClip(graRect);

                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    Pen channelPen = new Pen(grcon.LChannnelDraw[i].LineColor,
                                             (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                            (DashStyle)grcon.LChannnelDraw[i].LineStyle;

                    if (drawmode == GraphDef.enumGraphDrawMode.Full)
                    {
                        ix1 = 0;
                        ix2 = 0;
                        startlast = false;
                    }
                    else
                    {
                        ix1 = grcon.LChannnelDraw[i].LastDispPos;
                        ix2 = 0;
                        startlast = true;
                    }
                    startok = GetDataChannelRangeByGraph(grcon.LgYChannel[i], startlast,
                                        ref ix1, ref ix2);
                    if (startok)
                    {
                        if (ix1 > 0) ix1--;

                        bool startline;
                        int px1, py1, px2, py2;
                        px1 = 0;
                        py1 = 0;
                        int pybtm, pytop;
                        int sx1, sy1;
                        startline = false;
                        pybtm = 0;
                        pytop = 0;
                        for (int dno = ix1; dno <= ix2; dno++)
                        {
                            sx1 = 0;
                            sy1 = 0;

                            float xf, yf;
                            xf = 0; yf = 0;

                            if (GetDataChannelGraphAxis(GraphDef.enumGridClass.Left,
                                                        grcon.LgYChannel[i], dno, false,
                                                        graRect, graRectf,
                                                        ref sx1, ref sy1, ref xf, ref yf))
                            {
                                px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);

                                if(startline)
                                {
                                    try
                                    {
                                        if (px1 == px2)
                                        {
                                            if (pytop < py2)
                                            {
                                                pytop = py2;
                                            }
                                            if (pybtm > py2)
                                            {
                                                pybtm = py2;
                                            }
                                        }
                                        else
                                        {
                                            if (pybtm == pytop)
                                            {
                                                gr.DrawLine(channelPen, px1, py1, px2, py2);
                                            }
                                            else
                                            {
                                                gr.DrawLine(channelPen, px1, pybtm, px1, pytop);
                                                gr.DrawLine(channelPen, px1, py1, px2, py2);
                                            }
                                            pytop = py2;
                                            pybtm = py2;
                                        }
                                    }
                                    catch
                                    {
                                        startline = false;
                                    }
                                }
                                else
                                {
                                    startline = true;
                                    pytop = py1;
                                    pybtm = py1;
                                }
                                px1 = px2;
                                py1 = py2;
                            }
                            else
                            {
                                startline = false;
                            }
                        }
                        grcon.LChannnelDraw[i].LastDispPos = ix2;
                    }
                }

                if (grcon.RgEnabled)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                        (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;

                        if (drawmode == GraphDef.enumGraphDrawMode.Full)
                        {
                            ix1 = 0;
                            ix2 = 0;
                            startlast = false;
                        }
                        else
                        {
                            ix1 = grcon.RChannnelDraw[i].LastDispPos;
                            ix2 = 0;
                            startlast = true;
                        }
                        startok = GetDataChannelRangeByGraph(grcon.RgYChannel[i], startlast,
                                            ref ix1, ref ix2);
                        if (startok)
                        {
                            bool startline;
                            int px1, py1, px2, py2;
                            int sx1, sy1, sx2, sy2;
                            sx2 = 0;
                            sy2 = 0;
                            startline = false;

                            if (ix1 > 0) ix1--;

                            for (int dno = ix1; dno <= ix2; dno++)
                            {
                                sx1 = 0;
                                sy1 = 0;

                                float xf, yf;
                                xf = 0; yf = 0;

                                if (GetDataChannelGraphAxis(GraphDef.enumGridClass.Right,
                                                            grcon.RgYChannel[i], dno, false,
                                                            graRect, graRectf,
                                                            ref sx1, ref sy1, ref xf, ref yf))
                                {
                                    if (startline)
                                    {
                                        px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                        py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                        px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                        py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                        try
                                        {
                                            gr.DrawLine(channelPen, px1, py1, px2, py2);
                                        }
                                        catch
                                        {
                                            startline = false;
                                        }
                                    }
                                    else
                                    {
                                        startline = true;
                                    }
                                    sx2 = sx1;
                                    sy2 = sy1;
                                }
                                else
                                {
                                    startline = false;
                                }
                            }
                            grcon.RChannnelDraw[i].LastDispPos = ix2;
                        }
                    }
                }

                gr.ResetClip();

                if (grcon.DigitalValueOn > 0)
                {
                    float fyTop = graRect.Top + 20 + 119;

                    for (i = 0; i < grcon.LgYChannelNum; i++)
                    {
                        ch = grcon.LgYChannel[i];

                        int lastNo;
                        lastNo = MsrChannel.DataChannel[GChannelNo, ch].DataNum - 1;
                        if (lastNo > 0)
                        {
                            string valuesym = MsrChannel.GetChannelDataSymbol(GChannelNo, ch);

                            text = MsrChannel.GetChannelYDataText(GChannelNo, ch, lastNo, false);

                            SizeF textsize;
                            textsize = new SizeF();
                            textsize = gr.MeasureString(text, unitGridFont);

                            fy = fyTop + textsize.Height * i;
                            fx = graRect.Left - 80 - textsize.Width;
                            gr.DrawString(text, unitGridFont, brGrid, fx, fy);
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < grcon.LgYChannelNum; i++)
                {
                    Pen channelPen = new Pen(grcon.LChannnelDraw[i].LineColor,
                                (float)grcon.LChannnelDraw[i].LineSize);
                    channelPen.DashStyle =
                            (DashStyle)grcon.LChannnelDraw[i].LineStyle;

                    ix1 = 0;
                    ix2 = MyCsBase.GetMinDataInt(MsrChannel.DataChannel[GChannelNo, grcon.LgYChannel[i]].DataNum,
                                                 MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].DataNum);
                    {
                        bool startline;
                        int px1, py1, px2, py2;
                        int sx1, sy1, sx2, sy2;
                        sx2 = 0;
                        sy2 = 0;
                        startline = false;
                        for (int dno = ix1; dno < ix2; dno++)
                        {
                            sx1 = 0;
                            sy1 = 0;
                            if (GetDataChannelGraphAxisXY(GraphDef.enumGridClass.Left,
                                                        grcon.BgXChannel[0], grcon.LgYChannel[i], dno,
                                                        graRect,
                                                        ref sx1, ref sy1))
                            {
                                if (startline)
                                {
                                    px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                    py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                    px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                    py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                    try
                                    {
                                        gr.DrawLine(channelPen, px1, py1, px2, py2);
                                    }
                                    catch
                                    {
                                        startline = false;
                                    }
                                }
                                else
                                {
                                    startline = true;
                                }
                                sx2 = sx1;
                                sy2 = sy1;
                            }
                            else
                            {
                                startline = false;
                            }
                        }
                    }
                    grcon.LChannnelDraw[i].LastDispPos = ix2;
                }

                if (grcon.RgEnabled)
                {
                    for (i = 0; i < grcon.RgYChannelNum; i++)
                    {
                        Pen channelPen = new Pen(grcon.RChannnelDraw[i].LineColor,
                                        (float)grcon.RChannnelDraw[i].LineSize);
                        channelPen.DashStyle =
                                (DashStyle)grcon.RChannnelDraw[i].LineStyle;

                        ix1 = 0;
                        ix2 = MyCsBase.GetMinDataInt(MsrChannel.DataChannel[GChannelNo, grcon.RgYChannel[i]].DataNum,
                                                     MsrChannel.DataChannel[GChannelNo, grcon.BgXChannel[0]].DataNum);

                        {
                            bool startline;
                            int px1, py1, px2, py2;
                            int sx1, sy1, sx2, sy2;
                            sx2 = 0;
                            sy2 = 0;
                            startline = false;
                            for (int dno = ix1; dno < ix2; dno++)
                            {
                                sx1 = 0;
                                sy1 = 0;
                                if (GetDataChannelGraphAxisXY(GraphDef.enumGridClass.Right,
                                                            grcon.BgXChannel[0], grcon.RgYChannel[i], dno,
                                                            graRect,
                                                            ref sx1, ref sy1))
                                {
                                    if (startline)
                                    {
                                        px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                                        py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                                        px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                                        py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                                        try
                                        {
                                            gr.DrawLine(channelPen, px1, py1, px2, py2);
                                        }
                                        catch
                                        {
                                            startline = false;
                                        }
                                    }
                                    else
                                    {
                                        startline = true;
                                    }
                                    sx2 = sx1;
                                    sy2 = sy1;
                                }
                                else
                                {
                                    startline = false;
                                }
                            }
                        }
                        grcon.RChannnelDraw[i].LastDispPos = ix2;
                    }
                }

            }

            if (grcon.LissajousOn)
            {
                DrawGraphWinOptionData(gr);
            }
        }

        /// <summary>
        /// Draws the Lissajous figure in the option panel, clipped to it. The first left channel
        /// supplies X and the second supplies Y, so at least two left channels are expected. The
        /// line uses the first left channel's colour, width and dash style.
        /// </summary>
        private void DrawGraphWinOptionData(Graphics gr)
        {
            Rectangle graRect;
            int i;

            graRect = GetOptionGraphArea();

            gr.SetClip(graRect);
            Pen linePen = new Pen(grcon.LChannnelDraw[0].LineColor,
                        (float)grcon.LChannnelDraw[0].LineSize);
            linePen.DashStyle =
                    (DashStyle)grcon.LChannnelDraw[0].LineStyle;

            int ch1, ch2, dataNum;

            ch1 = grcon.LgYChannel[0];
            ch2 = grcon.LgYChannel[1];
            dataNum = MyCsBase.GetMinDataInt(MsrChannel.DataChannel[GChannelNo, ch1].DataNum,
                                             MsrChannel.DataChannel[GChannelNo, ch2].DataNum);

            int cur1, cur2,curtop,curbtm;
            // Only samples between the two cursors are used, ordered and clamped to 0..dataNum-1,
            // and the loop stops before the upper one. Example: cursors at 120 and 40 with 100
            // samples cover samples 40 to 98.
            if(grcon.CursorPosition1 < grcon.CursorPosition2)
            {
                curtop = grcon.CursorPosition1;
                curbtm = grcon.CursorPosition2;
            }
            else
            {
                curtop = grcon.CursorPosition2;
                curbtm = grcon.CursorPosition1;
            }
            if (curtop < 0)
            {
                curtop = 0;
            }
            if (curbtm < 0)
            {
                curbtm = 0;
            }
            if (curtop >= dataNum)
            {
                curtop = dataNum - 1;
            }
            if (curbtm >= dataNum)
            {
                curbtm = dataNum - 1;
            }
            cur1 = curtop;
            cur2 = curbtm;

            bool startline;
            int px1, py1, px2, py2;
            int sx1, sy1, sx2, sy2;
            sx2 = 0;
            sy2 = 0;
            startline = false;
            for (i = cur1; i < cur2; i++)
            {
                sx1 = 0;
                sy1 = 0;
                if (GetDataChannelGraphAxisXYLissajous(GraphDef.enumGridClass.Left,
                                            ch1,ch2, i,
                                            graRect,
                                            ref sx1, ref sy1))
                {
                    if (startline)
                    {
                        px1 = MyCsBase.ToInt(graRect.Left + (float)sx2);
                        py1 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy2);
                        px2 = MyCsBase.ToInt(graRect.Left + (float)sx1);
                        py2 = MyCsBase.ToInt(graRect.Top + graRect.Height - (float)sy1);
                        try
                        {
                            gr.DrawLine(linePen, px1, py1, px2, py2);
                        }
                        catch
                        {
                            startline = false;
                        }
                    }
                    else
                    {
                        startline = true;
                    }
                    sx2 = sx1;
                    sy2 = sy1;
                }
                else
                {
                    startline = false;
                }
            }
            gr.ResetClip();
        }

        /// <summary>
        /// True when the mouse is within 2 pixels of the cursor's line and between the plot's top
        /// and bottom. The line's x comes from GetDataChannelGraphXpos, so a cursor outside the
        /// visible X range cannot be grabbed. Example: an offset of 100 on a plot starting at x 112
        /// catches mouse x 210 to 214.
        /// </summary>
        private bool CheckGraphCursorCatch(int Cursorno, int mx, int my)
        {
            int dno;
            Rectangle graRect = GetGraphArea();

            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }
            if (Cursorno == 0)
            {
                dno = grcon.CursorPosition1;
            }
            else
            {
                dno = grcon.CursorPosition2;
            }

            int x;
            if (GetDataChannelGraphXpos(dno, graRect, out x) == false)
            {
                return false;
            }
            int y1, y2;
            y1 = graRect.Top;
            y2 = graRect.Bottom;

            x = x + graRect.Left;
            if (y1 <= my && my <= y2)
            {
                if (x - 2 <= mx && mx <= x + 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves cursor 0 or 1 to the sample nearest mouse x; mouse y is not used. Only this
        /// control's grcon changes here, and the caller raises CursorMove and repaints.
        /// </summary>
        private bool SetGraphCursorFromMousePos(int Cursorno, int mx, int my)
        {
            int dno;
            Rectangle graRect = GetGraphArea();


            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }
            if (GetDataChannelGraphDno(graRect, mx, out dno) == false)
            {
                return false;
            }

            if (Cursorno == 0)
            {
                grcon.CursorPosition1 = dno;
            }
            else
            {
                grcon.CursorPosition2 = dno;
            }
            return true;
        }

        /// <summary>
        /// Pixel offset of sample dno from the plot's left edge. dno × interval gives its x in the
        /// default unit, which is converted and scaled like the curves. Example: dno 100, interval
        /// 0.1, base 0, division 2, 10 divisions, width 266 give 10 / 20 × 266 = 133. Returns false
        /// in X-channel mode, with no displayed channel, with CursorMax 0, for non-positive log
        /// values, or outside 0..width.
        /// </summary>
        public bool GetDataChannelGraphXpos(int dno,
            Rectangle grt, out int x)
        {
            int disUnit,
                disSymUnit;

            x = 0;
            if (grcon.BgXChannelNum > 0)
            {
                return false;
            }
            int topch = 0;
            if (GetGraphTopDataChannel(out topch) == false)
            {
                return false;
            }
            if (grcon.CursorMax <= 0)
            {
                return false;
            }

            double symValue, dispValue;
            double divdata;
            double xtop, xbottom, xpos;
            xpos = dno * MsrChannel.GDataChannel[GChannelNo].Interval;
            if (grcon.BgType == GraphDef.enumGridType.Linear)
            {
                GraphDef.enumGridMode axismode;
                axismode = grcon.BgMode;
                disUnit = grcon.BgUnit;
                disSymUnit = grcon.BgUnitSymbol;
                divdata = grcon.BgLinearBaseValue;
                int logbase = grcon.BgLogBaseValue;
                xtop = grcon.BgLinearDivValue;
                if (axismode == GraphDef.enumGridMode.Linear)
                {
                    xbottom = xtop * grcon.XDivNum;
                    symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, xpos);
                    dispValue = (symValue - divdata) / xbottom * grt.Width;
                }
                else
                {
                    xtop = grcon.XDivNum;
                    symValue = MsrUnit.GetSymbolValueFromDef(GChannelNo, disUnit, disSymUnit, xpos);
                    if (symValue <= 0)
                    {
                        return false;
                    }
                    dispValue = System.Math.Log10(symValue);
                    dispValue = (dispValue - logbase) / xtop * grt.Width;
                }
                x = MyCsBase.ToInt(dispValue);
            }
            else
            {
                // Date-time axis: the sample's time is the group's start time plus dno × interval
                // seconds, and its position is measured from the base time.
                System.DateTime xytime;
                xytime = MsrChannel.GDataChannel[GChannelNo].StartTime.AddSeconds(xpos);
                System.DateTime bt = grcon.BgDateTimeBaseValue;
                divdata = MyCsBase.GetDateTimeDivValue(grcon.BgDateTimeDiv);
                xbottom = divdata * grcon.XDivNum;

                TimeSpan ts = xytime - bt;
                symValue = ts.TotalSeconds;
                dispValue = symValue / xbottom * grt.Width;

                x = MyCsBase.ToInt(dispValue);
            }

            if (x < 0)
            {
                return false;
            }


            if (x > grt.Width)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Draws cursor 0 or 1 as a vertical line across the plot, in the panel's cursor colour.
        /// Nothing is drawn in X-channel mode or when the cursor's sample is outside the visible
        /// range.
        /// </summary>
        private void DrawGraphCursor(Graphics gr, int Cursorno)
        {
            int dno;
            Rectangle graRect = GetGraphArea();

            if (grcon.BgXChannelNum > 0)
            {
                return;
            }
            Pen cPen;
            if (Cursorno == 0)
            {
                dno = grcon.CursorPosition1;

                // The pen is one pixel wider than the configured cursor size; a size of 1 draws 2
                // pixels.
                cPen = new Pen(GraphCom.GPanelConfig[GPanelNo].CursorColor1,
                               GraphCom.GPanelConfig[GPanelNo].CursorSize1 + 1);
            }
            else
            {
                dno = grcon.CursorPosition2;
                cPen = new Pen(GraphCom.GPanelConfig[GPanelNo].CursorColor2,
                               GraphCom.GPanelConfig[GPanelNo].CursorSize2 + 1);
            }

            gr.SetClip(graRect);
            int x, y1, y2;

            if (GetDataChannelGraphXpos(dno, graRect, out x))
            {
                y1 = graRect.Top;
                y2 = graRect.Bottom;

                x = x + graRect.Left;
                gr.DrawLine(cPen, x, y1, x, y2);
            }
            gr.ResetClip();
        }

        /// <summary>
        /// Applies one zoom step to an axis. GraphCom changes the division, rebuilds the control
        /// items from it and calls MoveGraphGridBySetValueMid with 0 and DateTime.MinValue. The
        /// result is pushed to the shared slot, and callers repaint.
        /// </summary>
        private void ZoomGraphGrid(GraphDef.enumGridClass grid,GraphDef.enumZoomMode zoom)
        {
            GraphCom.ZoomGraphGridDiv(ref grcon, GChannelNo, grid, zoom);
            GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, grid);
            GraphCom.MoveGraphGridBySetValueMid(ref grcon, GChannelNo,
                                                    grid, 0, System.DateTime.MinValue);
            MoveGrconToGraphCom();
        }

        /// <summary>
        /// After a data file is read, all three axes are rescaled to the new data.
        /// </summary>
        public void UpdateAfterDataFileRead()
        {
            AutoScaleAllGraphAxisGrid();
        }

        public void AutoScaleAllGraphAxisGrid()
        {
            AutoScaleGraphAxisGrid(GraphDef.enumGridClass.Left);
            AutoScaleGraphAxisGrid(GraphDef.enumGridClass.Right);
            AutoScaleGraphAxisGrid(GraphDef.enumGridClass.Bottom);
        }

        /// <summary>
        /// Rescales one axis. The data range is taken from the channels, a division is chosen for
        /// it, the control items are rebuilt, and the grid is moved to a midpoint. The midpoint
        /// always comes from the X data range: the mean of XDataMax and XDataMin, plus the
        /// date-time middle. Example: a minimum and maximum 600 s apart give 300 s and a middle 300
        /// s after the minimum.
        /// </summary>
        private void AutoScaleGraphAxisGrid(GraphDef.enumGridClass grid)
        {
            GraphCom.SetGraphGridDataMaxMinByChannnelDataMaxMin(ref grcon, GChannelNo, grid);
            GraphCom.SetGraphGridDivByDataMaxMin(ref grcon, GChannelNo, grid);
            GraphCom.SetGraphGridControlItemByDiv(ref grcon, GChannelNo, grid);

            double mid = (grcon.XDataMax + grcon.XDataMin) / 2;
            double days = ((TimeSpan)(grcon.XDateTimeMax - grcon.XDateTimeMin)).TotalSeconds / 2;
            System.DateTime dmid = grcon.XDateTimeMin.AddSeconds(days);
            GraphCom.MoveGraphGridBySetValueMid(ref grcon, GChannelNo,
                                                    grid, mid, dmid);
        }

        private void GraphCtrl_MouseDown(object sender, MouseEventArgs e)
        {

        }
    }
}
