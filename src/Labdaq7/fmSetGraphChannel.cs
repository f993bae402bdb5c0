/*
 * Lets the user choose which channels of one group the left axis draws and give each a line colour
 * and width. Load fills per-data-channel colour and width arrays from the config and checks the
 * channels drawn now. Changing the list selection stores the shown channel's values and loads the
 * next one's into the colour button and width box. OK writes the checked channels, in list order,
 * into LgYChannel with matching LChannnelDraw entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフｙチャンネル表示設定ダイアログ
    /// Edits which channels of group cg the left axis draws (LgYChannelNum, LgYChannel[]) and
    /// their line colour and width (LChannnelDraw[k], k = position in LgYChannel) in
    /// GraphCom.GraphConfig[gp, gr].
    /// </summary>
    public partial class fmSetGraphChannel : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number
        int GChannelNo;                         // Channel group number

        // 線の色と太さ（データチャンネルごと）。OKで表示順の位置 k に移す。
        Color[] LineColor = new Color[MsrChannel.DATA_CHANNEL_MAX];
        int[] LineSize = new int[MsrChannel.DATA_CHANNEL_MAX];
        /// <summary>
        /// Stays -1 until the first selection, so the first SaveChannelDraw call writes nothing
        /// over the values loaded at Load.
        /// </summary>
        int CurChannel = -1;                    // 色と太さを表示中のチャンネル

        public fmSetGraphChannel(int gp, int gr, int cg)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
            GChannelNo = cg;
        }

        // GraphCtrl makes this dialog before it knows whether to show it, so the fields are read
        // at Load.
        private void fmSetGraphChannel_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];
            int ch, k;

            // A channel not drawn now takes the entry of its own number, the pairing
            // InitialGraphConfig starts with (graph channel i = data channel i).
            for (ch = 0; ch < MsrChannel.DATA_CHANNEL_MAX; ch++)
            {
                // Clamps to the last draw entry when LChannnelDraw is shorter than
                // DATA_CHANNEL_MAX; with 8 entries, channel 10 takes entry 7.
                k = Math.Min(ch, grcon.LChannnelDraw.Length - 1);
                LineColor[ch] = grcon.LChannnelDraw[k].LineColor;
                LineSize[ch] = grcon.LChannnelDraw[k].LineSize;
            }
            // Channels drawn now take the entry at their display position instead; with LgYChannel
            // = {5, 2}, channel 5 gets entry 0 and channel 2 gets entry 1.
            for (k = 0; k < grcon.LgYChannelNum; k++)
            {
                ch = grcon.LgYChannel[k];
                LineColor[ch] = grcon.LChannnelDraw[k].LineColor;
                LineSize[ch] = grcon.LChannnelDraw[k].LineSize;
            }

            SetupChannelCheckList(GChannelNo, checkedListBoxChannel, grcon);
            if (checkedListBoxChannel.Items.Count > 0)
            {
                // Selecting an item fires SelectedIndexChanged, which loads that channel's colour
                // and width. With an empty list, CurChannel stays -1 and nothing is saved back.
                checkedListBoxChannel.SelectedIndex = 0;
            }
        }

        // チャンネルの一覧を作り、左軸に表示中のチャンネルをチェックする (fmSetDigitalWindow も使う)
        internal static void SetupChannelCheckList(int cg, CheckedListBox lst, GraphDef.stGraphConfig grcon)
        {
            MsrChannel.SetupChannelCheckList(cg, lst, true);
            for (int i = 0; i < lst.Items.Count; i++)
            {
                // Only the first LgYChannelNum entries are searched, so values past the count
                // check nothing.
                if (Array.IndexOf(grcon.LgYChannel, GetChannel(lst, i), 0, grcon.LgYChannelNum) >= 0)
                {
                    lst.SetItemChecked(i, true);
                }
            }
        }

        // リストの項目のチャンネル番号（項目は1始まり3桁の番号で始まる）
        internal static int GetChannel(CheckedListBox lst, int index)
        {
            // An item starting "003" gives data channel 2.
            return MyCsBase.StrToInt(lst.Items[index].ToString().Substring(0, 3)) - 1;
        }

        private int GetChannel(int index)
        {
            return GetChannel(checkedListBoxChannel, index);
        }

        // 表示中の色と太さを保存
        private void SaveChannelDraw()
        {
            if (CurChannel >= 0)
            {
                LineColor[CurChannel] = buttonLineColor.BackColor;
                LineSize[CurChannel] = (int)numericUpDownLineSize.Value;
            }
        }

        private void checkedListBoxChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkedListBoxChannel.SelectedIndex < 0)
            {
                return;
            }
            // Must run before CurChannel changes, or edits to the previous channel are lost.
            SaveChannelDraw();
            CurChannel = GetChannel(checkedListBoxChannel.SelectedIndex);
            buttonLineColor.BackColor = LineColor[CurChannel];
            numericUpDownLineSize.Value = LineSize[CurChannel];
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            colorDialog1.Color = btn.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                btn.BackColor = colorDialog1.Color;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            // Returns before anything is saved, leaving the config unchanged and the dialog open.
            if (checkedListBoxChannel.CheckedIndices.Count > grcon.LgYChannel.Length)
            {
                MessageBox.Show("表示できるチャンネルは" + grcon.LgYChannel.Length + "個までです。");
                return;
            }
            // The channel still shown has not passed through SelectedIndexChanged, so its edits
            // are stored here.
            SaveChannelDraw();

            int k = 0;
            // CheckedIndices ascends by list position, so display order follows the list and not
            // the order of checking.
            foreach (int i in checkedListBoxChannel.CheckedIndices)
            {
                int ch = GetChannel(i);
                grcon.LgYChannel[k] = ch;
                // Values are copied only for checked channels; edits made to unchecked ones are
                // dropped.
                grcon.LChannnelDraw[k].LineColor = LineColor[ch];
                grcon.LChannnelDraw[k].LineSize = LineSize[ch];
                k++;
            }
            grcon.LgYChannelNum = k;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
