namespace Labdaq7
{
    partial class fmSetGraphChannel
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
            this.checkedListBoxChannel = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonLineColor = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLineSize = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSize)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxChannel
            // 
            this.checkedListBoxChannel.CheckOnClick = true;
            this.checkedListBoxChannel.FormattingEnabled = true;
            this.checkedListBoxChannel.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxChannel.Name = "checkedListBoxChannel";
            this.checkedListBoxChannel.Size = new System.Drawing.Size(260, 256);
            this.checkedListBoxChannel.TabIndex = 0;
            this.checkedListBoxChannel.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxChannel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(284, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "線の色";
            // 
            // buttonLineColor
            // 
            this.buttonLineColor.Location = new System.Drawing.Point(380, 12);
            this.buttonLineColor.Name = "buttonLineColor";
            this.buttonLineColor.Size = new System.Drawing.Size(80, 23);
            this.buttonLineColor.TabIndex = 2;
            this.buttonLineColor.UseVisualStyleBackColor = false;
            this.buttonLineColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(284, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "線の太さ";
            // 
            // numericUpDownLineSize
            // 
            this.numericUpDownLineSize.Location = new System.Drawing.Point(380, 39);
            this.numericUpDownLineSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownLineSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLineSize.Name = "numericUpDownLineSize";
            this.numericUpDownLineSize.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownLineSize.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(312, 245);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(393, 245);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fmSetGraphChannel
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(480, 280);
            this.Controls.Add(this.checkedListBoxChannel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonLineColor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownLineSize);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSetGraphChannel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表示チャンネル設定";
            this.Load += new System.EventHandler(this.fmSetGraphChannel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckedListBox checkedListBoxChannel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonLineColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownLineSize;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
