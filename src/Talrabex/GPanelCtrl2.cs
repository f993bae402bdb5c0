/*
 * Paints the latest value of each configured data channel as a grid of text rows inside
 * pictureBox1. Each row shows the channel name on the left, the value right-aligned, the unit
 * after it, and a rule underneath. The constructor ties the control to a dataset handle and a
 * panel index and reads that panel's display settings from GraphCom.GraphConfig. The context menu
 * edits those shared settings through a dialog, saves or loads them through GraphCom, or raises
 * GPanel2Menu1Click so the host can move the panel into its own window. GPanelDef holds panel-wide
 * constants, mode enums and the per-panel settings struct.
 */
using System;
using Labdaq7;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrabex;

namespace Talrabex
{
     /// <summary>
     /// The control keeps grcon as its working copy of GraphCom.GraphConfig[gPanelNo, 0], and
     /// painting reads only grcon. Code that changes the shared table must call
     /// MoveGrconFromGraphCom before the next repaint shows the change.
     /// </summary>
     public class GPanelCtrl2 : UserControl
    {

        int gPanelNo;                            // Panel number
        /// <summary>
        /// Set to 0 in the constructor and never changed here. The Move methods also use index 0
        /// directly.
        /// </summary>
        int gGraphNo;                            // Graph number
        /// <summary>
        /// Taken from the dataset's ChannelGroupHandle and used as the first index into
        /// MsrChannel.DataChannel for every channel this panel draws.
        /// </summary>
        int gChannelNo;                          // Channel number
        int DsHandle;                           // Display dataset handle
        GraphDef.stGraphConfig grcon;            // グラフ表示制御
        public event GraphDef.GPanel2Menu1ClickHandler GPanel2Menu1Click;

        /// <summary>
        /// The last font size chosen by auto-fit. The field starts at 0, so the first auto-fit
        /// paint takes the fitted size without damping; later paints compare against it to ignore
        /// small changes.
        /// </summary>
        int OldFontSize;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem SetConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenNewWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LoadDigitalConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveDigitalConfigToolStripMenuItem;

        // Constructor1


        /// <summary>Initializes a new instance of the GPanelCtrl2 class.</summary>

        public GPanelCtrl2(
                        int dsHandle,
                        int gpindex
            )
        {
            //　常駐ウィンドウ
            DsHandle = dsHandle;

            gPanelNo = gpindex;
            gGraphNo = 0;

            // Set the Channel number
            gChannelNo = clsDataset.Datasets[dsHandle].ChannelGroupHandle;

            // The controls must exist before anything touches pictureBox1 or the menu, so this
            // runs before grcon is read.
            InitializeComponent();

            
            // Graph slot 0 of this panel's row in the shared config table.
            grcon = GraphCom.GraphConfig[gPanelNo, gGraphNo];  //グラフ表示制御

            
        }


        private void GPanelCtrl2_Load(object sender, EventArgs e)
        {
            // Overrides the designer's CornflowerBlue with the application-wide tab colour once
            // the control loads.
            BackColor = clsComBase.ComBaseConfig.MainTabBackColor;

            // SubWindowにある場合は、別ウインドウメニューを表示しない
            if (clsDataset.Datasets[DsHandle].SubWindowIndex >= 0)
            {
                // A dataset that already sits in a sub-window, meaning SubWindowIndex is 0 or
                // more, cannot be detached again, so the menu entry is hidden.
                OpenNewWindowToolStripMenuItem.Visible = false;
            }
        }

        private void GPanelCtrl2_Resize(object sender, EventArgs e)
        {
        }


        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;

           

            // Everything the panel shows is drawn on each repaint; the picture box keeps no cached
            // image.
            DrawDigitalValue(g);
            
        } 


        private void button1_Click(object sender, EventArgs e)
        {
            // An x of button width minus menu width puts the menu's right edge on the button's
            // right edge. With the designer sizes, 44 - 185 = -141, so the menu opens to the left.
            Point p = new System.Drawing.Point(button1.Width - contextMenuStrip1.ClientRectangle.Width, 0);
            contextMenuStrip1.Show(button1, p);
        }


        
        private void SetConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fmSetDigitalWindow fm = new fmSetDigitalWindow(gPanelNo, gGraphNo, gChannelNo);

