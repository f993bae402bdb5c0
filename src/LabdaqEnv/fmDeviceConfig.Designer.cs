namespace LabdaqEnv
{
    partial class fmDeviceConfig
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
            this.BoardLabel = new System.Windows.Forms.Label();
            this.BoardCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.InitButton = new System.Windows.Forms.Button();
            this.ResultTextBox = new System.Windows.Forms.TextBox();
            this.SettingGroupBox = new System.Windows.Forms.GroupBox();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.ModeComboBox = new System.Windows.Forms.ComboBox();
            this.ModeReadButton = new System.Windows.Forms.Button();
            this.ModeWriteButton = new System.Windows.Forms.Button();
            this.IntervalLabel = new System.Windows.Forms.Label();
            this.IntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.IntervalReadButton = new System.Windows.Forms.Button();
            this.IntervalWriteButton = new System.Windows.Forms.Button();
            this.TimeSettingLabel = new System.Windows.Forms.Label();
            this.TimeSettingTextBox = new System.Windows.Forms.TextBox();
            this.TimeSettingReadButton = new System.Windows.Forms.Button();
            this.TimeSettingWriteButton = new System.Windows.Forms.Button();
            this.LedNormalLabel = new System.Windows.Forms.Label();
            this.LedNormalTextBox = new System.Windows.Forms.TextBox();
            this.LedNormalReadButton = new System.Windows.Forms.Button();
            this.LedNormalWriteButton = new System.Windows.Forms.Button();
            this.LedEventLabel = new System.Windows.Forms.Label();
            this.LedEventTextBox = new System.Windows.Forms.TextBox();
            this.LedEventReadButton = new System.Windows.Forms.Button();
            this.LedEventWriteButton = new System.Windows.Forms.Button();
            this.LedOperationLabel = new System.Windows.Forms.Label();
            this.LedOperationTextBox = new System.Windows.Forms.TextBox();
            this.LedOperationReadButton = new System.Windows.Forms.Button();
            this.LedOperationWriteButton = new System.Windows.Forms.Button();
            this.OffsetLabel = new System.Windows.Forms.Label();
            this.OffsetTextBox = new System.Windows.Forms.TextBox();
            this.OffsetReadButton = new System.Windows.Forms.Button();
            this.OffsetWriteButton = new System.Windows.Forms.Button();
            this.MemoryResetLabel = new System.Windows.Forms.Label();
            this.MemoryResetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.MemoryResetWriteButton = new System.Windows.Forms.Button();
            this.AccelControlLabel = new System.Windows.Forms.Label();
            this.AccelControlTextBox = new System.Windows.Forms.TextBox();
            this.AccelControlReadButton = new System.Windows.Forms.Button();
            this.AccelControlWriteButton = new System.Windows.Forms.Button();
            this.AccelStatusLabel = new System.Windows.Forms.Label();
            this.AccelStatusTextBox = new System.Windows.Forms.TextBox();
            this.AccelStatusReadButton = new System.Windows.Forms.Button();
            this.AccelStatusWriteButton = new System.Windows.Forms.Button();
            this.ErrorStatusLabel = new System.Windows.Forms.Label();
            this.ErrorStatusReadButton = new System.Windows.Forms.Button();
            this.OrientationLabel = new System.Windows.Forms.Label();
            this.OrientationReadButton = new System.Windows.Forms.Button();
            this.DeviceInfoLabel = new System.Windows.Forms.Label();
            this.DeviceInfoReadButton = new System.Windows.Forms.Button();
            this.LatestDataLabel = new System.Windows.Forms.Label();
            this.LatestDataReadButton = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SettingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryResetNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // BoardLabel
            // 
            this.BoardLabel.AutoSize = true;
            this.BoardLabel.Location = new System.Drawing.Point(8, 10);
            this.BoardLabel.Name = "BoardLabel";
            this.BoardLabel.TabIndex = 0;
            this.BoardLabel.Text = "センサーボード (チェック = 計測に使用)";
            // 
            // BoardCheckedListBox
            // 
            this.BoardCheckedListBox.FormattingEnabled = true;
            this.BoardCheckedListBox.Location = new System.Drawing.Point(8, 30);
            this.BoardCheckedListBox.Name = "BoardCheckedListBox";
            this.BoardCheckedListBox.Size = new System.Drawing.Size(340, 148);
            this.BoardCheckedListBox.TabIndex = 1;
            // 
            // InitButton
            // 
            this.InitButton.Location = new System.Drawing.Point(8, 186);
            this.InitButton.Name = "InitButton";
            this.InitButton.Size = new System.Drawing.Size(340, 28);
            this.InitButton.TabIndex = 2;
            this.InitButton.Text = "初期化 (通常モード, 保存間隔 1 sec)";
            this.InitButton.UseVisualStyleBackColor = true;
            this.InitButton.Click += new System.EventHandler(this.InitButton_Click);
            // 
            // ResultTextBox
            // 
            this.ResultTextBox.Location = new System.Drawing.Point(8, 222);
            this.ResultTextBox.Multiline = true;
            this.ResultTextBox.Name = "ResultTextBox";
            this.ResultTextBox.ReadOnly = true;
            this.ResultTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ResultTextBox.Size = new System.Drawing.Size(340, 202);
            this.ResultTextBox.TabIndex = 3;
            // 
            // SettingGroupBox
            // 
            this.SettingGroupBox.Controls.Add(this.ModeLabel);
            this.SettingGroupBox.Controls.Add(this.ModeComboBox);
            this.SettingGroupBox.Controls.Add(this.ModeReadButton);
            this.SettingGroupBox.Controls.Add(this.ModeWriteButton);
            this.SettingGroupBox.Controls.Add(this.IntervalLabel);
            this.SettingGroupBox.Controls.Add(this.IntervalNumericUpDown);
            this.SettingGroupBox.Controls.Add(this.IntervalReadButton);
            this.SettingGroupBox.Controls.Add(this.IntervalWriteButton);
            this.SettingGroupBox.Controls.Add(this.TimeSettingLabel);
            this.SettingGroupBox.Controls.Add(this.TimeSettingTextBox);
            this.SettingGroupBox.Controls.Add(this.TimeSettingReadButton);
            this.SettingGroupBox.Controls.Add(this.TimeSettingWriteButton);
            this.SettingGroupBox.Controls.Add(this.LedNormalLabel);
            this.SettingGroupBox.Controls.Add(this.LedNormalTextBox);
            this.SettingGroupBox.Controls.Add(this.LedNormalReadButton);
            this.SettingGroupBox.Controls.Add(this.LedNormalWriteButton);
            this.SettingGroupBox.Controls.Add(this.LedEventLabel);
            this.SettingGroupBox.Controls.Add(this.LedEventTextBox);
            this.SettingGroupBox.Controls.Add(this.LedEventReadButton);
            this.SettingGroupBox.Controls.Add(this.LedEventWriteButton);
            this.SettingGroupBox.Controls.Add(this.LedOperationLabel);
            this.SettingGroupBox.Controls.Add(this.LedOperationTextBox);
            this.SettingGroupBox.Controls.Add(this.LedOperationReadButton);
            this.SettingGroupBox.Controls.Add(this.LedOperationWriteButton);
            this.SettingGroupBox.Controls.Add(this.OffsetLabel);
            this.SettingGroupBox.Controls.Add(this.OffsetTextBox);
            this.SettingGroupBox.Controls.Add(this.OffsetReadButton);
            this.SettingGroupBox.Controls.Add(this.OffsetWriteButton);
            this.SettingGroupBox.Controls.Add(this.MemoryResetLabel);
            this.SettingGroupBox.Controls.Add(this.MemoryResetNumericUpDown);
            this.SettingGroupBox.Controls.Add(this.MemoryResetWriteButton);
            this.SettingGroupBox.Controls.Add(this.AccelControlLabel);
            this.SettingGroupBox.Controls.Add(this.AccelControlTextBox);
            this.SettingGroupBox.Controls.Add(this.AccelControlReadButton);
            this.SettingGroupBox.Controls.Add(this.AccelControlWriteButton);
            this.SettingGroupBox.Controls.Add(this.AccelStatusLabel);
            this.SettingGroupBox.Controls.Add(this.AccelStatusTextBox);
            this.SettingGroupBox.Controls.Add(this.AccelStatusReadButton);
            this.SettingGroupBox.Controls.Add(this.AccelStatusWriteButton);
            this.SettingGroupBox.Controls.Add(this.ErrorStatusLabel);
            this.SettingGroupBox.Controls.Add(this.ErrorStatusReadButton);
            this.SettingGroupBox.Controls.Add(this.OrientationLabel);
            this.SettingGroupBox.Controls.Add(this.OrientationReadButton);
            this.SettingGroupBox.Controls.Add(this.DeviceInfoLabel);
            this.SettingGroupBox.Controls.Add(this.DeviceInfoReadButton);
            this.SettingGroupBox.Controls.Add(this.LatestDataLabel);
            this.SettingGroupBox.Controls.Add(this.LatestDataReadButton);
            this.SettingGroupBox.Location = new System.Drawing.Point(356, 8);
            this.SettingGroupBox.Name = "SettingGroupBox";
            this.SettingGroupBox.Size = new System.Drawing.Size(602, 416);
            this.SettingGroupBox.TabIndex = 4;
            this.SettingGroupBox.Text = "選択ボードの設定 (読込 / 書込)";
            // 
            // ModeLabel
            // 
            this.ModeLabel.AutoSize = true;
            this.ModeLabel.Location = new System.Drawing.Point(8, 26);
            this.ModeLabel.Name = "ModeLabel";
            this.ModeLabel.TabIndex = 0;
            this.ModeLabel.Text = "モード (0 通常 / 1 加速度ロガー)";
            // 
            // ModeComboBox
            // 
            this.ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeComboBox.FormattingEnabled = true;
            this.ModeComboBox.Items.AddRange(new object[] {
            "0 通常モード",
            "1 加速度ロガーモード"});
            this.ModeComboBox.Location = new System.Drawing.Point(340, 22);
            this.ModeComboBox.Name = "ModeComboBox";
            this.ModeComboBox.Size = new System.Drawing.Size(140, 21);
            this.ModeComboBox.TabIndex = 1;
            // 
            // ModeReadButton
            // 
            this.ModeReadButton.Location = new System.Drawing.Point(486, 20);
            this.ModeReadButton.Name = "ModeReadButton";
            this.ModeReadButton.Size = new System.Drawing.Size(52, 24);
            this.ModeReadButton.TabIndex = 2;
            this.ModeReadButton.Text = "読込";
            this.ModeReadButton.UseVisualStyleBackColor = true;
            this.ModeReadButton.Click += new System.EventHandler(this.ModeReadButton_Click);
            // 
            // ModeWriteButton
            // 
            this.ModeWriteButton.Location = new System.Drawing.Point(542, 20);
            this.ModeWriteButton.Name = "ModeWriteButton";
            this.ModeWriteButton.Size = new System.Drawing.Size(52, 24);
            this.ModeWriteButton.TabIndex = 3;
            this.ModeWriteButton.Text = "書込";
            this.ModeWriteButton.UseVisualStyleBackColor = true;
            this.ModeWriteButton.Click += new System.EventHandler(this.ModeWriteButton_Click);
            // 
            // IntervalLabel
            // 
            this.IntervalLabel.AutoSize = true;
            this.IntervalLabel.Location = new System.Drawing.Point(8, 54);
            this.IntervalLabel.Name = "IntervalLabel";
            this.IntervalLabel.TabIndex = 4;
            this.IntervalLabel.Text = "メモリ保存間隔 [sec] (1～300)";
            // 
            // IntervalNumericUpDown
            // 
            this.IntervalNumericUpDown.Location = new System.Drawing.Point(340, 50);
            this.IntervalNumericUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.IntervalNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.IntervalNumericUpDown.Name = "IntervalNumericUpDown";
            this.IntervalNumericUpDown.Size = new System.Drawing.Size(140, 20);
            this.IntervalNumericUpDown.TabIndex = 5;
            this.IntervalNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // IntervalReadButton
            // 
            this.IntervalReadButton.Location = new System.Drawing.Point(486, 48);
            this.IntervalReadButton.Name = "IntervalReadButton";
            this.IntervalReadButton.Size = new System.Drawing.Size(52, 24);
            this.IntervalReadButton.TabIndex = 6;
            this.IntervalReadButton.Text = "読込";
            this.IntervalReadButton.UseVisualStyleBackColor = true;
            this.IntervalReadButton.Click += new System.EventHandler(this.IntervalReadButton_Click);
            // 
            // IntervalWriteButton
            // 
            this.IntervalWriteButton.Location = new System.Drawing.Point(542, 48);
            this.IntervalWriteButton.Name = "IntervalWriteButton";
            this.IntervalWriteButton.Size = new System.Drawing.Size(52, 24);
            this.IntervalWriteButton.TabIndex = 7;
            this.IntervalWriteButton.Text = "書込";
            this.IntervalWriteButton.UseVisualStyleBackColor = true;
            this.IntervalWriteButton.Click += new System.EventHandler(this.IntervalWriteButton_Click);
            // 
            // TimeSettingLabel
            // 
            this.TimeSettingLabel.AutoSize = true;
            this.TimeSettingLabel.Location = new System.Drawing.Point(8, 82);
            this.TimeSettingLabel.Name = "TimeSettingLabel";
            this.TimeSettingLabel.TabIndex = 8;
            this.TimeSettingLabel.Text = "時刻設定 (時刻カウンタ)";
            // 
            // TimeSettingTextBox
            // 
            this.TimeSettingTextBox.Location = new System.Drawing.Point(340, 78);
            this.TimeSettingTextBox.Name = "TimeSettingTextBox";
            this.TimeSettingTextBox.Size = new System.Drawing.Size(140, 20);
            this.TimeSettingTextBox.TabIndex = 9;
            this.TimeSettingTextBox.Text = "0";
            // 
            // TimeSettingReadButton
            // 
            this.TimeSettingReadButton.Location = new System.Drawing.Point(486, 76);
            this.TimeSettingReadButton.Name = "TimeSettingReadButton";
            this.TimeSettingReadButton.Size = new System.Drawing.Size(52, 24);
            this.TimeSettingReadButton.TabIndex = 10;
            this.TimeSettingReadButton.Text = "読込";
            this.TimeSettingReadButton.UseVisualStyleBackColor = true;
            this.TimeSettingReadButton.Click += new System.EventHandler(this.TimeSettingReadButton_Click);
            // 
            // TimeSettingWriteButton
            // 
            this.TimeSettingWriteButton.Location = new System.Drawing.Point(542, 76);
            this.TimeSettingWriteButton.Name = "TimeSettingWriteButton";
            this.TimeSettingWriteButton.Size = new System.Drawing.Size(52, 24);
            this.TimeSettingWriteButton.TabIndex = 11;
            this.TimeSettingWriteButton.Text = "書込";
            this.TimeSettingWriteButton.UseVisualStyleBackColor = true;
            this.TimeSettingWriteButton.Click += new System.EventHandler(this.TimeSettingWriteButton_Click);
            // 
            // LedNormalLabel
            // 
            this.LedNormalLabel.AutoSize = true;
            this.LedNormalLabel.Location = new System.Drawing.Point(8, 110);
            this.LedNormalLabel.Name = "LedNormalLabel";
            this.LedNormalLabel.TabIndex = 12;
            this.LedNormalLabel.Text = "LED通常表示 (規則,赤,緑,青)";
            // 
            // LedNormalTextBox
            // 
            this.LedNormalTextBox.Location = new System.Drawing.Point(340, 106);
            this.LedNormalTextBox.Name = "LedNormalTextBox";
            this.LedNormalTextBox.Size = new System.Drawing.Size(140, 20);
            this.LedNormalTextBox.TabIndex = 13;
            this.LedNormalTextBox.Text = "1,0,0,0";
            // 
            // LedNormalReadButton
            // 
            this.LedNormalReadButton.Location = new System.Drawing.Point(486, 104);
            this.LedNormalReadButton.Name = "LedNormalReadButton";
            this.LedNormalReadButton.Size = new System.Drawing.Size(52, 24);
            this.LedNormalReadButton.TabIndex = 14;
            this.LedNormalReadButton.Text = "読込";
            this.LedNormalReadButton.UseVisualStyleBackColor = true;
            this.LedNormalReadButton.Click += new System.EventHandler(this.LedNormalReadButton_Click);
            // 
            // LedNormalWriteButton
            // 
            this.LedNormalWriteButton.Location = new System.Drawing.Point(542, 104);
            this.LedNormalWriteButton.Name = "LedNormalWriteButton";
            this.LedNormalWriteButton.Size = new System.Drawing.Size(52, 24);
            this.LedNormalWriteButton.TabIndex = 15;
            this.LedNormalWriteButton.Text = "書込";
            this.LedNormalWriteButton.UseVisualStyleBackColor = true;
            this.LedNormalWriteButton.Click += new System.EventHandler(this.LedNormalWriteButton_Click);
            // 
            // LedEventLabel
            // 
            this.LedEventLabel.AutoSize = true;
            this.LedEventLabel.Location = new System.Drawing.Point(8, 138);
            this.LedEventLabel.Name = "LedEventLabel";
            this.LedEventLabel.TabIndex = 16;
            this.LedEventLabel.Text = "LEDイベント表示 (規則ビット,赤,緑,青)";
            // 
            // LedEventTextBox
            // 
            this.LedEventTextBox.Location = new System.Drawing.Point(340, 134);
            this.LedEventTextBox.Name = "LedEventTextBox";
            this.LedEventTextBox.Size = new System.Drawing.Size(140, 20);
            this.LedEventTextBox.TabIndex = 17;
            this.LedEventTextBox.Text = "0,0,0,0";
            // 
            // LedEventReadButton
            // 
            this.LedEventReadButton.Location = new System.Drawing.Point(486, 132);
            this.LedEventReadButton.Name = "LedEventReadButton";
            this.LedEventReadButton.Size = new System.Drawing.Size(52, 24);
            this.LedEventReadButton.TabIndex = 18;
            this.LedEventReadButton.Text = "読込";
            this.LedEventReadButton.UseVisualStyleBackColor = true;
            this.LedEventReadButton.Click += new System.EventHandler(this.LedEventReadButton_Click);
            // 
            // LedEventWriteButton
            // 
            this.LedEventWriteButton.Location = new System.Drawing.Point(542, 132);
            this.LedEventWriteButton.Name = "LedEventWriteButton";
            this.LedEventWriteButton.Size = new System.Drawing.Size(52, 24);
            this.LedEventWriteButton.TabIndex = 19;
            this.LedEventWriteButton.Text = "書込";
            this.LedEventWriteButton.UseVisualStyleBackColor = true;
            this.LedEventWriteButton.Click += new System.EventHandler(this.LedEventWriteButton_Click);
            // 
            // LedOperationLabel
            // 
            this.LedOperationLabel.AutoSize = true;
            this.LedOperationLabel.Location = new System.Drawing.Point(8, 166);
            this.LedOperationLabel.Name = "LedOperationLabel";
            this.LedOperationLabel.TabIndex = 20;
            this.LedOperationLabel.Text = "LED動作状態表示 (起動,エラー,接続)";
            // 
            // LedOperationTextBox
            // 
            this.LedOperationTextBox.Location = new System.Drawing.Point(340, 162);
            this.LedOperationTextBox.Name = "LedOperationTextBox";
            this.LedOperationTextBox.Size = new System.Drawing.Size(140, 20);
            this.LedOperationTextBox.TabIndex = 21;
            this.LedOperationTextBox.Text = "0,0,0";
            // 
            // LedOperationReadButton
            // 
            this.LedOperationReadButton.Location = new System.Drawing.Point(486, 160);
            this.LedOperationReadButton.Name = "LedOperationReadButton";
            this.LedOperationReadButton.Size = new System.Drawing.Size(52, 24);
            this.LedOperationReadButton.TabIndex = 22;
            this.LedOperationReadButton.Text = "読込";
            this.LedOperationReadButton.UseVisualStyleBackColor = true;
            this.LedOperationReadButton.Click += new System.EventHandler(this.LedOperationReadButton_Click);
            // 
            // LedOperationWriteButton
            // 
            this.LedOperationWriteButton.Location = new System.Drawing.Point(542, 160);
            this.LedOperationWriteButton.Name = "LedOperationWriteButton";
            this.LedOperationWriteButton.Size = new System.Drawing.Size(52, 24);
            this.LedOperationWriteButton.TabIndex = 23;
            this.LedOperationWriteButton.Text = "書込";
            this.LedOperationWriteButton.UseVisualStyleBackColor = true;
            this.LedOperationWriteButton.Click += new System.EventHandler(this.LedOperationWriteButton_Click);
            // 
            // OffsetLabel
            // 
            this.OffsetLabel.AutoSize = true;
            this.OffsetLabel.Location = new System.Drawing.Point(8, 194);
            this.OffsetLabel.Name = "OffsetLabel";
            this.OffsetLabel.TabIndex = 24;
            this.OffsetLabel.Text = "設置オフセット (ビット,温,湿,照,圧,音)";
            // 
            // OffsetTextBox
            // 
            this.OffsetTextBox.Location = new System.Drawing.Point(340, 190);
            this.OffsetTextBox.Name = "OffsetTextBox";
            this.OffsetTextBox.Size = new System.Drawing.Size(140, 20);
            this.OffsetTextBox.TabIndex = 25;
            this.OffsetTextBox.Text = "0,0,0,0,0,0";
            // 
            // OffsetReadButton
            // 
            this.OffsetReadButton.Location = new System.Drawing.Point(486, 188);
            this.OffsetReadButton.Name = "OffsetReadButton";
            this.OffsetReadButton.Size = new System.Drawing.Size(52, 24);
            this.OffsetReadButton.TabIndex = 26;
            this.OffsetReadButton.Text = "読込";
            this.OffsetReadButton.UseVisualStyleBackColor = true;
            this.OffsetReadButton.Click += new System.EventHandler(this.OffsetReadButton_Click);
            // 
            // OffsetWriteButton
            // 
            this.OffsetWriteButton.Location = new System.Drawing.Point(542, 188);
            this.OffsetWriteButton.Name = "OffsetWriteButton";
            this.OffsetWriteButton.Size = new System.Drawing.Size(52, 24);
            this.OffsetWriteButton.TabIndex = 27;
            this.OffsetWriteButton.Text = "書込";
            this.OffsetWriteButton.UseVisualStyleBackColor = true;
            this.OffsetWriteButton.Click += new System.EventHandler(this.OffsetWriteButton_Click);
            // 
            // MemoryResetLabel
            // 
            this.MemoryResetLabel.AutoSize = true;
            this.MemoryResetLabel.Location = new System.Drawing.Point(8, 222);
            this.MemoryResetLabel.Name = "MemoryResetLabel";
            this.MemoryResetLabel.TabIndex = 28;
            this.MemoryResetLabel.Text = "メモリリセット (領域 1 センサ / 2 加速度)";
            // 
            // MemoryResetNumericUpDown
            // 
            this.MemoryResetNumericUpDown.Location = new System.Drawing.Point(340, 218);
            this.MemoryResetNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.MemoryResetNumericUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MemoryResetNumericUpDown.Name = "MemoryResetNumericUpDown";
            this.MemoryResetNumericUpDown.Size = new System.Drawing.Size(140, 20);
            this.MemoryResetNumericUpDown.TabIndex = 29;
            this.MemoryResetNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // MemoryResetWriteButton
            // 
            this.MemoryResetWriteButton.Location = new System.Drawing.Point(542, 216);
            this.MemoryResetWriteButton.Name = "MemoryResetWriteButton";
            this.MemoryResetWriteButton.Size = new System.Drawing.Size(52, 24);
            this.MemoryResetWriteButton.TabIndex = 30;
            this.MemoryResetWriteButton.Text = "書込";
            this.MemoryResetWriteButton.UseVisualStyleBackColor = true;
            this.MemoryResetWriteButton.Click += new System.EventHandler(this.MemoryResetWriteButton_Click);
            // 
            // AccelControlLabel
            // 
            this.AccelControlLabel.AutoSize = true;
            this.AccelControlLabel.Location = new System.Drawing.Point(8, 250);
            this.AccelControlLabel.Name = "AccelControlLabel";
            this.AccelControlLabel.TabIndex = 31;
            this.AccelControlLabel.Text = "加速度ロガー制御 (条件,ODR,開始頁,終了頁)";
            // 
            // AccelControlTextBox
            // 
            this.AccelControlTextBox.Location = new System.Drawing.Point(340, 246);
            this.AccelControlTextBox.Name = "AccelControlTextBox";
            this.AccelControlTextBox.Size = new System.Drawing.Size(140, 20);
            this.AccelControlTextBox.TabIndex = 32;
            this.AccelControlTextBox.Text = "0,0,0,0";
            // 
            // AccelControlReadButton
            // 
            this.AccelControlReadButton.Location = new System.Drawing.Point(486, 244);
            this.AccelControlReadButton.Name = "AccelControlReadButton";
            this.AccelControlReadButton.Size = new System.Drawing.Size(52, 24);
            this.AccelControlReadButton.TabIndex = 33;
            this.AccelControlReadButton.Text = "読込";
            this.AccelControlReadButton.UseVisualStyleBackColor = true;
            this.AccelControlReadButton.Click += new System.EventHandler(this.AccelControlReadButton_Click);
            // 
            // AccelControlWriteButton
            // 
            this.AccelControlWriteButton.Location = new System.Drawing.Point(542, 244);
            this.AccelControlWriteButton.Name = "AccelControlWriteButton";
            this.AccelControlWriteButton.Size = new System.Drawing.Size(52, 24);
            this.AccelControlWriteButton.TabIndex = 34;
            this.AccelControlWriteButton.Text = "書込";
            this.AccelControlWriteButton.UseVisualStyleBackColor = true;
            this.AccelControlWriteButton.Click += new System.EventHandler(this.AccelControlWriteButton_Click);
            // 
            // AccelStatusLabel
            // 
            this.AccelStatusLabel.AutoSize = true;
            this.AccelStatusLabel.Location = new System.Drawing.Point(8, 278);
            this.AccelStatusLabel.Name = "AccelStatusLabel";
            this.AccelStatusLabel.TabIndex = 35;
            this.AccelStatusLabel.Text = "加速度ロガーステータス (状態,取得中頁)";
            // 
            // AccelStatusTextBox
            // 
            this.AccelStatusTextBox.Location = new System.Drawing.Point(340, 274);
            this.AccelStatusTextBox.Name = "AccelStatusTextBox";
            this.AccelStatusTextBox.Size = new System.Drawing.Size(140, 20);
            this.AccelStatusTextBox.TabIndex = 36;
            this.AccelStatusTextBox.Text = "0,0";
            // 
            // AccelStatusReadButton
            // 
            this.AccelStatusReadButton.Location = new System.Drawing.Point(486, 272);
            this.AccelStatusReadButton.Name = "AccelStatusReadButton";
            this.AccelStatusReadButton.Size = new System.Drawing.Size(52, 24);
            this.AccelStatusReadButton.TabIndex = 37;
            this.AccelStatusReadButton.Text = "読込";
            this.AccelStatusReadButton.UseVisualStyleBackColor = true;
            this.AccelStatusReadButton.Click += new System.EventHandler(this.AccelStatusReadButton_Click);
            // 
            // AccelStatusWriteButton
            // 
            this.AccelStatusWriteButton.Location = new System.Drawing.Point(542, 272);
            this.AccelStatusWriteButton.Name = "AccelStatusWriteButton";
            this.AccelStatusWriteButton.Size = new System.Drawing.Size(52, 24);
            this.AccelStatusWriteButton.TabIndex = 38;
            this.AccelStatusWriteButton.Text = "書込";
            this.AccelStatusWriteButton.UseVisualStyleBackColor = true;
            this.AccelStatusWriteButton.Click += new System.EventHandler(this.AccelStatusWriteButton_Click);
            // 
            // ErrorStatusLabel
            // 
            this.ErrorStatusLabel.AutoSize = true;
            this.ErrorStatusLabel.Location = new System.Drawing.Point(8, 306);
            this.ErrorStatusLabel.Name = "ErrorStatusLabel";
            this.ErrorStatusLabel.TabIndex = 39;
            this.ErrorStatusLabel.Text = "エラーステータス";
            // 
            // ErrorStatusReadButton
            // 
            this.ErrorStatusReadButton.Location = new System.Drawing.Point(486, 300);
            this.ErrorStatusReadButton.Name = "ErrorStatusReadButton";
            this.ErrorStatusReadButton.Size = new System.Drawing.Size(52, 24);
            this.ErrorStatusReadButton.TabIndex = 40;
            this.ErrorStatusReadButton.Text = "読込";
            this.ErrorStatusReadButton.UseVisualStyleBackColor = true;
            this.ErrorStatusReadButton.Click += new System.EventHandler(this.ErrorStatusReadButton_Click);
            // 
            // OrientationLabel
            // 
            this.OrientationLabel.AutoSize = true;
            this.OrientationLabel.Location = new System.Drawing.Point(8, 334);
            this.OrientationLabel.Name = "OrientationLabel";
            this.OrientationLabel.TabIndex = 41;
            this.OrientationLabel.Text = "設置姿勢";
            // 
            // OrientationReadButton
            // 
            this.OrientationReadButton.Location = new System.Drawing.Point(486, 328);
            this.OrientationReadButton.Name = "OrientationReadButton";
            this.OrientationReadButton.Size = new System.Drawing.Size(52, 24);
            this.OrientationReadButton.TabIndex = 42;
            this.OrientationReadButton.Text = "読込";
            this.OrientationReadButton.UseVisualStyleBackColor = true;
            this.OrientationReadButton.Click += new System.EventHandler(this.OrientationReadButton_Click);
            // 
            // DeviceInfoLabel
            // 
            this.DeviceInfoLabel.AutoSize = true;
            this.DeviceInfoLabel.Location = new System.Drawing.Point(8, 362);
            this.DeviceInfoLabel.Name = "DeviceInfoLabel";
            this.DeviceInfoLabel.TabIndex = 43;
            this.DeviceInfoLabel.Text = "デバイス情報";
            // 
            // DeviceInfoReadButton
            // 
            this.DeviceInfoReadButton.Location = new System.Drawing.Point(486, 356);
            this.DeviceInfoReadButton.Name = "DeviceInfoReadButton";
            this.DeviceInfoReadButton.Size = new System.Drawing.Size(52, 24);
            this.DeviceInfoReadButton.TabIndex = 44;
            this.DeviceInfoReadButton.Text = "読込";
            this.DeviceInfoReadButton.UseVisualStyleBackColor = true;
            this.DeviceInfoReadButton.Click += new System.EventHandler(this.DeviceInfoReadButton_Click);
            // 
            // LatestDataLabel
            // 
            this.LatestDataLabel.AutoSize = true;
            this.LatestDataLabel.Location = new System.Drawing.Point(8, 390);
            this.LatestDataLabel.Name = "LatestDataLabel";
            this.LatestDataLabel.TabIndex = 45;
            this.LatestDataLabel.Text = "最新データ";
            // 
            // LatestDataReadButton
            // 
            this.LatestDataReadButton.Location = new System.Drawing.Point(486, 384);
            this.LatestDataReadButton.Name = "LatestDataReadButton";
            this.LatestDataReadButton.Size = new System.Drawing.Size(52, 24);
            this.LatestDataReadButton.TabIndex = 46;
            this.LatestDataReadButton.Text = "読込";
            this.LatestDataReadButton.UseVisualStyleBackColor = true;
            this.LatestDataReadButton.Click += new System.EventHandler(this.LatestDataReadButton_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(782, 434);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(84, 28);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(874, 434);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(84, 28);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // fmDeviceConfig
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(966, 470);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.SettingGroupBox);
            this.Controls.Add(this.ResultTextBox);
            this.Controls.Add(this.InitButton);
            this.Controls.Add(this.BoardCheckedListBox);
            this.Controls.Add(this.BoardLabel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmDeviceConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "収録機器構成設定";
            this.Load += new System.EventHandler(this.fmDeviceConfig_Load);
            this.SettingGroupBox.ResumeLayout(false);
            this.SettingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoryResetNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label BoardLabel;
        private System.Windows.Forms.CheckedListBox BoardCheckedListBox;
        private System.Windows.Forms.Button InitButton;
        private System.Windows.Forms.TextBox ResultTextBox;
        private System.Windows.Forms.GroupBox SettingGroupBox;
        private System.Windows.Forms.Label ModeLabel;
        private System.Windows.Forms.ComboBox ModeComboBox;
        private System.Windows.Forms.Button ModeReadButton;
        private System.Windows.Forms.Button ModeWriteButton;
        private System.Windows.Forms.Label IntervalLabel;
        private System.Windows.Forms.NumericUpDown IntervalNumericUpDown;
        private System.Windows.Forms.Button IntervalReadButton;
        private System.Windows.Forms.Button IntervalWriteButton;
        private System.Windows.Forms.Label TimeSettingLabel;
        private System.Windows.Forms.TextBox TimeSettingTextBox;
        private System.Windows.Forms.Button TimeSettingReadButton;
        private System.Windows.Forms.Button TimeSettingWriteButton;
        private System.Windows.Forms.Label LedNormalLabel;
        private System.Windows.Forms.TextBox LedNormalTextBox;
        private System.Windows.Forms.Button LedNormalReadButton;
        private System.Windows.Forms.Button LedNormalWriteButton;
        private System.Windows.Forms.Label LedEventLabel;
        private System.Windows.Forms.TextBox LedEventTextBox;
        private System.Windows.Forms.Button LedEventReadButton;
        private System.Windows.Forms.Button LedEventWriteButton;
        private System.Windows.Forms.Label LedOperationLabel;
        private System.Windows.Forms.TextBox LedOperationTextBox;
        private System.Windows.Forms.Button LedOperationReadButton;
        private System.Windows.Forms.Button LedOperationWriteButton;
        private System.Windows.Forms.Label OffsetLabel;
        private System.Windows.Forms.TextBox OffsetTextBox;
        private System.Windows.Forms.Button OffsetReadButton;
        private System.Windows.Forms.Button OffsetWriteButton;
        private System.Windows.Forms.Label MemoryResetLabel;
        private System.Windows.Forms.NumericUpDown MemoryResetNumericUpDown;
        private System.Windows.Forms.Button MemoryResetWriteButton;
        private System.Windows.Forms.Label AccelControlLabel;
        private System.Windows.Forms.TextBox AccelControlTextBox;
        private System.Windows.Forms.Button AccelControlReadButton;
        private System.Windows.Forms.Button AccelControlWriteButton;
        private System.Windows.Forms.Label AccelStatusLabel;
        private System.Windows.Forms.TextBox AccelStatusTextBox;
        private System.Windows.Forms.Button AccelStatusReadButton;
        private System.Windows.Forms.Button AccelStatusWriteButton;
        private System.Windows.Forms.Label ErrorStatusLabel;
        private System.Windows.Forms.Button ErrorStatusReadButton;
        private System.Windows.Forms.Label OrientationLabel;
        private System.Windows.Forms.Button OrientationReadButton;
        private System.Windows.Forms.Label DeviceInfoLabel;
        private System.Windows.Forms.Button DeviceInfoReadButton;
        private System.Windows.Forms.Label LatestDataLabel;
        private System.Windows.Forms.Button LatestDataReadButton;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
