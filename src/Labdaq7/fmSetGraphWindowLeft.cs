/*
 * Dialog that edits the left Y-axis scale of one graph, and also holds the static helpers shared
 * by the left, right and bottom axis dialogs. The constructor only stores the panel, graph and
 * channel-group indices. Load copies GraphCom.GraphConfig at those indices into the controls. OK
 * validates the linear values, copies every control into the Lg fields and stores the record back
 * at the same index. Changing the unit combo refills the symbol combo for that unit.
 */
using System;
using System.Windows.Forms;

namespace Labdaq7
{
    /// <summary>
    /// グラフY軸（左）設定ダイアログ
    /// Edits the left axis (Lg*) of GraphCom.GraphConfig[gp, gr]. The channel group cg is also
    /// the MsrUnit unit group, as in GraphCtrl.
    /// </summary>
    public partial class fmSetGraphWindowLeft : Form
    {
        int GPanelNo;                           // Panel number
        int GraphNo;                            // Graph number
        int GChannelNo;                         // Channel group number (= unit group)

        public fmSetGraphWindowLeft(int gp, int gr, int cg)
        {
            InitializeComponent();

            GPanelNo = gp;
            GraphNo = gr;
            GChannelNo = cg;
        }

        // GraphCtrl pushes its local copy to GraphCom after the dialog is made, so the fields are
        // read at Load, not in the constructor.
        private void fmSetGraphWindowLeft_Load(object sender, EventArgs e)
        {
            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            SetupEnumCombo(comboBoxMode, typeof(GraphDef.enumGridMode), grcon.LgMode);
            textBoxLinearBaseValue.Text = grcon.LgLinearBaseValue.ToString();
            textBoxLinearDivValue.Text = grcon.LgLinearDivValue.ToString();
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored digits or log
            // exponent fall outside the control's Minimum/Maximum.
            numericUpDownLineaDrawDigits.Value = grcon.LgLineaDrawDigits;
            numericUpDownLogBaseValue.Value = grcon.LgLogBaseValue;
            SetupEnumCombo(comboBoxLogDrawStyle, typeof(GraphDef.enumLogDrawStyle), grcon.LgLogDrawStyle);
            SetupUnitCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol, grcon.LgUnit, grcon.LgUnitSymbol);
        }

        private void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupSymbolCombo(GChannelNo, comboBoxUnit, comboBoxUnitSymbol);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double baseValue, divValue;
            // On bad input the handler returns before touching GraphConfig and without setting
            // DialogResult, so the dialog stays open and nothing is saved.
            if (!GetLinearValue(textBoxLinearBaseValue, textBoxLinearDivValue, out baseValue, out divValue))
            {
                return;
            }

            GraphDef.stGraphConfig grcon = GraphCom.GraphConfig[GPanelNo, GraphNo];

            grcon.LgMode = (GraphDef.enumGridMode)comboBoxMode.SelectedItem;
            grcon.LgLinearBaseValue = baseValue;
            grcon.LgLinearDivValue = divValue;
            grcon.LgLineaDrawDigits = (int)numericUpDownLineaDrawDigits.Value;
            grcon.LgLogBaseValue = (int)numericUpDownLogBaseValue.Value;
            grcon.LgLogDrawStyle = (GraphDef.enumLogDrawStyle)comboBoxLogDrawStyle.SelectedItem;
            grcon.LgUnit = MsrUnit.GetUnitListIndex(comboBoxUnit);
            grcon.LgUnitSymbol = comboBoxUnitSymbol.SelectedIndex;

            GraphCom.GraphConfig[GPanelNo, GraphNo] = grcon;
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        //---------------------------------------------------------------------------------
        // 軸設定ダイアログ（左・右・下）共通

        // コンボボックスに列挙値を並べて選択を合わせる（同じ値の別名は1つにする）
        internal static void SetupEnumCombo(ComboBox lst, Type enumType, object value)
        {
            lst.Items.Clear();
            foreach (object v in Enum.GetValues(enumType))
            {
                // Items.Contains compares boxed enum values by value, so two names with the same
                // number add a single entry; for example, if A = 1 and B = 1, only one of them is
                // listed.
                if (!lst.Items.Contains(v))
                {
                    lst.Items.Add(v);
                }
            }
            lst.SelectedItem = value;
        }

        // 単位リストと単位記号リストを設定
        internal static void SetupUnitCombo(int ugrp, ComboBox lstUnit, ComboBox lstSymbol, int unit, int symbol)
        {
            MsrUnit.GetUnitList(ugrp, lstUnit);
            MsrUnit.SetUnitListIndex(lstUnit, unit);
            // Selecting the unit has filled the symbol list (SetupSymbolCombo).
            if (symbol >= 0 && symbol < lstSymbol.Items.Count)
            {
                lstSymbol.SelectedIndex = symbol;
            }
        }

        // 選んだ単位の記号リストを設定（基準単位を選ぶ）
        internal static void SetupSymbolCombo(int ugrp, ComboBox lstUnit, ComboBox lstSymbol)
        {
            int unit = MsrUnit.GetUnitListIndex(lstUnit);
            MsrUnit.GetSymbolList(ugrp, unit, lstSymbol);
            // Every unit change resets the symbol to that unit's default, discarding the previous
            // symbol choice.
            lstSymbol.SelectedIndex = MsrUnit.GetDefaultSymbolNo(ugrp, unit);
        }

        // リニア目盛の基準値と1目盛の値を読む（1目盛の値は正）
        internal static bool GetLinearValue(TextBox txtBase, TextBox txtDiv, out double baseValue, out double divValue)
        {
            // Assigned up front because || short-circuits: if the base text fails to parse, the
            // second TryParse never runs, and divValue would otherwise be unassigned on return.
            divValue = 0.0;
            // For example, base "-5" with div "0.5" passes, while div "0" or "abc" shows the
            // message and returns false.
            if (!Double.TryParse(txtBase.Text, out baseValue) || !Double.TryParse(txtDiv.Text, out divValue)
                || divValue <= 0.0)
            {
                MessageBox.Show("基準値と1目盛の値（0より大きい値）を数値で入力してください。");
                return false;
            }
            return true;
        }
    }
}
