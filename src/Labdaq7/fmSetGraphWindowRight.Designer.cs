namespace Labdaq7
{
    partial class fmSetGraphWindowRight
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
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLinearBaseValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLinearDivValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownLineaDrawDigits = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownLogBaseValue = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxLogDrawStyle = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxUnitSymbol = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineaDrawDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogBaseValue)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new System.Drawing.Point(12, 12);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(200, 16);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.Text = "右Y軸を使う";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "目盛モード";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Location = new System.Drawing.Point(150, 39);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(200, 20);
            this.comboBoxMode.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "基準値(リニア)";
            // 
            // textBoxLinearBaseValue
            // 
            this.textBoxLinearBaseValue.Location = new System.Drawing.Point(150, 66);
            this.textBoxLinearBaseValue.Name = "textBoxLinearBaseValue";
            this.textBoxLinearBaseValue.Size = new System.Drawing.Size(120, 19);
            this.textBoxLinearBaseValue.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "1目盛の値(リニア)";
            // 
            // textBoxLinearDivValue
            // 
            this.textBoxLinearDivValue.Location = new System.Drawing.Point(150, 93);
            this.textBoxLinearDivValue.Name = "textBoxLinearDivValue";
            this.textBoxLinearDivValue.Size = new System.Drawing.Size(120, 19);
            this.textBoxLinearDivValue.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "小数点以下の桁数";
            // 
            // numericUpDownLineaDrawDigits
            // 
            this.numericUpDownLineaDrawDigits.Location = new System.Drawing.Point(150, 120);
            this.numericUpDownLineaDrawDigits.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDownLineaDrawDigits.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineaDrawDigits.Name = "numericUpDownLineaDrawDigits";
            this.numericUpDownLineaDrawDigits.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownLineaDrawDigits.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "基準値(対数 10^n)";
            // 
            // numericUpDownLogBaseValue
            // 
            this.numericUpDownLogBaseValue.Location = new System.Drawing.Point(150, 147);
            this.numericUpDownLogBaseValue.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDownLogBaseValue.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.numericUpDownLogBaseValue.Name = "numericUpDownLogBaseValue";
            this.numericUpDownLogBaseValue.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownLogBaseValue.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "表示形式(対数)";
            // 
            // comboBoxLogDrawStyle
            // 
            this.comboBoxLogDrawStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLogDrawStyle.FormattingEnabled = true;
            this.comboBoxLogDrawStyle.Location = new System.Drawing.Point(150, 174);
            this.comboBoxLogDrawStyle.Name = "comboBoxLogDrawStyle";
            this.comboBoxLogDrawStyle.Size = new System.Drawing.Size(200, 20);
            this.comboBoxLogDrawStyle.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 204);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "単位";
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Location = new System.Drawing.Point(150, 201);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(200, 20);
            this.comboBoxUnit.TabIndex = 14;
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 231);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "単位記号";
            // 
            // comboBoxUnitSymbol
            // 
            this.comboBoxUnitSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnitSymbol.FormattingEnabled = true;
            this.comboBoxUnitSymbol.Location = new System.Drawing.Point(150, 228);
            this.comboBoxUnitSymbol.Name = "comboBoxUnitSymbol";
            this.comboBoxUnitSymbol.Size = new System.Drawing.Size(200, 20);
            this.comboBoxUnitSymbol.TabIndex = 16;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(202, 261);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 17;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(283, 261);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fmSetGraphWindowRight
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 296);
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxLinearBaseValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxLinearDivValue);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDownLineaDrawDigits);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDownLogBaseValue);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxLogDrawStyle);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxUnit);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxUnitSymbol);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSetGraphWindowRight";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "グラフY軸(右)設定";
            this.Load += new System.EventHandler(this.fmSetGraphWindowRight_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineaDrawDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogBaseValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLinearBaseValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxLinearDivValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownLineaDrawDigits;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDownLogBaseValue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxLogDrawStyle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxUnit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxUnitSymbol;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
