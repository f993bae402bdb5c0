using System;
using System.Windows.Forms;

namespace LabdaqEnv
{
    /// <summary>
    /// 収録機器構成設定 (計測に使うボードの選択と、選択ボードの設定の読込み・書込み)
    /// OK で BoardConfig.Enabled と使用ボードリストを更新する
    /// </summary>
    public partial class fmDeviceConfig : Form
    {
        public fmDeviceConfig()
        {
            InitializeComponent();
        }

        private void fmDeviceConfig_Load(object sender, EventArgs e)
        {
            int i;

            for (i = 0; i < OmuronEnv.BoardConfig.PortNumber; i++)
            {
                BoardCheckedListBox.Items.Add(PortName(i) + " " + OmuronEnv.BoardConfig.ModelNumber[i].Trim('\0', ' ')
                    + ":" + OmuronEnv.BoardConfig.SerialNumber[i].Trim('\0', ' ')
                    + " FW" + OmuronEnv.BoardConfig.FirmwareRevision[i].Trim('\0', ' '),
                    OmuronEnv.BoardConfig.Enabled[i]);
            }
            if (BoardCheckedListBox.Items.Count > 0)
            {
                BoardCheckedListBox.SelectedIndex = 0;
            }
            ModeComboBox.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int i;

            for (i = 0; i < OmuronEnv.BoardConfig.PortNumber; i++)
            {
                OmuronEnv.BoardConfig.Enabled[i] = BoardCheckedListBox.GetItemChecked(i);
            }
            OmuronEnv.UpdateBoardUseConfig();
            this.DialogResult = DialogResult.OK;
        }

        //*** ボードのCOMポート名 ***
        private string PortName(int board)
        {
            return ComDevice.ComportList[OmuronEnv.BoardConfig.PortIndexList[board]];
        }

        /// <summary>
        /// 選択ボードのポートを開いて command を実行し、閉じる。結果は ResultTextBox に書く
        /// (成功なら result() の文字列、失敗なら ComDevice.ResponseStatus)
        /// </summary>
        private void RunBoardCommand(string title, Func<int, bool> command, Func<string> result)
        {
            int bd = BoardCheckedListBox.SelectedIndex;
            int pt;
            bool res;
            string status;

            if (bd < 0)
            {
                ResultTextBox.Text = title + "\r\nボードが選択されていません";
                return;
            }
            pt = OmuronEnv.BoardConfig.PortIndexList[bd];
            title = title + " >" + PortName(bd) + "\r\n";

            if (ComDevice.OpenComport(pt) == false)
            {
                ResultTextBox.Text = title + ComDevice.ResponseStatus;
                return;
            }
            res = command(pt);
            status = ComDevice.ResponseStatus;
            ComDevice.CloseComport(pt);

            if (res)
            {
                ResultTextBox.Text = title + result();
            }
            else
            {
                ResultTextBox.Text = title + "エラー >" + status;
            }
        }

        //*** カンマ区切りの整数を num 個取り出す ***
        private bool GetValues(TextBox tb, int num, out int[] values)
        {
            string[] s = tb.Text.Split(',');
            int i;

            values = new int[num];
            for (i = 0; s.Length == num && i < num; i++)
            {
                if (int.TryParse(s[i].Trim(), out values[i]) == false)
                {
                    break;
                }
            }
            if (i == num)
            {
                return true;
            }

            ResultTextBox.Text = "入力値が正しくありません (" + num.ToString() + "個の整数をカンマ区切りで入力) >" + tb.Text;
            return false;
        }

