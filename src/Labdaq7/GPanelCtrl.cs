using System;
using Talrabex;
using System.Drawing;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフパネル: GraphCom.GPanelConfig[gp].YNum 個の GraphCtrl を縦に並べ、下に共通の時間
    /// スクロールバーを置く。Row r shows graph GraphConfig[gp, MsrWinStart + r].
    /// </summary>
    public partial class GPanelCtrl : UserControl
    {
        int gPanelNo;                           // Panel number
        int gChannelNo;                         // Channel group number

        private GraphCtrl[] GraphCtrls;         // 縦に並べたグラフ

        /// <summary>Initializes a new instance of the GPanelCtrl class.</summary>
        public GPanelCtrl(int dsHandle, int gpHandle)
        {
            gPanelNo = gpHandle;

            // Set the Channel number
            gChannelNo = clsDataset.Datasets[dsHandle].ChannelGroupHandle;

            InitializeComponent();

            CreateGraphCtrls();
        }

        private void CreateGraphCtrls()
        {
            int row, gr;
            int ynum = GraphCom.GPanelConfig[gPanelNo].YNum;

            GraphCtrls = new GraphCtrl[ynum];

            for (row = 0; row < ynum; row++)
            {
                gr = GraphCom.GPanelConfig[gPanelNo].MsrWinStart + row;

                // The axes' scroll ranges and the cursors' range come from the channel data, as
                // set up for the graph's own divisions.
                GraphCom.SetupGraphGridWithDivByDataChannel(ref GraphCom.GraphConfig[gPanelNo, gr], gChannelNo);
                GraphCom.SetupGraphCursorOfGraphCtrl(ref GraphCom.GraphConfig[gPanelNo, gr], gChannelNo);

                // The row number is the control number that GraphCtrl compares with the panel's
                // CurCtlNo.
                GraphCtrls[row] = new GraphCtrl(false, gPanelNo, gr, row, gChannelNo, GraphCom.GraphConfig[gPanelNo, gr]);
                GraphCtrls[row].Name = "graphCtrl" + row.ToString("00");
                GraphCtrls[row].TitleClick += new GraphDef.TitleClickHandler(GraphCtrl_TitleClick);
                GraphCtrls[row].CursorMove += new GraphDef.CursorMoveHandler(GraphCtrl_CursorMove);
                this.Controls.Add(GraphCtrls[row]);
            }

            ResizeGraphCtrls();
        }

        private void GPanelCtrl_Load(object sender, EventArgs e)
        {
            BackColor = clsComBase.ComBaseConfig.MainTabBackColor;

            UpdateTimeScrollBar();
        }

        private void GPanelCtrl_Resize(object sender, EventArgs e)
        {
            ResizeGraphCtrls();
        }

        /// <summary>
        /// Rows share the height left above the time scroll bar equally and take the full width.
        /// </summary>
        private void ResizeGraphCtrls()
        {
            int row;
            int wd = this.ClientSize.Width;
            int ht = this.ClientSize.Height;

            // Auto scaling in InitializeComponent resizes the panel before the rows exist.
            if (GraphCtrls == null)
            {
                return;
            }

            ht = (ht - hScrollBar1.Height) / GraphCtrls.Length;

            for (row = 0; row < GraphCtrls.Length; row++)
            {
                GraphCtrls[row].Location = new Point(0, ht * row);
                GraphCtrls[row].Size = new Size(wd, ht);
            }
        }

        //========= Time scroll bar ===========================================
        //=====================================================================

        /// <summary>
        /// The bar follows the first row's graph. The timer and the scroll handler keep the rows
        /// on the same position.
        /// </summary>
        private void UpdateTimeScrollBar()
        {
            GraphCom.UpdateTimeScrollBarByInternalPos(ref GraphCom.GraphConfig[gPanelNo, GraphCtrls[0].GraphNo], hScrollBar1);
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            int row;
            int newPos = e.NewValue;

            // Every row scrolls to the same position. Each grcon is written to GraphCom before the
            // shared scroll routine and read back afterwards, as GraphCtrl does with its own bar.
            for (row = 0; row < GraphCtrls.Length; row++)
            {
                GraphCtrls[row].MoveGrconToGraphCom();
                GraphCom.ScrollTimeScrollBar(ref GraphCom.GraphConfig[gPanelNo, GraphCtrls[row].GraphNo], gChannelNo, newPos);
                GraphCtrls[row].MoveGrconFromGraphCom();
            }
            RefreshAllGraph();
        }

        //========= GraphCtrl events ==========================================
        //=====================================================================

        private void GraphCtrl_TitleClick(object sender, GraphDef.TitleClickArgs e)
        {
            // The clicked row becomes the panel's current control, which GraphCtrl marks in its
            // title.
            GraphCom.GPanelConfig[gPanelNo].CurCtlNo = e.CtrlNo;
            RefreshAllGraph();
        }

        private void GraphCtrl_CursorMove(object sender, GraphDef.CursorMoveArgs e)
        {
            int row, gr;
            GraphCtrl src = (GraphCtrl)sender;

            src.MoveGrconToGraphCom();

            // With a common time axis the cursor belongs to the axis (GraphCom.CopyGridBottom
            // copies it with the bottom grid), so the moved cursor goes to every row.
            if (GraphCom.GPanelConfig[gPanelNo].XDivMode != GPanelDef.enumDivMode.Common)
            {
                return;
            }

            for (row = 0; row < GraphCtrls.Length; row++)
            {
                if (GraphCtrls[row] == src)
                {
                    continue;
                }
                gr = GraphCtrls[row].GraphNo;
                GraphCtrls[row].MoveGrconToGraphCom();
                // Cursor 0 is CursorPosition1, any other number CursorPosition2, as in GraphCtrl.
                if (GraphCom.GPanelConfig[gPanelNo].CurCursorNo == 0)
                {
                    GraphCom.GraphConfig[gPanelNo, gr].CursorPosition1 = GraphCom.GraphConfig[gPanelNo, src.GraphNo].CursorPosition1;
                }
                else
                {
                    GraphCom.GraphConfig[gPanelNo, gr].CursorPosition2 = GraphCom.GraphConfig[gPanelNo, src.GraphNo].CursorPosition2;
                }
                GraphCtrls[row].MoveGrconFromGraphCom();
                GraphCtrls[row].GrpPicture.Invalidate();
            }
        }

        //========= Public ====================================================
        //=====================================================================

        public void UpdateGrCtrl()
        {
            MoveGrconFromGraphCom();
            ResizeGraphCtrls();
            RefreshAllGraph();
        }

        public void MoveGrconFromGraphCom()
        {
            int row;

            for (row = 0; row < GraphCtrls.Length; row++)
            {
                GraphCtrls[row].MoveGrconFromGraphCom();
            }
            UpdateTimeScrollBar();
        }

        /// <summary>Trigger a refresh</summary>
        public void RefreshAllGraph()
        {
            int row;

            // Invalidating the panel alone does not repaint the graphs, which draw in their
            // PictureBox.
            for (row = 0; row < GraphCtrls.Length; row++)
            {
                GraphCtrls[row].GrpPicture.Invalidate();
            }
        }
    }
}
