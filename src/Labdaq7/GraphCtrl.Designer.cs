namespace Labdaq7
{
    partial class GraphCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setGraphBaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setLeftAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRightAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setBottomtAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setChannelDrawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.LeftRangeUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LeftRangeDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setGraphBaseToolStripMenuItem,
            this.setLeftAxisToolStripMenuItem,
            this.setRightAxisToolStripMenuItem,
            this.setBottomtAxisToolStripMenuItem,
            this.setChannelDrawToolStripMenuItem,
            this.toolStripMenuItem1,
            this.LeftRangeUpToolStripMenuItem,
            this.LeftRangeDownToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(209, 164);
            // 
            // setGraphBaseToolStripMenuItem
            // 
            this.setGraphBaseToolStripMenuItem.Name = "setGraphBaseToolStripMenuItem";
            this.setGraphBaseToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.setGraphBaseToolStripMenuItem.Text = "グラフ基本設定";
            this.setGraphBaseToolStripMenuItem.Click += new System.EventHandler(this.setGraphBaseToolStripMenuItem_Click);
            // 
            // setLeftAxisToolStripMenuItem
            // 
            this.setLeftAxisToolStripMenuItem.Name = "setLeftAxisToolStripMenuItem";
            this.setLeftAxisToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.setLeftAxisToolStripMenuItem.Text = "グラフ軸設定";
            this.setLeftAxisToolStripMenuItem.Click += new System.EventHandler(this.setLeftAxisToolStripMenuItem_Click);
            // 
            // setRightAxisToolStripMenuItem
            // 
            this.setRightAxisToolStripMenuItem.Name = "setRightAxisToolStripMenuItem";
            this.setRightAxisToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.setRightAxisToolStripMenuItem.Text = "グラフY軸(右)設定";
            this.setRightAxisToolStripMenuItem.Click += new System.EventHandler(this.setRightAxisToolStripMenuItem_Click);
            // 
            // setBottomtAxisToolStripMenuItem
            // 
            this.setBottomtAxisToolStripMenuItem.Name = "setBottomtAxisToolStripMenuItem";
            this.setBottomtAxisToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.setBottomtAxisToolStripMenuItem.Text = "グラフX軸設定";
            this.setBottomtAxisToolStripMenuItem.Click += new System.EventHandler(this.setBottomtAxisToolStripMenuItem_Click);
            // 
            // setChannelDrawToolStripMenuItem
            // 
            this.setChannelDrawToolStripMenuItem.Name = "setChannelDrawToolStripMenuItem";
            this.setChannelDrawToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.setChannelDrawToolStripMenuItem.Text = "信号チャンネル表示設定";
            this.setChannelDrawToolStripMenuItem.Click += new System.EventHandler(this.setChannelDrawToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 6);
            // 
            // LeftRangeUpToolStripMenuItem
            // 
            this.LeftRangeUpToolStripMenuItem.Name = "LeftRangeUpToolStripMenuItem";
            this.LeftRangeUpToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.LeftRangeUpToolStripMenuItem.Text = "ZoomIn(+)";
            this.LeftRangeUpToolStripMenuItem.Click += new System.EventHandler(this.LeftRangeUpToolStripMenuItem_Click);
            // 
            // LeftRangeDownToolStripMenuItem
            // 
            this.LeftRangeDownToolStripMenuItem.Name = "LeftRangeDownToolStripMenuItem";
            this.LeftRangeDownToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.LeftRangeDownToolStripMenuItem.Text = "ZoomOut(-)";
            this.LeftRangeDownToolStripMenuItem.Click += new System.EventHandler(this.LeftRangeDownToolStripMenuItem_Click);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(178, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 193);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // GraphCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vScrollBar1);
            this.Name = "GraphCtrl";
            this.Size = new System.Drawing.Size(195, 193);
            this.Load += new System.EventHandler(this.GraphCtrl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphCtrl_Paint);
            this.Enter += new System.EventHandler(this.GraphCtrl_Enter);
            this.Leave += new System.EventHandler(this.GraphCtrl_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphCtrl_MouseDown);
            this.Resize += new System.EventHandler(this.GraphCtrl_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem setGraphBaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setLeftAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRightAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setBottomtAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setChannelDrawToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem LeftRangeUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LeftRangeDownToolStripMenuItem;
        private System.Windows.Forms.VScrollBar vScrollBar1;
    }
}
