/*
 * Drives the main window and its dialogs through Harness against a freshly reset database, and
 * checks what each dialog shows and what it leaves in the registry, the database and the grid.
 * Each test resets, opens the main window and answers a modal dialog in a callback that reads and
 * sets its controls by name before pressing a button. The tests cover, in turn, the parameters
 * dialog for two users, the product filter with its key checks, and the bar-code list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sirius;
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ParametersAreSavedAndTheMainWindowSwitchesItsMode()
        {
            Harness.Reset();
            // A row already holds -5, so the row of saved parameters checked below is expected at
            // -6.
            Harness.Sql("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu) VALUES (-5, 1, 1)");
            Harness.Key("Parametry").SetValue("ExportFile", "eksport.xml");
            string shownFile = null;
            bool modeEnabled = false;
            using (var main = Harness.Open("Szef"))
            {
                main.Click("MnParametryClick", form =>
                {
                    shownFile = Harness.Find<TextBox>(form, "txtExportFile").Text;
                    modeEnabled = Harness.Find<GroupBox>(form, "gbMode").Enabled;
                    Harness.Find<TextBox>(form, "txtImportFile").Text = "import.xml";
                    Harness.Find<RadioButton>(form, "rbImport").Checked = true;
                    Harness.Find<CheckBox>(form, "checkPLU").Checked = true;
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                Assert.Equal("eksport.xml", shownFile);
                Assert.True(modeEnabled);
                Assert.Equal("import.xml", Harness.Key("Parametry").GetValue("ImportFile"));
                Assert.Equal("-6 -6 -6 1 1", Harness.Sql("SELECT adr_Id || ' ' || adr_IdObiektu || ' ' || adr_TypAdresu || ' ' || adr_Skrytka || ' ' || adr_Poczta FROM adr__Ewid WHERE adr_Symbol = 'ExpImpCodeBars'"));
                // Saving with import chosen is expected to switch the open window at once: a new
                // title, an empty grid and an ArrowColumn as the first column style.
                Assert.Equal("Import kodów kreskowych towarów", main.Form.Text);
                Assert.Equal(0, main.Grid.Count);
                Assert.IsType<ArrowColumn>(main.Grid.TableStyles[0].GridColumnStyles[0]);
            }

            bool importShown = false;
            // A second user: the mode group is expected to be disabled, while the import mode and
            // PLU choice saved by the first user still show.
            using (var main = Harness.Open("Kasjer"))
            {
                main.Click("MnParametryClick", form =>
                {
                    modeEnabled = Harness.Find<GroupBox>(form, "gbMode").Enabled;
                    importShown = Harness.Find<RadioButton>(form, "rbImport").Checked && Harness.Find<CheckBox>(form, "checkPLU").Checked;
                    Harness.Find<CheckBox>(form, "checkPLU").Checked = false;
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                Assert.False(modeEnabled);
                Assert.True(importShown);
                // string_agg over every matching row proves a single row remains; unticking
                // checkPLU is expected to turn only its last field from 1 to 0.
                Assert.Equal("-6 1 0", Harness.Sql("SELECT string_agg(adr_Id || ' ' || adr_Skrytka || ' ' || adr_Poczta, ';') FROM adr__Ewid WHERE adr_Symbol = 'ExpImpCodeBars'"));
            }
        }

        /// <summary>
        /// Single throws when no item, or more than one, has the text, so a misspelt choice fails
        /// the test here.
        /// </summary>
        static void Choose(ComboBox combo, string text)
        {
            combo.SelectedItem = combo.Items.Cast<ComboItem>().Single(item => item.Text == text);
        }

        /// <summary>
        /// a key typed into the box: true when the box refuses it
        /// </summary>
        static bool KeyPress(TextBox box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // OnKeyPress is protected, so it is called by reflection; it raises KeyPress, which
            // runs the handlers the designer attached, and a handler that sets Handled refuses the
            // key.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return e.Handled;
        }

        [Fact]
        public void TheFilterNarrowsTheListAndClearsTheTicks()
        {
            Harness.Reset();
            string keptGroup = null;
            using (var main = Harness.Open())
            {
                // Every row is ticked first so that the filter can be shown to clear the ticks.
                main.Call("MnZaznaczWszystkieClick", null, null);
                // the current row lies below the rows that the filter leaves: as the list shrinks
                // the grid moves its current cell and paints at once, before it counts the rows again
                main.Grid.CurrentRowIndex = 3;
                EventHandler paint = delegate
                {
                    using (Bitmap bitmap = new Bitmap(main.Grid.Width, main.Grid.Height))
                        main.Grid.DrawToBitmap(bitmap, main.Grid.ClientRectangle);
                };
                main.Grid.CurrentCellChanged += paint;
                main.Click("MnFilterClick", form =>
                {
                    Choose(Harness.Find<ComboBox>(form, "cmbGrupa"), "Nabiał");
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                main.Grid.CurrentCellChanged -= paint;
                Assert.True(main.Form.Visible);
                Assert.Equal(new[] { "ZESTAW", "MLEKO" }, main.Column("w_Symbol"));
                // #SelTowId is a temporary table, visible only in its own session, so it is
                // counted over the window's own connection.
                Assert.Equal(0L, Harness.Scalar(main.Connection, "SELECT COUNT(*) FROM #SelTowId"));

                main.Click("MnFilterClick", form =>
                {
                    // Read before anything changes: the dialog is expected to reopen with the
                    // group chosen last time.
                    keptGroup = Harness.Find<ComboBox>(form, "cmbGrupa").Text;
                    Choose(Harness.Find<ComboBox>(form, "cmbGrupa"), "<wszystkie>");
                    Choose(Harness.Find<ComboBox>(form, "cmbCecha"), "<bez cechy>");
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                Assert.Equal("Nabiał", keptGroup);
                Assert.Equal(new[] { "TRANSPORT" }, main.Column("w_Symbol"));

                bool[] refused = null;
                main.Click("MnFilterClick", form =>
                {
                    // Each box gets the same four keys in order, so the eight results read %, ', [
                    // and a for txtSymbol, then the same for txtNazwa; only the letter gets
                    // through.
                    refused = new[] { "txtSymbol", "txtNazwa" }.SelectMany(box => "%'[a".Select(key => KeyPress(Harness.Find<TextBox>(form, box), key))).ToArray();
                    Choose(Harness.Find<ComboBox>(form, "cmbCecha"), "Ekologiczny");
                    Harness.Find<TextBox>(form, "txtSymbol").Text = "KRZ";
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                Assert.Equal(new[] { "SKRZYNKA" }, main.Column("w_Symbol"));
                Assert.Equal(new[] { true, true, true, false, true, true, true, false }, refused);

                main.Call("MnDeleteFilterClick", null, null);
                Assert.Equal(4, main.Grid.Count);

                // a wildcard or bracket, typed or pasted, is matched as a plain character
                Harness.Sql("INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (7, 1, 'KABEL', 'Kabel 3*1,5 [m]')");
                // The list is read again, so the product inserted straight into the database
                // appears.
                main.Menu("mnOdswiez").PerformClick();
                main.Click("MnFilterClick", form =>
                {
                    Harness.Find<TextBox>(form, "txtNazwa").Text = "3*1,5 [";
                    Harness.Find<Button>(form, "cmdOK").PerformClick();
                });
                Assert.Equal(new[] { "KABEL" }, main.Column("w_Symbol"));
            }
        }

        [Fact]
        public void F3ShowsTheCurrentProductsCodesTheMainOneFirst()
        {
            Harness.Reset();
            string[] codes = null;
            using (var main = Harness.Open())
            {
                main.Grid.CurrentRowIndex = 2;
                Harness.Modal(() => main.Menu("mnKodyKreskowe").PerformClick(), form =>
                {
                    codes = Harness.Find<ListView>(form, "lvKody").Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text).ToArray();
                    Harness.Find<Button>(form, "cmdZamknij").PerformClick();
                });
            }
            // The main code comes first and the additional ones follow in ascending order, as the
            // dialog's query sorts them.
            Assert.Equal(new[] { "5900001000011 podstawowy", "2000000000011 dodatkowy", "2000000000028 dodatkowy" }, codes);
        }
    }
}
