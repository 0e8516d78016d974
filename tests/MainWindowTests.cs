/*
 * Checks frmMain's product list through Main: what export and import mode show, ticking by mouse,
 * Space and the select-all menus, sorting by menu and by column header, and refresh. Each tick is
 * checked in two places, in the grid's own table (Ticked) and in the SelTowId table on the
 * window's session (Selected), and the two must agree. Every test reloads the database first,
 * because earlier tests change rows, ticks and registry settings.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sirius;
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ExportModeListsTheProductsThatAreNeitherBlockedNorDeleted()
        {
            Harness.Reset();
            using (var main = Harness.Open("Szef"))
            {
                // JOGURT and SER in the database are missing from the list.
                Assert.Equal(new[] { "ZESTAW", "SKRZYNKA", "MLEKO", "TRANSPORT" }, main.Column("w_Symbol"));
                Assert.Equal(new[] { "K", "O", "T", "U" }, main.Column("w_Rodzaj"));
                Assert.Equal(new[] { "Nabiał", "Opakowania", "Nabiał", "" }, main.Column("w_Grupa"));
                // Only MLEKO has a PLU; the other rows show an empty string.
                Assert.Equal(new[] { "", "", "101", "" }, main.Column("w_PLU"));
                Assert.Equal("Eksport kodów kreskowych towarów", main.Form.Text);
                Assert.True(main.Menu("mnEksport").Available && main.Menu("mnOdswiez").Available);
                Assert.False(main.Menu("mnImport").Available);
                // In export mode, the first column is the bool tick column.
                Assert.IsType<DataGridBoolColumn>(main.Grid.TableStyles[0].GridColumnStyles[0]);
                Assert.True((bool)main.Get("m_bIsBoss") && (bool)main.Get("m_bCanEdit"));
            }
        }

        [Fact]
        public void ImportModeShowsAnEmptyListWithTheArrowColumn()
        {
            Harness.Reset();
            // '1' in adr_Skrytka selects import mode, just as Mode(true, false) does.
            Harness.Sql("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Skrytka, adr_Poczta) VALUES (-1, -1, -1, 'ExpImpCodeBars', '1', '0')");
            using (var main = Harness.Open("Kasjer"))
            {
                // The import list stays empty until a file is imported.
                Assert.Equal(0, main.Grid.Count);
                Assert.Equal("Import kodów kreskowych towarów", main.Form.Text);
                Assert.True(main.Menu("mnImport").Available);
                Assert.False(main.Menu("mnEksport").Available || main.Menu("mnOdswiez").Available);
                Assert.IsType<ArrowColumn>(main.Grid.TableStyles[0].GridColumnStyles[0]);
                Assert.False((bool)main.Get("m_bIsBoss") || (bool)main.Get("m_bCanEdit"));
                // the import list has no PLU column to sort by
                main.Menu("mnPLU").PerformClick();
                Assert.True(main.Menu("mnPLU").Checked);
            }
        }

        static string[] Ticked(Main main)
        {
            // a tick set through the view may still be an edit in progress: the Default version holds it
            return main.Grid.dataView.Table.Rows.Cast<DataRow>().Where(row => (int)row["w_IsSelect", DataRowVersion.Default] == 1)
                .Select(row => row["w_Symbol"].ToString()).OrderBy(symbol => symbol).ToArray();
        }

        static string[] Selected(Main main)
        {
            // string_agg returns the symbols in order; with no ticks, the result would split into
            // a single empty string, so the empty case is checked with COUNT instead.
            return Harness.Scalar(main.Connection, "SELECT string_agg(tw_Symbol, ',' ORDER BY tw_Symbol) FROM tw__Towar INNER JOIN SelTowId ON tw_Id = w_Id").ToString().Split(',');
        }

        [Fact]
        public void AClickOnTheTickColumnAndSpaceToggleTheCurrentProduct()
        {
            Harness.Reset();
            using (var main = Harness.Open())
            {
                GridView grid = main.Grid;
                grid.CurrentCell = new DataGridCell(1, 0);
                Rectangle cell = grid.GetCellBounds(1, 0);
                // A left click 2 px inside the tick column of row 1 ticks SKRZYNKA.
                main.Call("MyResultGridMouseClick", grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
                grid.CurrentCell = new DataGridCell(2, 2);
                // Space ticks the current row, row 2 (MLEKO).
                main.Call("MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                Assert.Equal(new[] { "MLEKO", "SKRZYNKA" }, Ticked(main));
                Assert.Equal(new[] { "MLEKO", "SKRZYNKA" }, Selected(main));

                // A second Space on the same row takes MLEKO's tick away again.
                main.Call("MyResultGridKeyDown", grid, new KeyEventArgs(Keys.Space));
                Assert.Equal(new[] { "SKRZYNKA" }, Selected(main));

                // a real click on a name opens no editor that would take the Space from the grid
                Rectangle name = grid.GetCellBounds(3, 3);
                Point point = grid.PointToScreen(new Point(name.X + 5, name.Y + 5));
                // The click moves the current row to TRANSPORT, and after 0.3 s, Space ticks it;
                // done waits until two products are ticked.
                Harness.Input(string.Format("mousemove {0} {1} click 1 sleep 0.3 key space", point.X, point.Y), () => Selected(main).Length == 2);
                Assert.Equal(new[] { "SKRZYNKA", "TRANSPORT" }, Selected(main));
            }
        }

        [Fact]
        public void SelectAllTicksTheVisibleRowsOnlyAndDeselectAllClearsThem()
        {
            Harness.Reset();
            using (var main = Harness.Open())
            {
                // Group 1 holds only MLEKO and ZESTAW.
                main.Grid.dataView.RowFilter = "w_IdGrupy = 1";
                main.Call("MnZaznaczWszystkieClick", null, null);
                Assert.Equal(new[] { "MLEKO", "ZESTAW" }, Ticked(main));
                Assert.Equal(new[] { "MLEKO", "ZESTAW" }, Selected(main));

                main.Call("MnOdznaczWszystkieClick", null, null);
                Assert.Empty(Ticked(main));
                // COUNT comes back as a 64-bit value, hence 0L.
                Assert.Equal(0L, Harness.Scalar(main.Connection, "SELECT COUNT(*) FROM #SelTowId"));
            }
        }

        static string[] Checked(Main main)
        {
            // The names of the checked items among the sort-column items and the two direction
            // items.
            return main.Menu("mnUporzadkuj").DropDownItems.Cast<ToolStripMenuItem>().Concat(new[] { main.Menu("mnRosnaco"), main.Menu("mnMalejaco") })
                .Where(item => item.Checked).Select(item => item.Name).ToArray();
        }

        [Fact]
        public void TheSortMenuAndAHeaderClickOrderTheListAndTheMenuTicksFollow()
        {
            Harness.Reset();
            using (var main = Harness.Open())
            {
                main.Menu("mnNazwa").PerformClick();
                main.Menu("mnMalejaco").PerformClick();
                // Descending by name.
                Assert.Equal(new[] { "Zestaw śniadaniowy", "Usługa transportowa", "Skrzynka zwrotna", "Mleko 2%" }, main.Column("w_Nazwa"));
                Assert.Equal(new[] { "mnNazwa", "mnMalejaco" }, Checked(main));

                GridView grid = main.Grid;
                Rectangle symbol = grid.GetCellBounds(0, 2);
                Rectangle invalid = Rectangle.Empty;
                grid.Invalidated += (sender, e) => invalid = Rectangle.Union(invalid, e.InvalidRect);
                // A press 5 px above the symbol cell of row 0 lands on the column header, which
                // sorts by symbol in ascending order.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, symbol.X + 5, symbol.Y - 5, 0) });
                Assert.Equal(new[] { "MLEKO", "SKRZYNKA", "TRANSPORT", "ZESTAW" }, main.Column("w_Symbol"));
                // the rows are drawn again in their new order
                Assert.True(invalid.Contains(grid.GetCellBounds(3, 2)));
                // The menu ticks move to the column and direction chosen by the header.
                Assert.Equal(new[] { "mnSymbol", "mnRosnaco" }, Checked(main));
            }
        }

        [Fact]
        public void RefreshReloadsTheListAndKeepsTheSortColumn()
        {
            Harness.Reset();
            using (var main = Harness.Open())
            {
                main.Menu("mnNazwa").PerformClick();
                main.Call("MnZaznaczWszystkieClick", null, null);
                // Inserted through Harness's own connection after the window opened, so the
                // product appears only after a refresh.
                Harness.Sql("INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa) VALUES (7, 1, 'CHLEB', 'Chleb razowy')");
                main.Menu("mnOdswiez").PerformClick();
                Assert.Equal(new[] { "Chleb razowy", "Mleko 2%", "Skrzynka zwrotna", "Usługa transportowa", "Zestaw śniadaniowy" }, main.Column("w_Nazwa"));
                // After the refresh, the sort column is still name and the order is ascending.
                Assert.Equal(new[] { "mnNazwa", "mnRosnaco" }, Checked(main));
                // Refreshing also clears every tick from the selection table.
                Assert.Equal(0L, Harness.Scalar(main.Connection, "SELECT COUNT(*) FROM #SelTowId"));
            }
        }
    }
}
