/*
 * Dialog that edits the right Y-axis settings of one graph, including whether that axis is used at
 * all. It follows the left-axis dialog step for step and reuses its static helpers. It reads
 * GraphCom.GraphConfig at Load and writes the Rg fields back on OK.
 */
using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフY軸（右）設定ダイアログ
    /// Edits the right axis (RgEnabled, Rg*) of GraphCom.GraphConfig[gp, gr]. The channel group cg
    /// is also the MsrUnit unit group, as in GraphCtrl.
    /// </summary>
    public partial class fmSetGraphWindowRight : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number
        int GChannelNo;                         // Channel group number (= unit group)

        public fmSetGraphWindowRight(int gp, int gr, int cg)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
            GChannelNo = cg;
        }

        private void fmSetGraphWindowRight_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            checkBoxEnabled.Checked = grcon.RgEnabled;
            fmSetGraphWindowLeft.SetupEnumCombo(comboBoxMode, typeof(GraphDef.enumGridMode), grcon.RgMode);
            textBoxLinearBaseValue.Text = grcon.RgLinearBaseValue.ToString();
            textBoxLinearDivValue.Text = grcon.RgLinearDivValue.ToString();
            // The designer limits digits to 0–15 and the log exponent to -50–50; a stored value
            // outside these ranges makes the Value setter throw.
            numericUpDownLineaDrawDigits.Value = grcon.RgLineaDrawDigits;
            numericUpDownLogBaseValue.Value = grcon.RgLogBaseValue;
            fmSetGraphWindowLeft.SetupEnumCombo(comboBoxLogDrawStyle, typeof(GraphDef.enumLogDrawStyle), grcon.RgLogDrawStyle);
            fmSetGraphWindowLeft.SetupUnitCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol, grcon.RgUnit, grcon.RgUnitSymbol);
        }

        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the symbol list and selects the default symbol of the newly chosen unit.
            fmSetGraphWindowLeft.SetupSymbolCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double baseValue, divValue;
            // Same validation as the left axis: both values must parse and divValue must be above
            // zero, or else the dialog stays open.
            if (!fmSetGraphWindowLeft.GetLinearValue(textBoxLinearBaseValue, textBoxLinearDivValue, out baseValue, out divValue))
            {
                return;
            }

            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            // Every Rg field is saved even when the axis is unchecked, so the scale and unit
            // settings survive unchecking the axis.
            grcon.RgEnabled = checkBoxEnabled.Checked;
            grcon.RgMode = (GraphDef.enumGridMode)comboBoxMode.SelectedItem;
            grcon.RgLinearBaseValue = baseValue;
            grcon.RgLinearDivValue = divValue;
            grcon.RgLineaDrawDigits = (int)numericUpDownLineaDrawDigits.Value;
            grcon.RgLogBaseValue = (int)numericUpDownLogBaseValue.Value;
            grcon.RgLogDrawStyle = (GraphDef.enumLogDrawStyle)comboBoxLogDrawStyle.SelectedItem;
            grcon.RgUnit = MsrUnit.GetUnitListIndex(comboBoxUnit);
            grcon.RgUnitSymbol = comboBoxUnitSymbol.SelectedIndex;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            DialogResult = DialogResult.OK;
        }
    }
}
