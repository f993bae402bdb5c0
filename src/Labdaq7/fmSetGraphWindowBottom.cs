using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフX軸設定ダイアログ
    /// Edits the bottom axis (Bg*) of GraphCom.GraphConfig[gp, gr]: the axis type, the numeric
    /// scale with its unit, and the date-time step and label format. The date-time base (window
    /// position) is left to the time scroll. The channel group cg is also the MsrUnit unit group,
    /// as in GraphCtrl.
    /// </summary>
    public partial class fmSetGraphWindowBottom : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number
        int GChannelNo;                         // Channel group number (= unit group)

        public fmSetGraphWindowBottom(int gp, int gr, int cg)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
            GChannelNo = cg;
        }

        private void fmSetGraphWindowBottom_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            fmSetGraphWindowLeft.SetupEnumCombo(comboBoxType, typeof(GraphDef.enumGridType), grcon.BgType);
            fmSetGraphWindowLeft.SetupEnumCombo(comboBoxMode, typeof(GraphDef.enumGridMode), grcon.BgMode);
            textBoxLinearBaseValue.Text = grcon.BgLinearBaseValue.ToString();
            textBoxLinearDivValue.Text = grcon.BgLinearDivValue.ToString();
            numericUpDownLineaDrawDigits.Value = grcon.BgLineaDrawDigits;
            numericUpDownLogBaseValue.Value = grcon.BgLogBaseValue;
            fmSetGraphWindowLeft.SetupEnumCombo(comboBoxLogDrawStyle, typeof(GraphDef.enumLogDrawStyle), grcon.BgLogDrawStyle);
            fmSetGraphWindowLeft.SetupUnitCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol, grcon.BgUnit, grcon.BgUnitSymbol);

            // The list positions are the step and format numbers (0..21, 0..7).
            MyCsBase.GetDateTimeDivList(comboBoxDateTimeDiv);
            comboBoxDateTimeDiv.SelectedIndex = grcon.BgDateTimeDiv;
            MyCsBase.GetDateTimeFormatList(comboBoxDateTimeMode);
            comboBoxDateTimeMode.SelectedIndex = grcon.BgDateTimeMode;
        }

        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            fmSetGraphWindowLeft.SetupSymbolCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double baseValue, divValue;
            if (!fmSetGraphWindowLeft.GetLinearValue(textBoxLinearBaseValue, textBoxLinearDivValue, out baseValue, out divValue))
            {
                return;
            }

            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            grcon.BgType = (GraphDef.enumGridType)comboBoxType.SelectedItem;
            grcon.BgMode = (GraphDef.enumGridMode)comboBoxMode.SelectedItem;
            grcon.BgLinearBaseValue = baseValue;
            grcon.BgLinearDivValue = divValue;
            grcon.BgLineaDrawDigits = (int)numericUpDownLineaDrawDigits.Value;
            grcon.BgLogBaseValue = (int)numericUpDownLogBaseValue.Value;
            grcon.BgLogDrawStyle = (GraphDef.enumLogDrawStyle)comboBoxLogDrawStyle.SelectedItem;
            grcon.BgUnit = MsrUnit.GetUnitListIndex(comboBoxUnit);
            grcon.BgUnitSymbol = comboBoxUnitSymbol.SelectedIndex;
            grcon.BgDateTimeDiv = comboBoxDateTimeDiv.SelectedIndex;
            grcon.BgDateTimeMode = comboBoxDateTimeMode.SelectedIndex;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            DialogResult = DialogResult.OK;
        }
    }
}
