/*
 * Draws a scrollable, spreadsheet-like grid of strings onto pictureBox1, with numbered row and
 * column headers and a highlighted rectangular selection set by dragging the mouse. ResizeSheet
 * works out how many columns and rows fit from the current columnStart and rowStart.
 * InitialHScroll and InitialVScroll then size the scroll bars, and Paint calls DrawTable, which
 * walks the visible grid and draws each header and cell. All methods share cellData, the
 * per-column widths and alignments, the per-row heights and the start and visible-count fields.
 * The loaders resize the grid through InitialCellData before writing into cellData, because that
 * call reallocates the array and discards its contents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Labdaq7
{
    public partial class SheetCtrl : UserControl
    {
        /// <summary>
        /// Gap in pixels left between adjacent cells and around the grid; every width and height
        /// drawn is reduced by it.
        /// </summary>
        private const int DRAW_SPACE = 2;
        private const int CELL_HT_DEF = 21;
        private const int CELL_WD_DEF = 131;
        private const int HEADER_HT_DEF = 21;
        private const int HEADER_WD_DEF = 81;
        private const int COLUMN_DATA_MAX = 1024;
        private const int ROW_DATA_MAX = 65536;

        //Environment Logger Channel management data
        private int gChannelNo; //channel number

        private string title;
        private Pen penBorder = new Pen(Color.Black, 1);
        private Font cellft = new Font("MS UI Gothic", 10, FontStyle.Bold);
        private Font columnft = new Font("MS UI Gothic", 10, FontStyle.Bold);
        private Font rowft = new Font("MS UI Gothic", 10, FontStyle.Bold);
        /// <summary>
        /// Paint draws nothing until this is true; the constructor sets it once the arrays are
        /// allocated.
        /// </summary>
        private bool cellInitialized;
        /// <summary>
        /// Number of allocated columns: the length of columnWidth and columnAlignment and the first
        /// dimension of cellData.
        /// </summary>
        public int columnDataMax;

        public enum TextAlignment { Left, Center, Right };
        /// <summary>
        /// Absolute index of the leftmost visible column, driven by hScrollBar1 and reset to 0 on
        /// resize or reload.
        /// </summary>
        private int columnStart;
        /// <summary>
        /// Number of columns that fit in the current width, computed by ResizeSheet from
        /// columnStart onward.
        /// </summary>
        private int columnMax;
        private int columnm;
        public int[] columnWidth;
        private TextAlignment[] columnAlignment;
        /// <summary>
        /// Rows whose absolute index is below this value are drawn centered, and the rest use
        /// columnAlignment; -1 centers every cell.
        /// </summary>
        private int columnTextAlignNum;

        public int rowDataMax;
        private int rowStart;
        private int rowMax;
        public int[] rowHeight;

        private int columnHeaderHeight = CELL_HT_DEF;
        private int rowHeaderWidth = HEADER_WD_DEF;

        private Color cellBackColor = Color.White;
        private Color columnBackColor = Color.Navy;
        private Color rowBackColor = Color.Navy;
        private Color cellForeColor = Color.Black;
        private Color columnForeColor = Color.White;
        private Color rowForeColor = Color.White;
        private Color cellSelectColor = Color.YellowGreen;

        /// <summary>
        /// Indexed [column, row] with absolute indices; unset entries stay null until a loader or
        /// SetCellData writes them.
        /// </summary>
        private string[,] cellData;
        /// <summary>
        /// True between MouseDown and MouseUp, so MouseMove only extends the selection while a
        /// button drag is in progress.
        /// </summary>
        private bool mouseOn = false;
        public int mouseWheelCount;
        /// <summary>
        /// Absolute column (X) and row (Y) indices of the two selection corners; X1,Y1 is the
        /// anchor from MouseDown and X2,Y2 follows the pointer. Either corner may be the larger
        /// one.
        /// </summary>
        public int selectX1, selectY1, selectX2, selectY2;

        /// <summary>
        /// gchan selects which MsrChannel.GDataChannel entry the measurement loaders read. The
        /// default grid is 100 columns by 10000 rows, so cellData starts with one million string
        /// slots.
        /// </summary>
        public SheetCtrl(int gchan)
        {
            gChannelNo = gchan;
            columnDataMax = 100;
            columnStart = 0;
            columnWidth = new int[columnDataMax];
            columnAlignment = new TextAlignment[columnDataMax];
            int totalHt = 0;
            for (int i = 0; i < columnDataMax; i++)
            {
                columnWidth[i] = CELL_WD_DEF;
                totalHt += columnWidth[i];
                columnAlignment[i] = TextAlignment.Center;
            }
            columnTextAlignNum = -1;
            rowDataMax = 10000;
            rowStart = 0;
            rowHeight = new int[rowDataMax];
            totalHt = 0;
            for (int i = 0; i < rowDataMax; i++)
            {
                rowHeight[i] = CELL_HT_DEF;
                totalHt += rowHeight[i];
            }
            cellData = new string[columnDataMax, rowDataMax];

            mouseOn = false;
            mouseWheelCount = 0;
            selectX1 = 0;
            selectY1 = 0;
            selectX2 = 0;
            selectY2 = 0;

            cellInitialized = true;
            // The arrays are allocated before InitializeComponent, so they already exist by the
            // time designer-wired handlers such as Resize can run.
            InitializeComponent();
            pictureBox1.MouseWheel += new MouseEventHandler(this.pictureBox1_MouseWheel);
        }

        /// <summary>
        /// On first load, lays out the visible range, sizes both scroll bars and requests a
        /// repaint, in that order: the scroll bar ranges depend on columnMax and rowMax from
        /// ResizeSheet.
        /// </summary>
        private void SheetCtrl_Load(object sender, EventArgs e)
        {
            ResizeSheet();
            InitialHScroll();
            InitialVScroll();
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            // Any size change returns the view to the top-left cell before the layout is
            // recomputed, so the scroll bars restart from 0.
            columnStart = 0;
            rowStart = 0;
            ResizeSheet();
            InitialHScroll();
            InitialVScroll();
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            if (!cellInitialized) return;
            DrawTable(gr);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            mouseWheelCount = 0;
            // Giving the picture box focus on click lets it receive the wheel events handled
            // below.
            pictureBox1.Focus();
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // posMode 0 stores the cell under the pointer as the anchor corner. The other corner
            // is copied from it, so a plain click selects exactly one cell. A press over a header
            // or a gap leaves the old anchor as it was.
            SetSelectAreaFromXY(0, e.X, e.Y);
            selectX2 = selectX1;
            selectY2 = selectY1;
            mouseOn = true;
            ReDraw();
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseOn)
            {
                SetSelectAreaFromXY(1, e.X, e.Y);
                ReDraw();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseOn)
            {
                SetSelectAreaFromXY(1, e.X, e.Y);
                ReDraw();
                mouseOn = false;
            }
        }

        /// <summary>
        /// Each wheel notch reports a Delta of 120, so one notch up gives a count of 1 and moves
        /// rowStart up by one row. One notch down moves it down by one row. The result is clamped
        /// to 0..vScrollBar1.Maximum, and the scroll bar is moved to match. rowMax is not
        /// recomputed here.
        /// </summary>
        private void pictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            //スクロールホイールを上下させた時の処理
            mouseWheelCount += e.Delta / 120;
            textBox1.Text = mouseWheelCount.ToString();
            if (rowDataMax > rowMax)
            {
                rowStart += -1 * mouseWheelCount;
                if (rowStart < 0) rowStart = 0;
                if (rowStart > vScrollBar1.Maximum) rowStart = vScrollBar1.Maximum;
                vScrollBar1.Value = rowStart;
                pictureBox1.Invalidate();
            }
            mouseWheelCount = 0;
        }

        //ピクチャボックスのリサイズ結果
        public void ResizeSheet()
        {
            // Uses the whole UserControl client area; the space left for cells subtracts the row
            // header, both DRAW_SPACE margins and the scroll bar thickness.
            int rcLeft = ClientRectangle.Left;
            int rcTop = ClientRectangle.Top;
            int rcWidth = ClientRectangle.Width;
            int rcHeight = ClientRectangle.Height;
            int kp;
            //column
            int realww = rcWidth - rowHeaderWidth - DRAW_SPACE * 2 - vScrollBar1.Width;
            int total = 0;
            int realwwt = 0;
            columnMax = 0;
            for (int i = columnStart; i < columnDataMax; i++)
            {
                // The check runs before adding the next width, so the loop overshoots by one
                // column and then steps back. With 131-pixel columns and 430 pixels, the totals
                // are 131, 262, 393 and 524. The fourth column is added, then 524 > 430 drops it,
                // giving columnMax = 3. If every remaining column fits, no step back occurs, and a
                // columnStart at or past columnDataMax gives 0.
                if (total > realww && columnMax > 0)
                {
                    columnMax--;
                    break;
                }
                kp = columnWidth[i];
                total = total + kp;
                realwwt += kp;
                columnMax++;
            }
            //row
            int realhh = rcHeight - columnHeaderHeight - DRAW_SPACE * 2 - hScrollBar1.Height;
            total = 0;
            int realhht = 0;
            rowMax = 0;
            for (int i = rowStart; i < rowDataMax; i++)
            {
                if (total > realhh && rowMax > 0)
                {
                    rowMax--;
                    break;
                }
                kp = rowHeight[i];
                total += kp;
                realhht += kp;
                rowMax++;
            }
        }

        //盤面の作成
        private void DrawStringAlignment(Graphics gr, string text, TextAlignment txtalt, RectangleF rectf, Pen borderPen,
                                     Color brcol, Color forecol, Font ft)
        {
            int drL, drT, drW, drH;
            SizeF txst;
            txst = new SizeF();
            float drawX, drawY, drW2, drH2;
            // Fills and outlines the given rectangle, then places the text inside it according to
            // the requested alignment.
            Brush drawBrush2 = new SolidBrush(brcol);
            Brush drawBrush3 = new SolidBrush(forecol);

            drL = (int)rectf.Left;
            drT = (int)rectf.Top;
            drW = (int)rectf.Width;
            drH = (int)rectf.Height;
            gr.FillRectangle(drawBrush2, drL, drT, drW, drH);
            gr.DrawRectangle(borderPen, drL, drT, drW, drH);

            // The measured text size is clamped to the cell so that the computed offsets never go
            // negative and the text is clipped to the cell.
            txst = gr.MeasureString(text, ft);
            if (txst.Width > drW) drW2 = drW;
            else drW2 = txst.Width;
            if (txst.Height > drH) drH2 = drH;
            else drH2 = txst.Height;

            RectangleF newrect;
            switch (txtalt)
            {
                case TextAlignment.Left:
                    // Example for a 129-pixel-wide cell and 40-pixel text: Left draws at L+2,
                    // Right at L+129-40-2 = L+87, and Center at L+(129-40)/2 = L+44.5. All three
                    // are vertically centered the same way.
                    drawX = drL + DRAW_SPACE;
                    drawY = drT + (drH - drH2) / 2;
                    newrect = new RectangleF(drawX, drawY, drW2, drH2);
                    break;
                case TextAlignment.Right:
                    drawX = drL + drW - drW2 - DRAW_SPACE;
                    drawY = drT + (drH - drH2) / 2;
                    newrect = new RectangleF(drawX, drawY, drW2, drH2);
                    break;
                case TextAlignment.Center:
                default:
                    drawX = drL + (drW - drW2) / 2;
                    drawY = drT + (drH - drH2) / 2;
                    newrect = new RectangleF(drawX, drawY, drW2, drH2);
                    break;
            }
            gr.DrawString(text, ft, drawBrush3, newrect);
        }

        /// <summary>
        /// Returns the x offset of the index-th visible column relative to the first cell, by
        /// summing the widths of the columns before it, counted from columnStart. For example,
        /// index 2 with columnStart 5 gives columnWidth[5] + columnWidth[6] = 262 at default
        /// widths.
        /// </summary>
        private int GetColumnPos(int index)
        {
            int i;
            int pwd;
            pwd = 0;
            for (i = columnStart; i < index + columnStart; i++)
            {
                pwd += columnWidth[i];
            }
            return (pwd);
        }

        /// <summary>
        /// Same as GetColumnPos but for rows: it sums rowHeight from rowStart for the index rows
        /// above the requested visible row.
        /// </summary>
        private int GetRowPos(int index)
        {
            int i;
            int phh;
            phh = 0;
            for (i = rowStart; i < index + rowStart; i++)
            {
                phh += rowHeight[i];
            }
            return (phh);
        }

        private void DrawColumnHeader(Graphics gr, int col)
        {
            int borderL, borderT, borderW, borderH;
            RectangleF headerRect;
            string text;

            Brush bColBrush = new SolidBrush(columnBackColor);
            Brush fColBrush = new SolidBrush(columnForeColor);

            // Visible slots past the last allocated column are skipped, which happens when the
            // view is scrolled near the right edge.
            if ((columnStart + col) >= columnDataMax) return;
            borderL = DRAW_SPACE + rowHeaderWidth + GetColumnPos(col);
            borderT = DRAW_SPACE;
            borderW = columnWidth[col] - DRAW_SPACE;
            borderH = columnHeaderHeight - DRAW_SPACE;

            gr.FillRectangle(bColBrush, borderL, borderT, borderW, borderH);
            gr.DrawRectangle(penBorder, borderL, borderT, borderW, borderH);
            headerRect = new RectangleF(borderL, borderT, borderW, borderH);
            // Header labels are 1-based absolute column numbers, so the first column reads C1
            // whatever the scroll position.
            text = "C" + (columnStart + col + 1).ToString();
            gr.DrawString(text, columnft, fColBrush, headerRect);
            DrawStringAlignment(gr, text, TextAlignment.Center, headerRect, penBorder,
                                  columnBackColor, columnForeColor, columnft);
        }

        //行番号の描画
        private void DrawRowHeader(Graphics gr, int row)
        {
            int borderL, borderT, borderW, borderH;
            RectangleF headerRect;
            string text;

            Brush bColBrush = new SolidBrush(rowBackColor);
            Brush fColBrush = new SolidBrush(rowForeColor);

            // Skips slots past the last allocated row; labels are 1-based absolute row numbers
            // such as R1.
            if ((rowStart + row) >= rowDataMax) return;
            borderL = DRAW_SPACE;
            borderT = DRAW_SPACE + columnHeaderHeight + GetRowPos(row);
            borderW = rowHeaderWidth - DRAW_SPACE;
            borderH = rowHeight[row] - DRAW_SPACE;

            gr.FillRectangle(bColBrush, borderL, borderT, borderW, borderH);
            gr.DrawRectangle(penBorder, borderL, borderT, borderW, borderH);
            headerRect = new RectangleF(borderL, borderT, borderW, borderH);
            text = "R" + (rowStart + row + 1).ToString();

            DrawStringAlignment(gr, text, TextAlignment.Center, headerRect, penBorder,
                                  rowBackColor, rowForeColor, rowft);
        }

        private void DrawCell(Graphics gr, int col, int row)
        {
            int borderL, borderT, borderW, borderH;
            RectangleF cellRect;
            string text;

            int cscCol;
            int cscRow;
            Color cscBackcoler;
            // col and row are positions within the visible window; adding the start indices gives
            // the absolute cell used for the selection test, the sizes and cellData.
            cscCol = columnStart + col;
            cscRow = rowStart + row;
            // The highlight is inclusive: it covers cells whose absolute column lies between selectX1
            // and selectX2 and whose absolute row lies between selectY1 and selectY2.
            if (Math.Min(selectX1, selectX2) <= cscCol && cscCol <= Math.Max(selectX1, selectX2) &&
                Math.Min(selectY1, selectY2) <= cscRow && cscRow <= Math.Max(selectY1, selectY2))
            {
                cscBackcoler = cellSelectColor;
            }
            else
            {
                cscBackcoler = cellBackColor;
            }

            Brush bColBrush = new SolidBrush(cscBackcoler);

            // Bounds are checked only after the selection color is chosen; cells past the
            // allocated grid draw nothing.
            if (cscRow >= rowDataMax) return;
            if (cscCol >= columnDataMax) return;
            borderL = DRAW_SPACE + rowHeaderWidth + GetColumnPos(col);
            borderT = DRAW_SPACE + columnHeaderHeight + GetRowPos(row);
            borderW = columnWidth[cscCol] - DRAW_SPACE;
            borderH = rowHeight[cscRow] - DRAW_SPACE;

            gr.FillRectangle(bColBrush, borderL, borderT, borderW, borderH);
            gr.DrawRectangle(penBorder, borderL, borderT, borderW, borderH);
            cellRect = new RectangleF(borderL, borderT, borderW, borderH);

            text = cellData[cscCol, cscRow];
            // With columnTextAlignNum = 2 as set by the measurement loaders, absolute rows 0 and 1
            // (names and units) are centered and data rows use the column's alignment.
            if (columnTextAlignNum == -1)
            {
                DrawStringAlignment(gr, text, TextAlignment.Center, cellRect, penBorder,
                    cscBackcoler, cellForeColor, rowft);
            }
            else
            {
                if (cscRow < columnTextAlignNum)
                {
                    DrawStringAlignment(gr, text, TextAlignment.Center, cellRect, penBorder,
                        cscBackcoler, cellForeColor, rowft);
                }
                else
                {
                    DrawStringAlignment(gr, text, columnAlignment[cscCol], cellRect, penBorder,
                        cscBackcoler, cellForeColor, rowft);
                }
            }
        }

        /// <summary>
        /// Walks a (rowMax + 1) by (columnMax + 1) grid in which index 0 is the header row or
        /// column. Slot (0,0) is left blank, the rest of row 0 draws column headers, the rest of
        /// column 0 draws row headers, and every other slot draws the cell one up and one left.
        /// </summary>
        private void DrawTable(Graphics gr)
        {
            for (int row = 0; row < rowMax + 1; row++)
            {
                for (int col = 0; col < columnMax + 1; col++)
                {
                    int row2 = row - 1;
                    int col2 = col - 1;
                    if (row == 0)
                    {
                        if (col >= 1) DrawColumnHeader(gr, col2);
                    }
                    else
                    {
                        if (col == 0) DrawRowHeader(gr, row2);
                        else DrawCell(gr, col2, row2);
                    }
                }
            }
        }

        /// <summary>
        /// Depends on columnMax from ResizeSheet. With LargeChange 1 the bar's Value can reach
        /// Maximum, so columnStart ranges over 0..columnDataMax - columnMax. For example, 100
        /// columns with 3 visible gives 0..97, and the last 3 columns are in view at 97. The view
        /// is reset to the first column.
        /// </summary>
        private void InitialHScroll()
        {
            if (columnDataMax > columnMax)
            {
                //hScrollBar
                hScrollBar1.Maximum = columnDataMax - columnMax;
                columnStart = 0;
                hScrollBar1.LargeChange = 1;
                hScrollBar1.Value = 0;
                hScrollBar1.Visible = true;
            }
            else
            {
                // When every column fits, the bar is hidden; ResizeSheet still subtracts its
                // height from the space for rows.
                hScrollBar1.Visible = false;
            }
        }

        /// <summary>
        /// Vertical counterpart of InitialHScroll: with 10000 rows and 17 visible, rowStart ranges
        /// over 0..9983 and the view returns to the first row.
        /// </summary>
        private void InitialVScroll()
        {
            if (rowDataMax > rowMax)
            {
                //vScrollBar
                vScrollBar1.Maximum = rowDataMax - rowMax;
                rowStart = 0;
                vScrollBar1.LargeChange = 1;
                vScrollBar1.Value = 0;
                vScrollBar1.Visible = true;
            }
            else
            {
                vScrollBar1.Visible = false;
            }
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != rowStart)
            {
                // The scroll bar value is used directly as the first visible absolute row; only a
                // changed value triggers a repaint.
                rowStart = e.NewValue;
                pictureBox1.Invalidate();
            }
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != columnStart)
            {
                columnStart = e.NewValue;
                // Update the picture box.
                pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Hit-tests the point against the same rectangles DrawCell draws, with inclusive edges, so
        /// the 2-pixel gaps and the headers match no cell. posMode 0 sets the anchor corner and any
        /// other value sets the moving corner, both as absolute indices. Points that hit nothing
        /// leave the corners unchanged.
        /// </summary>
        private void SetSelectAreaFromXY(int posMode, int xpos, int ypos)
        {
            int row2;
            int col2;
            int i, j, borderL, borderT, borderW, borderH;
            for (int row = 0; row < rowMax + 1; row++)
            {
                for (int col = 0; col < columnMax + 1; col++)
                {
                    row2 = row - 1;
                    col2 = col - 1;
                    if (row == 0)
                    {
                        if (col >= 1)
                        {
                        }
                    }
                    else
                    {
                        if (col == 0)
                        {

                        }
                        else
                        {
                            {
                                borderL = DRAW_SPACE + rowHeaderWidth + GetColumnPos(col2);
                                borderT = DRAW_SPACE + columnHeaderHeight + GetRowPos(row2);
                                borderW = borderL + (columnWidth[col2] - DRAW_SPACE);
                                borderH = borderT + (rowHeight[row2] - DRAW_SPACE);

                                if (borderL <= xpos && xpos <= borderW && borderT <= ypos && ypos <= borderH)
                                {
                                    if (posMode == 0)
                                    {
                                        selectX1 = columnStart + col2;
                                        selectY1 = rowStart + row2;
                                    }
                                    else
                                    {
                                        selectX2 = columnStart + col2;
                                        selectY2 = rowStart + row2;
                                    }

                                }

                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Requests an asynchronous repaint; callers that change cellData through SetCellData or
        /// ClearAllCellData use it to show the change.
        /// </summary>
        public void ReDraw()
        {
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Reallocates every per-column and per-row array at the new size with default widths,
        /// heights and centered alignment, and discards all cell text. It then recomputes the
        /// layout and scroll bars. columnTextAlignNum is left as it was, so callers set it
        /// afterwards.
        /// </summary>
        public void InitialCellData(int colnum,int rownum)
        {
            columnDataMax = colnum;
            rowDataMax = rownum;
            columnStart = 0;
            columnWidth = new int[columnDataMax];
            columnAlignment = new TextAlignment[columnDataMax];
            int totalHt = 0;
            for (int i = 0; i < columnDataMax; i++)
            {
                columnWidth[i] = CELL_WD_DEF;
                totalHt += columnWidth[i];
                columnAlignment[i] = TextAlignment.Center;
            }
            rowStart = 0;
            rowHeight = new int[rowDataMax];
            totalHt = 0;
            for (int i = 0; i < rowDataMax; i++)
            {
                rowHeight[i] = CELL_HT_DEF;
                totalHt += rowHeight[i];
            }
            cellData = new string[columnDataMax, rowDataMax];
            ResizeSheet();
            InitialHScroll();
            InitialVScroll();
            pictureBox1.Invalidate();

        }
        /// <summary>
        /// Writes an empty string into every allocated cell without repainting; call ReDraw to show
        /// the result.
        /// </summary>
        public void ClearAllCellData()
        {
            for (int i = 0; i < rowDataMax; i++)
            {
                for (int j = 0; j < columnDataMax; j++)
                {
                    cellData[j, i] = "";
                }
            }
        }
        /// <summary>
        /// col and row are absolute indices into cellData; values outside the allocated size throw
        /// IndexOutOfRangeException, and the grid is not repainted.
        /// </summary>
        public void SetCellData(int col, int row, string value)
        {
            cellData[col, row] = value;
        }
        public string GetCellData(int col, int row)
        {
            return cellData[col, row];
        }
        public enum enumTextFileDelimiter { Csv,Tab }

        //テキストファイル(*.csv,*.tsv,*.txt)の読み込み
        public bool LoadTextFile(string fname, enumTextFileDelimiter delimiter, int topSkipNum, int leftSkipNum)
        {
            columnTextAlignNum = -1;
            int i;
            string line;
            int j;
            int kc;
            int maxColumn;
            // The wait form is shown and DoEvents lets it paint before the blocking reads start;
            // every exit path closes it.
            fmShowWait fm = new fmShowWait();
            fm.Show();
            Application.DoEvents();
            try
            {
                for (int k = 0; k < 2; k++)
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fname, System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        //空読み
                        for (i = 0; i < topSkipNum; i++)
                        {
                            line = sr.ReadLine();
                            // A file with fewer lines than topSkipNum makes the load return false;
                            // the grid is resized only after the first pass completes.
                            if (line == null)
                            {
                                fm.Close();
                                return (false);
                            }
                        }
                        //読み込み
                        j = 0;
                        maxColumn = 0;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // The delimiter enum is passed as its integer value, Csv as 0 and Tab
                            // as 1; the split fields are then read from MyCsBase.StringField.
                            MyCsBase.GetFieldFromStringLine(line, (int)delimiter);
                            // The first leftSkipNum fields of each line are dropped. A line with
                            // fewer fields gives a negative count, which copies nothing and never
                            // raises maxColumn.
                            kc = MyCsBase.StringField.Length - leftSkipNum;
                            if (maxColumn < kc) maxColumn = kc;
                            if (k == 1)
                            {
                                for (i = 0; i < kc; i++)
                                {
                                    cellData[i, j] = MyCsBase.StringField[leftSkipNum + i];
                                }
                            }
                            j++;
                        }
                    }
                    if (k == 0)
                    {
                        // Must run between the passes because it reallocates cellData; writing the
                        // data first would lose it.
                        InitialCellData(maxColumn, j);
                    }
                    else
                    {
                        ResizeSheet();
                        InitialHScroll();
                        InitialVScroll();
                        pictureBox1.Invalidate();
                    }
                }
                fm.Close();
                return (true);
            }
            catch (Exception e)
            {
                // Any exception from opening, reading or filling is shown in a message box and
                // reported as false instead of being rethrown.
                fm.Close();
                MessageBox.Show(e.Message);
                return (false);
            }
        }
        public bool LoadMsrDataList()
        {
            bool blret;
            // Model number 7 uses the layout with a date-time column; every other value, including
            // unlisted ones, uses the standard layout.
            switch (clsComBase.ModelNumber)
            {
                case 1: blret = LoadMsrDataListStandard(); break;
                case 2: blret = LoadMsrDataListStandard(); break;
                case 3: blret = LoadMsrDataListStandard(); break;
                case 4: blret = LoadMsrDataListStandard(); break;
                case 5: blret = LoadMsrDataListStandard(); break;
                case 6: blret = LoadMsrDataListStandard(); break;
                case 7: blret = LoadMsrDataListEnv(); break;
                default: blret = LoadMsrDataListStandard(); break;
            }
            return (blret);
        }
        public bool LoadMsrDataListStandard()
        {
            int j;
            int i;
            int kc;
            int kd;
            fmShowWait fm = new fmShowWait();
            fm.Show();
            Application.DoEvents();

            // The grid has one axis column plus one column per channel, and two header rows
            // (names, units) above DataNum data rows.
            kd = MsrChannel.GDataChannel[gChannelNo].ChannelNum + 1;
            kc = MsrChannel.GDataChannel[gChannelNo].DataNum+2;
            InitialCellData(kd, kc);

            // Rows 0 and 1 stay centered as headers while every data column, including the axis
            // column, is right-aligned.
            columnTextAlignNum = 2;
            for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum + 1; i++)
            {
                columnAlignment[i] = TextAlignment.Right;
            }
            
            j = 0;
            // CgType 0 labels the axis column as elapsed time in seconds; any other value labels
            // it as frequency in Hz. Only the labels differ.
            if (MsrChannel.GDataChannel[gChannelNo].CgType == 0)
            {
                cellData[0, j] = "elapsed time";
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    cellData[1 + i, j] = MsrChannel.DataChannel[gChannelNo, i].Name;
                }
            }
            else
            {
                cellData[0, j] = "frequency";
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    cellData[1 + i, j] = MsrChannel.DataChannel[gChannelNo, i].Name;
                }
            }
            j = 1;
            if (MsrChannel.GDataChannel[gChannelNo].CgType == 0)
            {
                cellData[0, j] = "sec";
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    cellData[1 + i, j] = MsrChannel.DataChannel[gChannelNo, i].UnitName;
                }
            }
            else
            {
                cellData[0, j] = "Hz";
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    cellData[1 + i, j] = MsrChannel.DataChannel[gChannelNo, i].UnitName;
                }
            }
            for (int k = 0; k < MsrChannel.GDataChannel[gChannelNo].DataNum; k++)
            {
                j = 2 + k;
                // The axis value is Interval times the sample index with six decimals and at least
                // one integer digit; for example, Interval 0.5 at k = 3 gives "1.500000".
                cellData[0, j] = (MsrChannel.GDataChannel[gChannelNo].Interval*k).ToString("#####0.000000");
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    // A channel holding fewer samples than the group's DataNum leaves its
                    // remaining cells null, which draw as empty.
                    if (k < MsrChannel.DataChannel[gChannelNo, i].DataNum)
                    {
                        cellData[1 + i, j] = MsrChannel.DataChannel[gChannelNo, i].DataDbl[k].ToString("#####0.000000");
                    }
                }
            }
            fm.Close();
            ResizeSheet();
            InitialHScroll();
            InitialVScroll();
            pictureBox1.Invalidate();
            return (true);
        }

        public bool LoadMsrDataListEnv()
        {
            int j;
            int i;
            int kc;
            int kd;
            DateTime kt;
            double kf;
            fmShowWait fm = new fmShowWait();
            fm.Show();
            Application.DoEvents();

            // Two leading columns, date-time and elapsed seconds, precede the channels, so the
            // column count is ChannelNum + 2 and channel i lands in column 2 + i.
            kd = MsrChannel.GDataChannel[gChannelNo].ChannelNum + 2;
            kc = MsrChannel.GDataChannel[gChannelNo].DataNum + 2;
            InitialCellData(kd, kc);

            columnTextAlignNum = 2;
            for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum + 2; i++)
            {
                columnAlignment[i] = TextAlignment.Right;
            }

            j = 0;
            cellData[0, j] = "Date time";
            cellData[1, j] = "Elapsed time";
            for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
            {
                cellData[2 + i, j] = MsrChannel.DataChannel[gChannelNo, i].Name;
            }

            j = 1;
            cellData[0, j] = "";
            cellData[1, j] = "sec";
            for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
            {
                cellData[2 + i, j] = MsrChannel.DataChannel[gChannelNo, i].UnitName;
            }

            for (int k = 0; k < MsrChannel.GDataChannel[gChannelNo].DataNum; k++)
            {
                j = 2 + k;
                kt = MsrChannel.GDataChannel[gChannelNo].StartTime;
                // Each row's time is StartTime plus k times Interval seconds; for example,
                // Interval 60 at k = 2 gives 120 seconds, shown as "120", and a timestamp two
                // minutes after the start. The elapsed value is rounded to a whole number, and the
                // slashes in the date format are replaced by the current culture's date separator.
                kf = k * MsrChannel.GDataChannel[gChannelNo].Interval;
                kt = kt.AddSeconds(kf);
                cellData[0, j] = kt.ToString("yyyy/MM/dd HH:mm:ss");
                cellData[1, j] = kf.ToString("########0");
                for (i = 0; i < MsrChannel.GDataChannel[gChannelNo].ChannelNum; i++)
                {
                    if (k < MsrChannel.DataChannel[gChannelNo, i].DataNum)
                    {
                        // Channel values are formatted by MyCsBase.FloatToStrByDigits with each
                        // channel's own DecmalPoint setting rather than a fixed six decimals.
                        cellData[2 + i, j] = MyCsBase.FloatToStrByDigits(
                            MsrChannel.DataChannel[gChannelNo,i].DataDbl[k],MsrChannel.DataChannel[gChannelNo,i].DecmalPoint);
                    }
                }
            }
            fm.Close();
            ResizeSheet();
            InitialHScroll();
            InitialVScroll();
            pictureBox1.Invalidate();
            return (true);
        }
    }
}
