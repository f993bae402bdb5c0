using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// デジタル表示設定ダイアログ
    /// Edits the digital-value panel (GPanelCtrl2) config GraphCom.GraphConfig[gp, gr]: the
    /// channels of group cg it lists, automatic or fixed font sizes (LChannnelDraw[0].MarkerSize
    /// for names and units, LineSize for values), the colours (MarkerColor for names, units and
    /// lines, LineColor for values, BackColor) and the number of columns (XDivNum).
    /// </summary>
    public partial class fmSetDigitalWindow : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number
        int GChannelNo;                         // Channel group number

        public fmSetDigitalWindow(int gp, int gr, int cg)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
            GChannelNo = cg;
        }

        // GPanelCtrl2 pushes its local copy to GraphCom after the dialog is made, so the fields
        // are read at Load.
        private void fmSetDigitalWindow_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            fmSetGraphChannel.SetupChannelCheckList(GChannelNo, checkedListBoxChannel, grcon);

            checkBoxDigitalValueOn.Checked = (grcon.DigitalValueOn == 1);
            numericUpDownMarkerSize.Value = grcon.LChannnelDraw[0].MarkerSize;
            numericUpDownLineSize.Value = grcon.LChannnelDraw[0].LineSize;
            buttonMarkerColor.BackColor = grcon.LChannnelDraw[0].MarkerColor;
            buttonLineColor.BackColor = grcon.LChannnelDraw[0].LineColor;
            buttonBackColor.BackColor = grcon.BackColor;
            numericUpDownXDivNum.Value = grcon.XDivNum;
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
            int num = checkedListBoxChannel.CheckedIndices.Count;

            if (num > grcon.LgYChannel.Length)
            {
                MessageBox.Show("表示できるチャンネルは" + grcon.LgYChannel.Length + "個までです。");
                return;
            }

            int k = 0;
            foreach (int i in checkedListBoxChannel.CheckedIndices)
            {
                grcon.LgYChannel[k] = fmSetGraphChannel.GetChannel(checkedListBoxChannel, i);
                k++;
            }
            grcon.LgYChannelNum = k;

            grcon.DigitalValueOn = checkBoxDigitalValueOn.Checked ? 1 : 0;
            grcon.LChannnelDraw[0].MarkerSize = (int)numericUpDownMarkerSize.Value;
            grcon.LChannnelDraw[0].LineSize = (int)numericUpDownLineSize.Value;
            grcon.LChannnelDraw[0].MarkerColor = buttonMarkerColor.BackColor;
            grcon.LChannnelDraw[0].LineColor = buttonLineColor.BackColor;
            grcon.BackColor = buttonBackColor.BackColor;
            grcon.XDivNum = (int)numericUpDownXDivNum.Value;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            DialogResult = DialogResult.OK;
        }
    }
}
