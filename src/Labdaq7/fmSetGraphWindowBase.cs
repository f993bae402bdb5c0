using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフ基本設定ダイアログ
    /// Edits the colours, divisions, legend and margins of GraphCom.GraphConfig[gp, gr].
    /// </summary>
    public partial class fmSetGraphWindowBase : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number

        public fmSetGraphWindowBase(int gp, int gr)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
        }

        // GraphCtrl pushes its local copy to GraphCom after the dialog is made, so the fields are
        // read at Load, not in the constructor.
        private void fmSetGraphWindowBase_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            buttonBackColor.BackColor = grcon.BackColor;
            buttonGridColor.BackColor = grcon.GridColor;
            numericUpDownYDivNum.Value = grcon.YDivNum;
            numericUpDownXDivNum.Value = grcon.XDivNum;
            checkBoxLegendEnable.Checked = grcon.LegendEnable;
            numericUpDownLegendSpace.Value = grcon.LegendSpace;
            numericUpDownTopSpace.Value = grcon.TopSpace;
            numericUpDownBottomSpace.Value = grcon.BottomSpace;
            numericUpDownLeftSpace.Value = grcon.LeftSpace;
            numericUpDownRightSpace.Value = grcon.RightSpace;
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

            grcon.BackColor = buttonBackColor.BackColor;
            grcon.GridColor = buttonGridColor.BackColor;
            grcon.YDivNum = (int)numericUpDownYDivNum.Value;
            grcon.XDivNum = (int)numericUpDownXDivNum.Value;
            grcon.LegendEnable = checkBoxLegendEnable.Checked;
            grcon.LegendSpace = (int)numericUpDownLegendSpace.Value;
            grcon.TopSpace = (int)numericUpDownTopSpace.Value;
            grcon.BottomSpace = (int)numericUpDownBottomSpace.Value;
            grcon.LeftSpace = (int)numericUpDownLeftSpace.Value;
            grcon.RightSpace = (int)numericUpDownRightSpace.Value;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            DialogResult = DialogResult.OK;
        }
    }
}