            // Writes grcon back first so the dialog starts from this panel's current settings,
            // including any not yet pushed to the shared table.
            MoveGrconToGraphCom();      // local variable --> Graph common variable
            if (fm.ShowDialog() == DialogResult.OK )
            {

                // Only on OK is the shared entry read back. On cancel grcon keeps the values it
                // had before the dialog opened.
                MoveGrconFromGraphCom();    // local variable <-- Graph common variable

                // Refresh Graph
                pictureBox1.Invalidate();

            }
        }

       

        private void SaveDigitalConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {

            string strTitle ;

            strTitle = "現在表示タブのデジタル表示設定保存" ;   // Tmp

            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Title = strTitle;
            sfd.InitialDirectory = @"C:\";
            sfd.FileName = "";
            sfd.Filter = "グラフ設定ファイル(*.lbg)|*.lbg|すべてのファイル|*.*";

            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.ShowHelp = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // GraphCom writes the whole panel's digital display settings to the chosen file.
                // Its true or false result selects only which message box appears.
                if (GraphCom.SaveGPanelConfigDigital(gPanelNo, sfd.FileName) == true)
                {  //正常終了
                    System.Windows.Forms.MessageBox.Show("保存正常終了 >" + sfd.FileName, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {  // エラー  
                    System.Windows.Forms.MessageBox.Show("保存エラー >" + sfd.FileName, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // The dialog is disposed on both OK and cancel.
            sfd.Dispose();

        }


        private void LoadDigitalConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strTitle;

            strTitle = "現在表示タブのデジタル表示設定の読込み";   //Tmp
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.FileName = "";
            ofd.Filter = "グラフ設定ファイル(*.lbg)|*.lbg|すべてのファイル|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = strTitle;
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // GraphCom loads into the shared table, not into grcon. The reload and repaint
                // below run whether or not loading succeeded.
                if (GraphCom.LoadGPanelConfigDigital(gPanelNo, ofd.FileName) == false)
                {
                    // Error  ファイルが無い
                    MessageBox.Show("読込みエラー", strTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("読込み正常終了", strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // 画面Refresh

                MoveGrconFromGraphCom();
                // Reloading grcon first is required: without it the repaint would draw the old
                // settings.
                RefreshAllGraph();

            }
            ofd.Dispose();

        }

        private void OpenNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GraphDef.GPanel2Menu1ClickArgs eM = new GraphDef.GPanel2Menu1ClickArgs(e, DsHandle, gPanelNo, gGraphNo, gChannelNo);

            // With no subscriber the click does nothing. The args carry the dataset, panel, graph
            // and channel-group numbers so the host can rebuild the panel elsewhere.
            if (GPanel2Menu1Click != null)
            {
                GPanel2Menu1Click(this, eM);
            }
        }


        //========= Digital value =============================================
        //=====================================================================

        private void DrawDigitalValue(System.Drawing.Graphics gr)
        {

            // Draws in two stages. Stage one picks the font sizes, either by auto-fit when
            // DigitalValueOn is 1 or from fixed sizes in the config. Stage two measures every
            // channel with those fonts, then fills the background and draws each channel into a
            // cell of a column-major grid of XDivNum columns.
            System.Drawing.Brush brushBack;
            System.Drawing.Brush brushChN;
            System.Drawing.Brush brushChVal;
            System.Drawing.Brush brushUnitN;
            System.Drawing.Font fontChN;
            System.Drawing.Font fontChVal;
            System.Drawing.Font fontUnitN;
            System.Drawing.Font fontTmp;
            int ChN;
            int f;
            int ChFSize, ChValFSize, UnitFSize;
            float X, Y, X2, Y2;
            string fn = "MS Gothic";
            string strChName, strUnitName, strChVal;

            int wd, ht;
            float CHNameWd2, CHNameHt2, CHValueWd2, CHValueHt2, UnitNameWd2, UnitNameHt2;
            int ff, n;
            int dnum;                                   //Channnel data number 

            float ofX1, ofX2, ofX3, ofX4, ofY1, ofY2, LnHt, Ofs3;
            int lzero, Xpnum;

            System.Drawing.Pen pen;

            //　フォントサイズ初期値
            ChFSize = 15;
            // The value text is set twice the size of the name and the unit. The auto-fit path
            // keeps the same 1:2:1 ratio.
            ChValFSize = 30;
            UnitFSize = 12;

            //  系列を表示する draw channel name & unit
            fontChN = new System.Drawing.Font(fn, 15f);
            // These first fonts are only placeholders; they are disposed and recreated once the
            // final sizes are known.
            fontChVal = new System.Drawing.Font(fn, 30f);
            fontUnitN = new System.Drawing.Font(fn, 15f);

            // The colours come from LChannnelDraw[0] alone, so every channel shares one colour
            // set: MarkerColor for name, unit and rule, and LineColor for the value.
            brushBack = new System.Drawing.SolidBrush(grcon.BackColor);         // Display Ch,Ch value
            brushChN = new System.Drawing.SolidBrush(grcon.LChannnelDraw[0].MarkerColor);          //Channel Name
            brushChVal = new System.Drawing.SolidBrush(grcon.LChannnelDraw[0].LineColor);           //Channel Value
            brushUnitN = new System.Drawing.SolidBrush(grcon.LChannnelDraw[0].MarkerColor);        //UnitText

            pen = new System.Drawing.Pen(grcon.LChannnelDraw[0].MarkerColor, 1);           //Label and Axies

            //
            // 背景を描く
            //

            wd = pictureBox1.ClientSize.Width;
            ht = pictureBox1.ClientSize.Height;

            // フォントサイズ決定
            // 一番長い文字の表示   

            Rectangle rc;

            // Auto-fit tries point sizes from 6 upward and stops at the first size whose layout no
            // longer fits. It then keeps the size just below that.
            if (grcon.DigitalValueOn == 1)
            {
                ofX1 = 5;
                ofY1 = 5;
                Ofs3 = 5;

                // If no size overflows, f stays at this cap. If size 6 already overflows, f ends
                // at 5.
                f = 200;    //　一番大きい文字
                for (ff = 6; ff < 200; ff++)     //　6:一番小さい文字
                {
                    // 文字サイズを決める　
                    // 系列名、単位出力長を含むフォント長
                    CHNameWd2 = 0;
                    CHNameHt2 = 0;
                    CHValueWd2 = 0;
                    CHValueHt2 = 0;
                    UnitNameWd2 = 0;
                    UnitNameHt2 = 0;
                    lzero = 0;

                    for (n = 0; n < grcon.LgYChannelNum; n++)        // データ系列で繰返す
                    {
                        ChN = grcon.LgYChannel[n];

                        // DataNum - 1 is the index of the newest sample, so the panel shows the
                        // latest value.
                        dnum = MsrChannel.DataChannel[gChannelNo, ChN].DataNum - 1;

                        strChName = MsrChannel.DataChannel[gChannelNo, ChN].Name;
                        strUnitName = MsrChannel.DataChannel[gChannelNo, ChN].UnitName;
                        strChVal = MsrChannel.GetChannelYDataText(gChannelNo, ChN, dnum, false);

                        System.Drawing.SizeF len = new SizeF();
                        fontTmp = new System.Drawing.Font(fn, (float)ff);
                        len = gr.MeasureString(strChName, fontTmp);
                        fontTmp.Dispose();
                        // wt

                        System.Drawing.SizeF len1 = new SizeF();
                        fontTmp = new System.Drawing.Font(fn, (float)ff);
                        len1 = gr.MeasureString(strUnitName, fontTmp);
                        fontTmp.Dispose();

                        System.Drawing.SizeF len2 = new SizeF();
                        // The value is measured at twice the trial size to match the font it will
                        // be drawn with.
                        fontTmp = new System.Drawing.Font(fn, (float)(ff * 2));
                        len2 = gr.MeasureString(strChVal, fontTmp);
                        fontTmp.Dispose();

                        // The first channel seeds the maximum sizes; each later channel can only
                        // raise them. The result is the widest and tallest name, unit and value.
                        if (lzero == 0)
                        {
                            CHNameHt2 = len.Height;
                            CHNameWd2 = len.Width;
                            UnitNameHt2 = len1.Height;
                            UnitNameWd2 = len1.Width;
                            CHValueHt2 = len2.Height;
                            CHValueWd2 = len2.Width;
                        }
                        else
                        {
                            if (CHNameHt2 < len.Height)
                            {
                                CHNameHt2 = len.Height;
                            }
                            if (CHNameWd2 < len.Width)
                            {
                                CHNameWd2 = len.Width;
                            }
                            if (UnitNameHt2 < len1.Height)
                            {
                                UnitNameHt2 = len1.Height;
                            }
                            if (UnitNameWd2 < len1.Width)
                            {
                                UnitNameWd2 = len1.Width;
                            }
                            if ( CHValueHt2 < len2.Height)
                            {
                                CHValueHt2 = len2.Height;
                            }
                            if (CHValueWd2 < len2.Width)
                            {
                                CHValueWd2 = len2.Width;
                            }
                        }
                        lzero++;

                    }

                    //  各エリアのサイズを求める
                    //  Y Space 
                    ofY2 = (int)(ofY1) + ((int)CHValueHt2 + (int)Ofs3) * lzero + (int)(ofY1);
                    //X Space 
                    ofX2 = (int)(ofX1) + (int)CHNameWd2 + (int)(Ofs3) + (int)(CHValueWd2) + (int)(Ofs3) + (int)(UnitNameWd2) + (int)(ofX1);

                    // 分割してきまる領域
                    if (ht * grcon.XDivNum < ofY2)      // データ系列数できまる領域
                    {
                        // Height test: all rows stacked in one column are compared with the height
                        // times the number of columns. With ht 262 and 2 columns, a stack taller
                        // than 524 stops the search.
                        f = ff - 1;
                        break;
                    }

                    // Width test: one row laid out as margin, name, gap, value, gap, unit, margin
                    // must fit in one column, which is wd / XDivNum using integer division.
                    if (wd / grcon.XDivNum < ofX2)     //　系列名からデータ項目（単位を含む）できまる領域
                    {
                        f = ff - 1;
                        break;

                    }
                }
                // フォントサイズの変化が著しい場合は、制限する
                // グラフ表示設定で初期化した場合は、初期化する。
                if ( OldFontSize <= 0)      // アプリ立上がり時
                {
                    // On the first auto-fit paint there is no previous size to compare, so the
                    // fitted size is taken as it is.
                    ChFSize = f;
                    ChValFSize = f * 2;
                    UnitFSize = f;

                    OldFontSize = f ;
                }
                else
                {
                    // Changes smaller than 10% of the previous size are ignored so text does not
                    // jitter on small resizes. With a previous size of 20, a fit of 21 gives 1 <
                    // 2.0 and 20 is kept; a fit of 23 gives 3, which is not below 2, so 23 is
                    // used.
                    if (System.Math.Abs(f - OldFontSize) < (OldFontSize/10d))          // 10%
                        f = OldFontSize;

                    ChFSize = f;
                    ChValFSize = f * 2;
                    UnitFSize = f;

                    OldFontSize = f;

                }
            }
            else
            {
                // 定数指定の場合
                ChFSize = grcon.LChannnelDraw[0].MarkerSize;
                // Fixed mode takes the name and unit sizes from MarkerSize and the value size from
                // LineSize, bypassing the fitting and the 10% damping.
                ChValFSize = grcon.LChannnelDraw[0].LineSize;
                UnitFSize = grcon.LChannnelDraw[0].MarkerSize;
            }

            //  実データ出力処理

            fontChN.Dispose();
            fontChVal.Dispose();
            fontUnitN.Dispose();
            // These are the fonts used for both the final measuring and the drawing.
            fontChN = new System.Drawing.Font(fn, (float)(ChFSize));
            fontChVal = new System.Drawing.Font(fn, (float)(ChValFSize));
            fontUnitN = new System.Drawing.Font(fn, (float)(UnitFSize));



            {
                // 各エリアのサイズを求める
                CHNameWd2 = 0;
                // Measures again with the final fonts. Of these maxima, only the widest unit,
                // UnitNameWd2, is used in the layout below.
                CHNameHt2 = 0;
                CHValueWd2 = 0;
                CHValueHt2 = 0;
                UnitNameWd2 = 0;
                UnitNameHt2 = 0;
                lzero = 0;

                for (n = 0; n < grcon.LgYChannelNum; n++)        // データ系列で繰返す
                {
                    ChN = grcon.LgYChannel[n];

                    dnum = MsrChannel.DataChannel[gChannelNo, ChN].DataNum - 1;

                    // get data 
                    strChName = MsrChannel.DataChannel[gChannelNo, ChN].Name;
                    strUnitName = MsrChannel.DataChannel[gChannelNo, ChN].UnitName;
                    strChVal = MsrChannel.GetChannelYDataText(gChannelNo, ChN, dnum, false);

                    System.Drawing.SizeF len = new SizeF();
                    len = gr.MeasureString(strChName, fontChN);
                    // wt

                    System.Drawing.SizeF len1 = new SizeF();
                    len1 = gr.MeasureString(strUnitName, fontUnitN);

                    System.Drawing.SizeF len2 = new SizeF();
                    len2 = gr.MeasureString(strChVal, fontChVal);

                    
                    if (lzero == 0)
                    {
                        CHNameHt2 = len.Height;
                        CHNameWd2 = len.Width;
                        UnitNameHt2 = len1.Height;
                        UnitNameWd2 = len1.Width;
                        CHValueHt2 = len2.Height;
                        CHValueWd2 = len2.Width;
                    }
                    else
                    {
                        if (CHNameHt2 < len.Height)
                        {
                            CHNameHt2 = len.Height;
                        }
                        if (CHNameWd2 < len.Width)
                        {
                            CHNameWd2 = len.Width;
                        }
                        if (UnitNameHt2 < len1.Height)
                        {
                            UnitNameHt2 = len1.Height;
                        }
                        if (UnitNameWd2 < len1.Width)
                        {
                            UnitNameWd2 = len1.Width;
                        }
                        if (CHValueHt2 < len2.Height)
                        {
                            CHValueHt2 = len2.Height;
                        }
                        if (CHValueWd2 < len2.Width)
                        {
                            CHValueWd2 = len2.Width;
                        }
                    }
                    lzero++;

                }

                //  対象位置
                ofX1 = 5;
                ofY1 = 5;

                ofX3 = ofX1;
                // ofX4 is the x, within one column, where values end and units start. It leaves
                // room for the widest unit and a 5-pixel margin on each side. With wd 640, 2
                // columns and a 40-pixel unit, it is 320 - 10 - 40 = 270.
                ofX4 = (int)(wd / grcon.XDivNum) - ofX1 * 2 - UnitNameWd2;
                // The right end of each row's rule: the column width minus both margins, 310 in
                // the example above.
                ofX2 = (int)(wd / grcon.XDivNum) - ofX1 * 2;

                Ofs3 = 5;
                // Xpnum is the number of rows per column, rounded up so that every channel is
                // drawn inside the columns: 9 channels in 2 columns give 5 rows, the last column
                // holding 4.
                Xpnum = (grcon.LgYChannelNum + grcon.XDivNum - 1) / grcon.XDivNum;
                // LnHt is the row pitch: a column's rows share the panel height. With no channels
                // configured Xpnum is 0, and this float division gives infinity rather than an
                // exception.
                LnHt = (ht - ofY1 * 2) / Xpnum;

                // 背景
                rc = new System.Drawing.Rectangle(0, 0, wd, ht);
                // Clears the whole box to the configured background before any text is drawn.
                gr.FillRectangle(brushBack, rc);


                lzero = 0;
                for (n = 0; n < grcon.LgYChannelNum; n++)        // データ系列で繰返す
                {
                    // Channels fill a column top to bottom before moving right. n % Xpnum is the
                    // row and n / Xpnum the column. With Xpnum 5, channel 6 goes to row 1 of
                    // column 1.
                    lzero = n % Xpnum;
                    ChN = grcon.LgYChannel[n];

                    dnum = MsrChannel.DataChannel[gChannelNo, ChN].DataNum - 1;

                    // get datas
                    strChName = MsrChannel.DataChannel[gChannelNo, ChN].Name;
                    strUnitName = MsrChannel.DataChannel[gChannelNo, ChN].UnitName;
                    strChVal = MsrChannel.GetChannelYDataText(gChannelNo, ChN, dnum, false);

                    // draw

                    System.Drawing.SizeF len = new SizeF();
                    len = gr.MeasureString(strChName, fontChN);
                    // wt

                    System.Drawing.SizeF len1 = new SizeF();
                    len1 = gr.MeasureString(strUnitName, fontUnitN);

                    System.Drawing.SizeF len2 = new SizeF();
                    len2 = gr.MeasureString(strChVal, fontChVal);

                    // チャンネル番号 position
                    X = ofX3 + wd /grcon.XDivNum * (n / Xpnum);
                    // Text is bottom-aligned: each string's height is subtracted from the row's
                    // bottom line, minus Ofs3. With LnHt 50.4, row 1 ends at 5 + 50.4 + 50.4 - 5 =
                    // 100.8.
                    Y = ofY1 + LnHt * lzero + (LnHt) - Ofs3 - len.Height;

                    gr.DrawString(strChName, fontChN, brushChN, X, Y);

                    //値
                    X = ofX4 - len2.Width - 3 + (wd / grcon.XDivNum) * (n / Xpnum);
                    // The value is right-aligned 3 pixels before ofX4, so values of different
                    // widths line up on their right edge.
                    Y = ofY1 + LnHt * lzero + (LnHt) - Ofs3 - len2.Height;
                    gr.DrawString(strChVal, fontChVal, brushChVal, X, Y);

                    // 単位
                    X = ofX4 + 3 + (wd / grcon.XDivNum) * (n / Xpnum);
                    // Units start 3 pixels after ofX4, just right of the value column.
                    Y = ofY1 + LnHt * lzero + (LnHt) - Ofs3 - len1.Height;
                    gr.DrawString(strUnitName, fontUnitN, brushUnitN, X, Y);


                    // y axis value print line
                    X = ofX3 + (wd / grcon.XDivNum) * (n / Xpnum);
                    Y = ofY1 + LnHt * lzero + LnHt - Ofs3;
                    // The rule sits on the same bottom line as the text and spans from the
                    // column's left margin to ofX2.
                    X2 = ofX2 + (wd / grcon.XDivNum) * (n / Xpnum);
                    Y2 = Y;
                    gr.DrawLine(pen, X, Y, X2, Y2);   //　長線2.

                }
            }

            // All GDI objects made in this method are released here, so each paint creates and
            // frees its own set.
            fontChN.Dispose();
            fontChVal.Dispose();
            fontUnitN.Dispose();
            brushBack.Dispose();
            brushChN.Dispose();
            brushChVal.Dispose();
            brushUnitN.Dispose();
            pen.Dispose();
        }


        public void UpdateGrCtrl()
        {
        }


        /// <summary>
        /// Rereads this panel's graph-0 entry from the shared table. This must be called after
        /// anything else changes that table.
        /// </summary>
        public void MoveGrconFromGraphCom()
        {
            grcon = GraphCom.GraphConfig[gPanelNo, 0];
        }


        /// <summary>
        /// Stores grcon in the shared table so other code, such as the settings dialog, sees this
        /// panel's current settings.
        /// </summary>
        public void MoveGrconToGraphCom()
        {
            GraphCom.GraphConfig[gPanelNo, 0] = grcon;
        }

        /// <summary>Trigger a refresh</summary>
        public void RefreshAllGraph()
        {
            // Invalidating queues a Paint, which redraws the panel through DrawDigitalValue.
            pictureBox1.Invalidate();
        }


        /// <summary>
        /// Frees the designer container, which owns the context menu, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture box is anchored on all four sides, so it grows with the control; each resize
        /// repaints with the new ClientSize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SetConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveDigitalConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoadDigitalConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenNewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 3);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 21);
            this.button1.TabIndex = 0;
            this.button1.Text = "設定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.DodgerBlue;
            this.pictureBox1.Location = new System.Drawing.Point(6, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(646, 262);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetConfigToolStripMenuItem,
            this.SaveDigitalConfigToolStripMenuItem,
            this.LoadDigitalConfigToolStripMenuItem,
            this.OpenNewWindowToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(185, 92);
            // 
            // SetConfigToolStripMenuItem
            // 
            this.SetConfigToolStripMenuItem.Name = "SetConfigToolStripMenuItem";
            this.SetConfigToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.SetConfigToolStripMenuItem.Text = "デジタル表示設定";
            this.SetConfigToolStripMenuItem.Click += new System.EventHandler(this.SetConfigToolStripMenuItem_Click);
            // 
            // SaveDigitalConfigToolStripMenuItem
            // 
            this.SaveDigitalConfigToolStripMenuItem.Name = "SaveDigitalConfigToolStripMenuItem";
            this.SaveDigitalConfigToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.SaveDigitalConfigToolStripMenuItem.Text = "デジタル表示設定保存";
            this.SaveDigitalConfigToolStripMenuItem.Click += new System.EventHandler(this.SaveDigitalConfigToolStripMenuItem_Click);
            // 
            // LoadDigitalConfigToolStripMenuItem
            // 
            this.LoadDigitalConfigToolStripMenuItem.Name = "LoadDigitalConfigToolStripMenuItem";
            this.LoadDigitalConfigToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.LoadDigitalConfigToolStripMenuItem.Text = "デジタル表示設定読込";
            this.LoadDigitalConfigToolStripMenuItem.Click += new System.EventHandler(this.LoadDigitalConfigToolStripMenuItem_Click);
            // 
            // OpenNewWindowToolStripMenuItem
            // 
            this.OpenNewWindowToolStripMenuItem.Name = "OpenNewWindowToolStripMenuItem";
            this.OpenNewWindowToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.OpenNewWindowToolStripMenuItem.Text = "別ウインドウにする";
            this.OpenNewWindowToolStripMenuItem.Click += new System.EventHandler(this.OpenNewWindowToolStripMenuItem_Click);
            // 
            // GPanelCtrl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.CornflowerBlue;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "GPanelCtrl2";
            this.Size = new System.Drawing.Size(659, 296);
            this.Load += new System.EventHandler(this.GPanelCtrl2_Load);
            this.Resize += new System.EventHandler(this.GPanelCtrl2_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Constants, mode enums and the settings struct shared by graph panels.
    /// </summary>
    public class GPanelDef
        {
        //********** General ******************************
        //************************************************

        public const int GPANEL_MAX = 32;

        public const int DEFAULT_WINNUM = 4;

        /// <summary>
        /// The height of the marker pane.
        /// </summary>
        public const int MARKER_GRAPH_HT = 30;      //Marker pane height

        // Division mode
        // Index1 : individual bar
        // Common : Common bar
        public enum enumDivMode { Indiv = 0, Common = 1 }

        // Scroll mode
        // None : プログラムでレンジ変更
        // Indiv : 個別グラフ毎
        // Common : グラフパネル共通
        public enum enumScrollMode { None = 0, Common = 1, Indiv = 2 }

        /// <summary>
        /// Settings for one graph panel. XNum counts graph windows including the marker graph.
        /// </summary>
        public struct stGPanelConfig
        {

            /// <summary>
            /// True while the panel is in use.
            /// </summary>
            public bool Enable;     // Panel 使用中
            /// <summary>
            /// Per the comment, each window space has a state code: 0 undisplayed, 1 invisible, 2
            /// displayed.
            /// </summary>
            public int WinNum;      // win_use[32]; 各スペースは
                                    // 0:undesp, 1:Invisible, 2:desp

            public int XNum;    // Graph window number included marker Graph
            /// <summary>
            /// The count along Y, paired with XNum.
            /// </summary>
            public int YNum;

            /// <summary>
            /// Uses enumScrollMode. Its Indiv value is 2, unlike enumDivMode where Indiv is 0, so
            /// the two enums cannot be swapped by their numbers.
            /// </summary>
            public enumScrollMode XScrollMode;
            public enumScrollMode YScrollMode;

            public enumDivMode XDivMode;
            public enumDivMode YDivMode;

            public bool MarkerOn;

            public int CursorSize1;
            public int CursorSize2;
            public System.Drawing.Color CursorColor1;
            public System.Drawing.Color CursorColor2;

            public int StatusTextLineNum;

            public int UpdateTime;  // 再描画時間

            public int MsrWinStart;
            public int PreCtlNo;


            public int CurCtlNo;
            public int CurWinNo;

            public int CurCursorNo;
            public bool CursorCatch;

            public int gChannelNo;      // Channelの現在選択中の番号
            public string PanelInfo;    // 未使用

            public bool MessageBoxOn; // Enable Messaage Box

            public int ChannelFontSize;
            public int UnitGridFontSize;
        }

    }



}
