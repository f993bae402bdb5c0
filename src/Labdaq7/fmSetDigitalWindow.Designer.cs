namespace Labdaq7
{
    partial class fmSetDigitalWindow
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
            this.checkBoxDigitalValueOn = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownMarkerSize = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownLineSize = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonMarkerColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonLineColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownXDivNum = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMarkerSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXDivNum)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxChannel
            // 
            this.checkedListBoxChannel.CheckOnClick = true;
            this.checkedListBoxChannel.FormattingEnabled = true;
            this.checkedListBoxChannel.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxChannel.Name = "checkedListBoxChannel";
            this.checkedListBoxChannel.Size = new System.Drawing.Size(240, 256);
            this.checkedListBoxChannel.TabIndex = 0;
            // 
            // checkBoxDigitalValueOn
            // 
            this.checkBoxDigitalValueOn.AutoSize = true;
            this.checkBoxDigitalValueOn.Location = new System.Drawing.Point(264, 12);
            this.checkBoxDigitalValueOn.Name = "checkBoxDigitalValueOn";
            this.checkBoxDigitalValueOn.Size = new System.Drawing.Size(200, 16);
            this.checkBoxDigitalValueOn.TabIndex = 1;
            this.checkBoxDigitalValueOn.Text = "文字サイズを自動で決める";
            this.checkBoxDigitalValueOn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(264, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "名前・単位の文字サイズ";
            // 
            // numericUpDownMarkerSize
            // 
            this.numericUpDownMarkerSize.Location = new System.Drawing.Point(410, 39);
            this.numericUpDownMarkerSize.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownMarkerSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMarkerSize.Name = "numericUpDownMarkerSize";
            this.numericUpDownMarkerSize.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownMarkerSize.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(264, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "値の文字サイズ";
            // 
            // numericUpDownLineSize
            // 
            this.numericUpDownLineSize.Location = new System.Drawing.Point(410, 66);
            this.numericUpDownLineSize.Maximum = new decimal(new int[] {
            200,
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
            this.numericUpDownLineSize.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(264, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "名前・単位・線の色";
            // 
            // buttonMarkerColor
            // 
            this.buttonMarkerColor.Location = new System.Drawing.Point(410, 93);
            this.buttonMarkerColor.Name = "buttonMarkerColor";
            this.buttonMarkerColor.Size = new System.Drawing.Size(80, 23);
            this.buttonMarkerColor.TabIndex = 7;
            this.buttonMarkerColor.UseVisualStyleBackColor = false;
            this.buttonMarkerColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(264, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "値の色";
            // 
            // buttonLineColor
            // 
            this.buttonLineColor.Location = new System.Drawing.Point(410, 120);
            this.buttonLineColor.Name = "buttonLineColor";
            this.buttonLineColor.Size = new System.Drawing.Size(80, 23);
            this.buttonLineColor.TabIndex = 9;
            this.buttonLineColor.UseVisualStyleBackColor = false;
            this.buttonLineColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(264, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "背景色";
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.Location = new System.Drawing.Point(410, 147);
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.Size = new System.Drawing.Size(80, 23);
            this.buttonBackColor.TabIndex = 11;
            this.buttonBackColor.UseVisualStyleBackColor = false;
            this.buttonBackColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(264, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "列数";
            // 
            // numericUpDownXDivNum
            // 
            this.numericUpDownXDivNum.Location = new System.Drawing.Point(410, 174);
            this.numericUpDownXDivNum.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numericUpDownXDivNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownXDivNum.Name = "numericUpDownXDivNum";
            this.numericUpDownXDivNum.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownXDivNum.TabIndex = 13;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(332, 245);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(413, 245);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fmSetDigitalWindow
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(500, 280);
            this.Controls.Add(this.checkedListBoxChannel);
            this.Controls.Add(this.checkBoxDigitalValueOn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownMarkerSize);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDownLineSize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonMarkerColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonLineColor);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonBackColor);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDownXDivNum);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSetDigitalWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "デジタル表示設定";
            this.Load += new System.EventHandler(this.fmSetDigitalWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMarkerSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXDivNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckedListBox checkedListBoxChannel;
        private System.Windows.Forms.CheckBox checkBoxDigitalValueOn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownMarkerSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownLineSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonMarkerColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonLineColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonBackColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownXDivNum;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
