namespace Labdaq7
{
    partial class fmSetGraphWindowBase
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
            this.label2 = new System.Windows.Forms.Label();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonGridColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownYDivNum = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownXDivNum = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLegendEnable = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownLegendSpace = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownTopSpace = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownBottomSpace = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownLeftSpace = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownRightSpace = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYDivNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXDivNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLegendSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTopSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeftSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRightSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "背景色";
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.Location = new System.Drawing.Point(150, 12);
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.Size = new System.Drawing.Size(80, 23);
            this.buttonBackColor.TabIndex = 1;
            this.buttonBackColor.UseVisualStyleBackColor = false;
            this.buttonBackColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "グリッド色";
            // 
            // buttonGridColor
            // 
            this.buttonGridColor.Location = new System.Drawing.Point(150, 39);
            this.buttonGridColor.Name = "buttonGridColor";
            this.buttonGridColor.Size = new System.Drawing.Size(80, 23);
            this.buttonGridColor.TabIndex = 3;
            this.buttonGridColor.UseVisualStyleBackColor = false;
            this.buttonGridColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "Y軸分割数";
            // 
            // numericUpDownYDivNum
            // 
            this.numericUpDownYDivNum.Location = new System.Drawing.Point(150, 66);
            this.numericUpDownYDivNum.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownYDivNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownYDivNum.Name = "numericUpDownYDivNum";
            this.numericUpDownYDivNum.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownYDivNum.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "X軸分割数";
            // 
            // numericUpDownXDivNum
            // 
            this.numericUpDownXDivNum.Location = new System.Drawing.Point(150, 93);
            this.numericUpDownXDivNum.Maximum = new decimal(new int[] {
            50,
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
            this.numericUpDownXDivNum.TabIndex = 7;
            // 
            // checkBoxLegendEnable
            // 
            this.checkBoxLegendEnable.AutoSize = true;
            this.checkBoxLegendEnable.Location = new System.Drawing.Point(12, 120);
            this.checkBoxLegendEnable.Name = "checkBoxLegendEnable";
            this.checkBoxLegendEnable.Size = new System.Drawing.Size(200, 16);
            this.checkBoxLegendEnable.TabIndex = 8;
            this.checkBoxLegendEnable.Text = "凡例を表示する";
            this.checkBoxLegendEnable.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "凡例の幅";
            // 
            // numericUpDownLegendSpace
            // 
            this.numericUpDownLegendSpace.Location = new System.Drawing.Point(150, 147);
            this.numericUpDownLegendSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLegendSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLegendSpace.Name = "numericUpDownLegendSpace";
            this.numericUpDownLegendSpace.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownLegendSpace.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "上余白";
            // 
            // numericUpDownTopSpace
            // 
            this.numericUpDownTopSpace.Location = new System.Drawing.Point(150, 174);
            this.numericUpDownTopSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTopSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownTopSpace.Name = "numericUpDownTopSpace";
            this.numericUpDownTopSpace.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownTopSpace.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 204);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "下余白";
            // 
            // numericUpDownBottomSpace
            // 
            this.numericUpDownBottomSpace.Location = new System.Drawing.Point(150, 201);
            this.numericUpDownBottomSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownBottomSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownBottomSpace.Name = "numericUpDownBottomSpace";
            this.numericUpDownBottomSpace.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownBottomSpace.TabIndex = 14;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 231);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "左余白";
            // 
            // numericUpDownLeftSpace
            // 
            this.numericUpDownLeftSpace.Location = new System.Drawing.Point(150, 228);
            this.numericUpDownLeftSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLeftSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLeftSpace.Name = "numericUpDownLeftSpace";
            this.numericUpDownLeftSpace.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownLeftSpace.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "右余白";
            // 
            // numericUpDownRightSpace
            // 
            this.numericUpDownRightSpace.Location = new System.Drawing.Point(150, 255);
            this.numericUpDownRightSpace.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownRightSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownRightSpace.Name = "numericUpDownRightSpace";
            this.numericUpDownRightSpace.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownRightSpace.TabIndex = 18;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(202, 288);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(283, 288);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fmSetGraphWindowBase
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 323);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonBackColor);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonGridColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDownYDivNum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDownXDivNum);
            this.Controls.Add(this.checkBoxLegendEnable);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDownLegendSpace);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDownTopSpace);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numericUpDownBottomSpace);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numericUpDownLeftSpace);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numericUpDownRightSpace);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSetGraphWindowBase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グラフ基本設定";
            this.Load += new System.EventHandler(this.fmSetGraphWindowBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYDivNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownXDivNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLegendSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTopSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeftSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRightSpace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonBackColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonGridColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownYDivNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownXDivNum;
        private System.Windows.Forms.CheckBox checkBoxLegendEnable;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownLegendSpace;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDownTopSpace;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownBottomSpace;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownLeftSpace;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownRightSpace;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
