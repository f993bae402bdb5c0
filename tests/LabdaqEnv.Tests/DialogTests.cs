/*
 * Tests five graph-setting dialogs. Each test resets the static unit, channel and graph tables. It
 * then opens one dialog modally on the slot GraphConfig[GP, GR], sets the dialog's controls from
 * its Shown handler and clicks OK. Finally it reads the slot back. The edit runs inside the
 * dialog's own modal loop, so EditAndOk keeps any exception and checks it only after ShowDialog
 * has returned. This class does not derive from StandInTest, so these tests need no serial ports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GraphDef;
using Labdaq7;
using Xunit;

namespace LabdaqEnv.Tests
{
    // Each dialog is shown modally on GraphConfig[GP, GR] of channel group CG, its controls are
    // set once it is up, OK is clicked, and the config must hold the new values.
    public class DialogTests
    {
        /// <summary>
        /// These are fixed indices shared by every test. GP and GR index GraphConfig, and CG is
        /// passed to each dialog and is the first index of DataChannel and UnitConfig.
        /// </summary>
        private const int GP = 1, GR = 2, CG = 3;

        /// <summary>
        /// The ref return points at the array element itself, so a caller such as
        /// Config().DigitalValueOn = 1 changes the slot the dialog will read.
        /// </summary>
        private static ref stGraphConfig Config()
        {
            // The state is static, so each test resets it here first; otherwise units, channels
            // and graph settings left by an earlier test would still be in place.
            MsrUnit.Initial();
            MsrChannel.Initial();
            GraphCom.InitialGraphConfig(ref GraphCom.GraphConfig[GP, GR]);
            return ref GraphCom.GraphConfig[GP, GR];
        }

        /// <summary>
        /// Find with true also searches nested containers. If no control has the name, the [0]
        /// throws, which fails the test at that step.
        /// </summary>
        private static T Ctl<T>(Form fm, string name) where T : Control
        {
            return (T)fm.Controls.Find(name, true)[0];
        }

        private static void EditAndOk(Form fm, Action<Form> edit)
        {
            Exception err = null;
            // Shown is raised once the dialog is displayed and its modal loop is running, so the
            // edits go through live controls just as a user's would.
            fm.Shown += (s, e) =>
            {
                try
                {
                    edit(fm);
                    // If the OK handler accepts the input, the assertions after ShowDialog expect
                    // DialogResult OK.
                    Ctl<Button>(fm, "buttonOK").PerformClick();
                }
                catch (Exception ex)
                {
                    // An exception is kept rather than thrown so that it does not escape inside
                    // the modal loop; Assert.Null reports it once ShowDialog has returned.
                    err = ex;
                }
                // If the edit threw, or if OK left the result at something other than OK, the form
                // is closed here; otherwise ShowDialog would never return and the test would hang.
                if (fm.DialogResult != DialogResult.OK)
                {
                    fm.Close();
                }
            };
            DialogResult res = fm.ShowDialog();
            fm.Dispose();
            // This check comes before the result check, so an exception from the edit is reported
            // instead of only a wrong DialogResult.
            Assert.Null(err);
            Assert.Equal(DialogResult.OK, res);
        }

        private static void Num(Form fm, string name, int value)
        {
            // Value is a decimal and the int widens to it. A value outside the control's
            // Minimum..Maximum throws, so every number used must lie inside the range the dialog
            // sets.
            Ctl<NumericUpDown>(fm, name).Value = value;
        }

        // Channels 0..5 of CG are enabled; the check lists show only these, in channel order.
        private static void EnableChannels()
        {
            // All six channels are enabled and listed in channel order, so in the check lists
            // below an item's index equals its channel number.
            for (int ch = 0; ch < 6; ch++)
            {
                MsrChannel.DataChannel[CG, ch].Enable = true;
            }
        }

        /// <summary>
        /// Colours are compared through ToArgb, because Color equality also compares whether a
        /// colour is a named one, and a read-back colour could then differ from Color.Navy with the
        /// same ARGB.
        /// </summary>
        [Fact]
        public void BaseWritesColoursDivisionsLegendAndSpaces()
        {
            Config();
            EditAndOk(new fmSetGraphWindowBase(GP, GR), fm =>
            {
                Ctl<Button>(fm, "buttonBackColor").BackColor = Color.Navy;
                Ctl<Button>(fm, "buttonGridColor").BackColor = Color.Gray;
                Num(fm, "numericUpDownYDivNum", 8);
                Num(fm, "numericUpDownXDivNum", 6);
                Ctl<CheckBox>(fm, "checkBoxLegendEnable").Checked = false;
                Num(fm, "numericUpDownLegendSpace", 120);
                Num(fm, "numericUpDownTopSpace", 3);
                Num(fm, "numericUpDownBottomSpace", 4);
                Num(fm, "numericUpDownLeftSpace", 90);
                Num(fm, "numericUpDownRightSpace", 7);
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.Equal(Color.Navy.ToArgb(), g.BackColor.ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), g.GridColor.ToArgb());
            // The array comparison goes element by element, so the expected values follow the
            // field order listed in the second array.
            Assert.Equal(new[] { 8, 6, 120, 3, 4, 90, 7 },
                new[] { g.YDivNum, g.XDivNum, g.LegendSpace, g.TopSpace, g.BottomSpace, g.LeftSpace, g.RightSpace });
            Assert.False(g.LegendEnable);
        }

        [Fact]
        public void LeftWritesScaleAndChannelUnit()
        {
            // A channel unit lives in slot 100 + ch, listed as "105:..." (three digits).
            Config();
            // The unit is named before the dialog opens, so the unit combo lists it and the item
            // "105:温度" below can be selected.
            MsrUnit.UnitConfig[CG, 105].UnitName = "温度";
            MsrUnit.UnitConfig[CG, 105].SymbolName[0] = "degC";
            EditAndOk(new fmSetGraphWindowLeft(GP, GR, CG), fm =>
            {
                // The mode combo holds enumGridMode values themselves, so the enum value is what
                // gets selected.
                Ctl<ComboBox>(fm, "comboBoxMode").SelectedItem = enumGridMode.Log;
                Ctl<TextBox>(fm, "textBoxLinearBaseValue").Text = "-20";
                Ctl<TextBox>(fm, "textBoxLinearDivValue").Text = "2.5";
                Num(fm, "numericUpDownLineaDrawDigits", 2);
                Num(fm, "numericUpDownLogBaseValue", -3);
                Ctl<ComboBox>(fm, "comboBoxUnit").SelectedItem = "105:温度";
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.Equal(enumGridMode.Log, g.LgMode);
            Assert.Equal(-20.0, g.LgLinearBaseValue);
            Assert.Equal(2.5, g.LgLinearDivValue);
            Assert.Equal(2, g.LgLineaDrawDigits);
            Assert.Equal(-3, g.LgLogBaseValue);
            Assert.Equal(105, g.LgUnit);
            // The unit symbol is stored as an index: 0 refers to SymbolName[0], the "degC" set
            // above.
            Assert.Equal(0, g.LgUnitSymbol);
        }

        [Fact]
        public void RightWritesEnabledScaleAndUnitSymbol()
        {
            Config();
            EditAndOk(new fmSetGraphWindowRight(GP, GR, CG), fm =>
            {
                Ctl<CheckBox>(fm, "checkBoxEnabled").Checked = true;
                Ctl<TextBox>(fm, "textBoxLinearBaseValue").Text = "0.5";
                Ctl<TextBox>(fm, "textBoxLinearDivValue").Text = "0.25";
                Num(fm, "numericUpDownLineaDrawDigits", 3);
                // The item text is built from the name GetUnitName returns for this group, so the
                // test holds whatever that name is.
                Ctl<ComboBox>(fm, "comboBoxUnit").SelectedItem = "01:" + MsrUnit.GetUnitName(CG, MsrUnit.UT_AMP);
                Ctl<ComboBox>(fm, "comboBoxUnitSymbol").SelectedItem = "mA";
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.True(g.RgEnabled);
            Assert.Equal(0.5, g.RgLinearBaseValue);
            Assert.Equal(0.25, g.RgLinearDivValue);
            Assert.Equal(3, g.RgLineaDrawDigits);
            Assert.Equal(MsrUnit.UT_AMP, g.RgUnit);
            // The symbol is stored as an index, so it is turned back into text through
            // GetSymbolName before it is compared with "mA".
            Assert.Equal("mA", MsrUnit.GetSymbolName(CG, g.RgUnit, g.RgUnitSymbol));
        }

        [Fact]
        public void BottomWritesTypeScaleAndDateTimeStep()
        {
            Config();
            EditAndOk(new fmSetGraphWindowBottom(GP, GR, CG), fm =>
            {
                Ctl<ComboBox>(fm, "comboBoxType").SelectedItem = enumGridType.DateTime;
                Ctl<TextBox>(fm, "textBoxLinearDivValue").Text = "10";
                // The bottom-axis unit is never chosen in this test; the assertions show that it
                // ends up as UT_TIME, the unit whose symbol list holds "msec".
                Ctl<ComboBox>(fm, "comboBoxUnitSymbol").SelectedItem = "msec";
                // These combo indices are stored unchanged as BgDateTimeDiv and BgDateTimeMode.
                Ctl<ComboBox>(fm, "comboBoxDateTimeDiv").SelectedIndex = 5;
                Ctl<ComboBox>(fm, "comboBoxDateTimeMode").SelectedIndex = 1;
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.Equal(enumGridType.DateTime, g.BgType);
            Assert.Equal(10.0, g.BgLinearDivValue);
            Assert.Equal(MsrUnit.UT_TIME, g.BgUnit);
            Assert.Equal("msec", MsrUnit.GetSymbolName(CG, g.BgUnit, g.BgUnitSymbol));
            Assert.Equal(5, g.BgDateTimeDiv);
            Assert.Equal(1, g.BgDateTimeMode);
        }

        [Fact]
        public void ChannelWritesChannelListAndLineDrawByPosition()
        {
            // Drawn before: channel 0 (red). After: channels 2 and 4; channel 2 keeps the entry
            // of its own number (green), channel 4 is set to orange, width 3.
            Config();
            EnableChannels();
            EditAndOk(new fmSetGraphChannel(GP, GR, CG), fm =>
            {
                CheckedListBox lst = Ctl<CheckedListBox>(fm, "checkedListBoxChannel");
                lst.SetItemChecked(0, false);
                lst.SetItemChecked(2, true);
                lst.SetItemChecked(4, true);
                // Selecting item 4 makes the colour and size edits below apply to channel 4's draw
                // entry.
                lst.SelectedIndex = 4;
                Ctl<Button>(fm, "buttonLineColor").BackColor = Color.Orange;
                Num(fm, "numericUpDownLineSize", 3);
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.Equal(2, g.LgYChannelNum);
            // Drawn channels are packed in list order: entry 0 is channel 2 and entry 1 is channel
            // 4, and the LChannnelDraw entries follow the same positions.
            Assert.Equal(new[] { 2, 4 }, new[] { g.LgYChannel[0], g.LgYChannel[1] });
            Assert.Equal(Color.Green.ToArgb(), g.LChannnelDraw[0].LineColor.ToArgb());
            Assert.Equal(1, g.LChannnelDraw[0].LineSize);
            Assert.Equal(Color.Orange.ToArgb(), g.LChannnelDraw[1].LineColor.ToArgb());
            Assert.Equal(3, g.LChannnelDraw[1].LineSize);
        }

        [Fact]
        public void DigitalWritesChannelsFontSizesColoursAndColumns()
        {
            // Starting from 1 means the 0 asserted later can only come from unchecking the box.
            Config().DigitalValueOn = 1;
            EnableChannels();
            EditAndOk(new fmSetDigitalWindow(GP, GR, CG), fm =>
            {
                CheckedListBox lst = Ctl<CheckedListBox>(fm, "checkedListBoxChannel");
                // Items 0..3 are channels 0..3, so the drawn list must be exactly those four, in
                // that order.
                for (int i = 0; i < 4; i++)
                {
                    lst.SetItemChecked(i, true);
                }
                Ctl<CheckBox>(fm, "checkBoxDigitalValueOn").Checked = false;
                Num(fm, "numericUpDownMarkerSize", 14);
                Num(fm, "numericUpDownLineSize", 20);
                Ctl<Button>(fm, "buttonMarkerColor").BackColor = Color.White;
                Ctl<Button>(fm, "buttonLineColor").BackColor = Color.Yellow;
                Ctl<Button>(fm, "buttonBackColor").BackColor = Color.Black;
                Num(fm, "numericUpDownXDivNum", 2);
            });
            stGraphConfig g = GraphCom.GraphConfig[GP, GR];
            Assert.Equal(4, g.LgYChannelNum);
            Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { g.LgYChannel[0], g.LgYChannel[1], g.LgYChannel[2], g.LgYChannel[3] });
            Assert.Equal(0, g.DigitalValueOn);
            // The marker and line settings are checked on draw entry 0 only.
            Assert.Equal(14, g.LChannnelDraw[0].MarkerSize);
            Assert.Equal(20, g.LChannnelDraw[0].LineSize);
            Assert.Equal(Color.White.ToArgb(), g.LChannnelDraw[0].MarkerColor.ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), g.LChannnelDraw[0].LineColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), g.BackColor.ToArgb());
            Assert.Equal(2, g.XDivNum);
        }
    }
}