        //*** 初期化 (計測の条件: 通常モード, 保存間隔1秒) ***
        private void InitButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("初期化", pt =>
                OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, OmuronEnv.MODE_NORMAL)
                && OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_WRITE, 1),
                () => ModeText() + "\r\n" + IntervalText());
        }

        //*** モード ***
        private string ModeText()
        {
            byte m = OmuronEnv.ReadWriteModeChangeBuff.ModeChange;
            return "モード = " + m.ToString() + (m == OmuronEnv.MODE_NORMAL ? " (通常モード)" : m == OmuronEnv.MODE_ACCEL ? " (加速度ロガーモード)" : "");
        }

        private void ModeReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("モード 読込", pt => OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_READ, 0), ModeText);
        }

        private void ModeWriteButton_Click(object sender, EventArgs e)
        {
            int mode = ModeComboBox.SelectedIndex;
            RunBoardCommand("モード 書込", pt => OmuronEnv.ReadWriteModeChange(pt, OmuronEnv.CMD_WRITE, mode), ModeText);
        }

        //*** メモリ保存間隔 ***
        private string IntervalText()
        {
            return "メモリ保存間隔 = " + OmuronEnv.ReadWriteMemoryStorageIntervalBuff.MemoryStorageInterval.ToString() + " sec";
        }

        private void IntervalReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("メモリ保存間隔 読込", pt => OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_READ, 0), IntervalText);
        }

        private void IntervalWriteButton_Click(object sender, EventArgs e)
        {
            int interval = (int)IntervalNumericUpDown.Value;
            RunBoardCommand("メモリ保存間隔 書込", pt => OmuronEnv.ReadWriteMemoryStorageInterval(pt, OmuronEnv.CMD_WRITE, interval), IntervalText);
        }

        //*** 時刻設定 ***
        private string TimeSettingText()
        {
            return "時刻設定 = " + OmuronEnv.ReadWriteTimeSettingBuff.TimeSetting.ToString();
        }

        private void TimeSettingReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("時刻設定 読込", pt => OmuronEnv.ReadWriteTimeSetting(pt, OmuronEnv.CMD_READ, 0), TimeSettingText);
        }

        private void TimeSettingWriteButton_Click(object sender, EventArgs e)
        {
            UInt64 time;
            if (UInt64.TryParse(TimeSettingTextBox.Text.Trim(), out time) == false)
            {
                ResultTextBox.Text = "入力値が正しくありません (0以上の整数を入力) >" + TimeSettingTextBox.Text;
                return;
            }
            RunBoardCommand("時刻設定 書込", pt => OmuronEnv.ReadWriteTimeSetting(pt, OmuronEnv.CMD_WRITE, time), TimeSettingText);
        }

        //*** LED表示設定-通常表示 ***
        private string LedNormalText()
        {
            OmuronEnv.stReadWriteLedSettingNormalData d = OmuronEnv.ReadWriteLedSettingNormalDataBuff;
            return "規則 = " + d.DisplayRule.ToString() + " (" + ((OmuronEnv.enumLedDisplayRule)d.DisplayRule).ToString() + ")"
                + "\r\n赤 = " + d.IntensityLedRed.ToString() + "\r\n緑 = " + d.IntensityLedGreen.ToString()
                + "\r\n青 = " + d.IntensityLedBlue.ToString();
        }

        private void LedNormalReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("LED通常表示 読込", pt => OmuronEnv.ReadWriteLedSettingNormalData(pt, OmuronEnv.CMD_READ,
                OmuronEnv.enumLedDisplayRule.Off, 0, 0, 0), LedNormalText);
        }

        private void LedNormalWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(LedNormalTextBox, 4, out v) == false)
            {
                return;
            }
            RunBoardCommand("LED通常表示 書込", pt => OmuronEnv.ReadWriteLedSettingNormalData(pt, OmuronEnv.CMD_WRITE,
                (OmuronEnv.enumLedDisplayRule)v[0], v[1], v[2], v[3]), LedNormalText);
        }

        //*** LED表示設定-イベント表示 ***
        private string LedEventText()
        {
            OmuronEnv.stReadWriteLedSettingEventData d = OmuronEnv.ReadWriteLedSettingEventDataBuff;
            return "規則ビット = 0x" + d.DisplayRule.ToString("X2")
                + " (温度 0x01, 湿度 0x02, 照度 0x04, 気圧 0x08, 騒音 0x10, eTVOC 0x20, SI 0x40, PGA 0x80)"
                + "\r\n赤 = " + d.IntensityLedRed.ToString() + "\r\n緑 = " + d.IntensityLedGreen.ToString()
                + "\r\n青 = " + d.IntensityLedBlue.ToString();
        }

        private void LedEventReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("LEDイベント表示 読込", pt => OmuronEnv.ReadWriteLedSettingEventData(pt, OmuronEnv.CMD_READ,
                false, false, false, false, false, false, false, false, 0, 0, 0), LedEventText);
        }

        private void LedEventWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(LedEventTextBox, 4, out v) == false)
            {
                return;
            }
            int r = v[0];
            RunBoardCommand("LEDイベント表示 書込", pt => OmuronEnv.ReadWriteLedSettingEventData(pt, OmuronEnv.CMD_WRITE,
                (r & 0x01) != 0, (r & 0x02) != 0, (r & 0x04) != 0, (r & 0x08) != 0,
                (r & 0x10) != 0, (r & 0x20) != 0, (r & 0x40) != 0, (r & 0x80) != 0, v[1], v[2], v[3]), LedEventText);
        }

        //*** LED表示設定-動作状態表示 ***
        private string LedOperationText()
        {
            OmuronEnv.stReadWriteLedSettingOperationData d = OmuronEnv.ReadWriteLedSettingOperationDataBuff;
            return "起動 = " + d.Startup.ToString() + "\r\nエラー = " + d.Error.ToString() + "\r\n接続 = " + d.Connection.ToString();
        }

        private void LedOperationReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("LED動作状態表示 読込", pt => OmuronEnv.ReadWriteLedSettingOperationData(pt, OmuronEnv.CMD_READ, 0, 0, 0), LedOperationText);
        }

        private void LedOperationWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(LedOperationTextBox, 3, out v) == false)
            {
                return;
            }
            RunBoardCommand("LED動作状態表示 書込", pt => OmuronEnv.ReadWriteLedSettingOperationData(pt, OmuronEnv.CMD_WRITE, v[0], v[1], v[2]), LedOperationText);
        }

        //*** 設置オフセット ***
        private string OffsetText()
        {
            OmuronEnv.stReadWriteInstallationOffset d = OmuronEnv.ReadWriteInstallationOffsetBuff;
            return "設定ビット = 0x" + d.InstallationOffset.ToString("X2") + " (温度 0x01, 湿度 0x02, 照度 0x04, 気圧 0x08, 騒音 0x10)"
                + "\r\n温度オフセット = " + d.TempeInstallationOffset.ToString() + " [1/100 degC]"
                + "\r\n相対湿度オフセット = " + d.RhumInstallationOffset.ToString() + " [1/100 %RH]"
                + "\r\n照度ゲイン = " + d.AlightInstallationOffset.ToString()
                + "\r\n気圧オフセット = " + d.BpressInstallationOffset.ToString() + " [1/1000 hPa]"
                + "\r\n騒音オフセット = " + d.SnoiseInstallationOffset.ToString() + " [1/100 dB]";
        }

        private void OffsetReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("設置オフセット 読込", pt => OmuronEnv.ReadWriteInstallationOffset(pt, OmuronEnv.CMD_READ,
                false, false, false, false, false, 0, 0, 0, 0, 0), OffsetText);
        }

        private void OffsetWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(OffsetTextBox, 6, out v) == false)
            {
                return;
            }
            int c = v[0];
            RunBoardCommand("設置オフセット 書込", pt => OmuronEnv.ReadWriteInstallationOffset(pt, OmuronEnv.CMD_WRITE,
                (c & 0x01) != 0, (c & 0x02) != 0, (c & 0x04) != 0, (c & 0x08) != 0, (c & 0x10) != 0,
                v[1], v[2], v[3], v[4], v[5]), OffsetText);
        }

        //*** メモリリセット ***
        private void MemoryResetWriteButton_Click(object sender, EventArgs e)
        {
            int area = (int)MemoryResetNumericUpDown.Value;
            RunBoardCommand("メモリリセット 書込", pt => OmuronEnv.WriteMemoryReset(pt, area),
                () => "メモリリセット = " + OmuronEnv.ReadWriteMemoryResetBuff.MemoryReset.ToString());
        }

        //*** 加速度ロガー制御 ***
        private string AccelControlText()
        {
            OmuronEnv.stReadWriteAccelLoggerControl d = OmuronEnv.ReadWriteAccelLoggerControlBuff;
            return "ロガーコンディション = " + d.LoggerCondition.ToString() + " (0 停止, 2 開始)"
                + "\r\n加速度検出レンジ = " + d.RangeOfDetection.ToString()
                + "\r\nODR設定 = " + d.OdrSetting.ToString() + " (0 1Hz, 1 10Hz, 2 25Hz, 3 100Hz, 4 200Hz, 5 400Hz)"
                + "\r\n取得開始ページ = " + d.StartPage.ToString() + "\r\n取得終了ページ = " + d.EndPage.ToString();
        }

        private void AccelControlReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("加速度ロガー制御 読込", pt => OmuronEnv.ReadWriteAccelLoggerControl(pt, OmuronEnv.CMD_READ, 0, 0, 0, 0), AccelControlText);
        }

        private void AccelControlWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(AccelControlTextBox, 4, out v) == false)
            {
                return;
            }
            RunBoardCommand("加速度ロガー制御 書込", pt => OmuronEnv.ReadWriteAccelLoggerControl(pt, OmuronEnv.CMD_WRITE, v[0], v[1], v[2], v[3]), AccelControlText);
        }

        //*** 加速度ロガーステータス ***
        private string AccelStatusText()
        {
            OmuronEnv.stReadWriteAccelLoggerStatus d = OmuronEnv.ReadWriteAccelLoggerStatusBuff;
            return "ロガーステータス = " + d.LoggerStatus.ToString() + " (0 待機, 1 実行中)"
                + "\r\n取得中ページ = " + d.RunningPage.ToString();
        }

        private void AccelStatusReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("加速度ロガーステータス 読込", pt => OmuronEnv.ReadWriteAccelLoggerStatus(pt, OmuronEnv.CMD_READ, 0, 0), AccelStatusText);
        }

        private void AccelStatusWriteButton_Click(object sender, EventArgs e)
        {
            int[] v;
            if (GetValues(AccelStatusTextBox, 2, out v) == false)
            {
                return;
            }
            RunBoardCommand("加速度ロガーステータス 書込", pt => OmuronEnv.ReadWriteAccelLoggerStatus(pt, OmuronEnv.CMD_WRITE, v[0], v[1]), AccelStatusText);
        }

        //*** エラーステータス ***
        private void ErrorStatusReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("エラーステータス 読込", pt => OmuronEnv.ReadErrorStatus(pt), () =>
            {
                OmuronEnv.stReadErrorStatus d = OmuronEnv.ReadErrorStatusBuff;
                return OmuronEnv.TEMPE_STRING + " = " + d.TempeSensorError.ToString()
                    + "\r\n" + OmuronEnv.RHUM_STRING + " = " + d.RhumSensorError.ToString()
                    + "\r\n" + OmuronEnv.ALIGHT_STRING + " = " + d.AlightSensorError.ToString()
                    + "\r\n" + OmuronEnv.BPRESS_STRING + " = " + d.BpressSensorError.ToString()
                    + "\r\n" + OmuronEnv.SNOISE_STRING + " = " + d.SnoiseSensorError.ToString()
                    + "\r\n" + OmuronEnv.ACCEL_STRING + " = " + d.AccelSensorError.ToString()
                    + "\r\n" + OmuronEnv.ETVOC_STRING + " = " + d.EtvocSensorError.ToString()
                    + "\r\n" + OmuronEnv.ECO2_STRING + " = " + d.Eco2SensorError.ToString()
                    + "\r\n" + OmuronEnv.CPU_STRING + " = " + d.CpuError.ToString();
            });
        }

        //*** 設置姿勢 ***
        private void OrientationReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("設置姿勢 読込", pt => OmuronEnv.ReadMountingOrientation(pt),
                () => "設置姿勢 = " + OmuronEnv.ReadMountingOrientationBuff.MountingOrientation.ToString());
        }

        //*** デバイス情報 ***
        private void DeviceInfoReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("デバイス情報 読込", pt => OmuronEnv.ReadDeviceInformation(pt), () =>
            {
                OmuronEnv.stReadDeviceInformation d = OmuronEnv.ReadDeviceInformationBuff;
                return "型番 = " + d.strModelNumber.Trim('\0', ' ')
                    + "\r\nシリアルナンバー = " + d.strSerialNumber.Trim('\0', ' ')
                    + "\r\nファームウェアリビジョン = " + d.strFirmwareRevision.Trim('\0', ' ')
                    + "\r\nハードウェアリビジョン = " + d.strHardwareRevision.Trim('\0', ' ')
                    + "\r\nメーカー名 = " + d.strManufactureName.Trim('\0', ' ');
            });
        }

        //*** 最新データ ***
        private void LatestDataReadButton_Click(object sender, EventArgs e)
        {
            RunBoardCommand("最新データ 読込", pt => OmuronEnv.ReadLatestDataShort(pt), () =>
            {
                OmuronEnv.ConvertToUnitValueText(1);
                return "シーケンス番号 = " + OmuronEnv.ReadLatestDataShortBuff.SequenceNum.ToString()
                    + "\r\n" + OmuronEnv.TEMPE_STRING + " = " + OmuronEnv.TempeText[0]
                    + "\r\n" + OmuronEnv.RHUM_STRING + " = " + OmuronEnv.RhumText[0]
                    + "\r\n" + OmuronEnv.ALIGHT_STRING + " = " + OmuronEnv.AlightText[0]
                    + "\r\n" + OmuronEnv.BPRESS_STRING + " = " + OmuronEnv.BpressText[0]
                    + "\r\n" + OmuronEnv.SNOISE_STRING + " = " + OmuronEnv.SnoiseText[0]
                    + "\r\n" + OmuronEnv.ETVOC_STRING + " = " + OmuronEnv.EtvocText[0]
                    + "\r\n" + OmuronEnv.ECO2_STRING + " = " + OmuronEnv.Eco2Text[0]
                    + "\r\n" + OmuronEnv.DISCOM_STRING + " = " + OmuronEnv.DiscomText[0]
                    + "\r\n" + OmuronEnv.HSTROKE_STRING + " = " + OmuronEnv.HstrokeText[0];
            });
        }
    }
}
