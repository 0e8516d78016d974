/*
 * Drives frmMain's export and import handlers end to end against the database that Harness.Reset
 * reloads. Mode writes the single adr__Ewid row whose adr_Skrytka and adr_Poczta values, '1' or
 * '0', choose import mode and the PLU flag, and it must run before a window opens. Export ticks
 * MLEKO and SKRZYNKA and exports them to a fresh temp file, and Read turns that file back into
 * sorted "Symbol code flag" strings. ChangedDatabase exports with the PLU flag and then alters the
 * same products' codes, so that importing the returned file has something to restore.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class ExportImportTests
    {
        /// <summary>
        /// Each call gives a new GUID name, so each export writes to a file that does not yet
        /// exist.
        /// </summary>
        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        }

        static void Mode(bool import, bool plu)
        {
            // The delete keeps a single settings row, so calling Mode twice in one test, as Export
            // followed by Mode(true, true) does, adds no duplicate.
            Harness.Sql("DELETE FROM adr__Ewid WHERE adr_Symbol = 'ExpImpCodeBars'");
            // For example, Mode(true, false) writes '1' into adr_Skrytka and '0' into adr_Poczta.
            Harness.Sql(string.Format("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Skrytka, adr_Poczta) VALUES (-1, -1, -1, 'ExpImpCodeBars', '{0}', '{1}')", import ? 1 : 0, plu ? 1 : 0));
        }

        /// <summary>
        /// ticks MLEKO and SKRZYNKA and exports them to a new file; returns the file
        /// </summary>
        static string Export(bool plu)
        {
            string file = TempFile();
            // Export mode and the file are set before Harness.Open, so the constructor's
            // ReadParameters and ChangeGUI calls see them.
            Mode(false, plu);
            Harness.Key("Parametry").SetValue("ExportFile", file);
            using (var main = Harness.Open())
            {
                // The filter leaves two visible rows, and select-all ticks only visible rows, so
                // exactly these two products are exported.
                main.Grid.dataView.RowFilter = "w_Symbol IN ('MLEKO', 'SKRZYNKA')";
                main.Call("MnZaznaczWszystkieClick", null, null);
                // Click returns every message box that the handler showed, so comparing with a
                // one-element array also checks that no other box appeared.
                Assert.Equal(new[] { "Koniec eksportu danych: Eksport do pliku <" + file + "> został zakończony pomyślnie." }, main.Click("MnEksportClick"));
            }
            return file;
        }

        static string[] Read(string file)
        {
            DataSet data = new DataSet();
            data.ReadXml(file);
            // ReadXml types a column as int only when the file carries a schema; without one,
            // every column would come back as string.
            Assert.Equal(typeof(int), data.Tables[0].Columns["Podstawowy"].DataType);
            // Each row becomes a string such as "MLEKO 5900001000011 1", and the strings are
            // sorted so that the file's row order does not matter.
            return data.Tables[0].Rows.Cast<DataRow>().Select(row => row["Symbol"] + " " + row["KodKreskowy"] + " " + row["Podstawowy"]).OrderBy(row => row).ToArray();
        }

        [Fact]
        public void ExportWritesTheTickedProductsCodesWithTheirSchema()
        {
            Harness.Reset();
            // In each product, the main code carries Podstawowy 1 and each extra code carries 0.
            Assert.Equal(new[] {
                "MLEKO 2000000000011 0", "MLEKO 2000000000028 0", "MLEKO 5900001000011 1",
                "SKRZYNKA 2000000000035 0", "SKRZYNKA 5900003000033 1" }, Read(Export(false)));
        }

        [Fact]
        public void ExportWithThePluFlagAddsThePlu()
        {
            Harness.Reset();
            // The PLU flag adds the PLU 101 as one more MLEKO row, marked with Podstawowy 2.
            Assert.Contains("MLEKO 101 2", Read(Export(true)));
        }

        [Fact]
        public void ExportWarnsWithoutAFileAndWritesNothingWhenNothingIsTicked()
        {
            Harness.Reset();
            using (var main = Harness.Open())
            {
                // Reset deleted the registry key, so no ExportFile is set, and the only result is
                // this warning.
                Assert.Equal(new[] { "Brak parametru: Nie ustawiono w parametrach zestawienia pliku do eksportu." }, main.Click("MnEksportClick"));
                string file = TempFile();
                Harness.Key("Parametry").SetValue("ExportFile", file);
                // With a file set but nothing ticked, the handler shows no message and creates no
                // file.
                Assert.Empty(main.Click("MnEksportClick"));
                Assert.False(File.Exists(file));

                // a file that can't be written is reported, and the next export runs
                main.Call("MnZaznaczWszystkieClick", null, null);
                // The path treats a file that does not exist as a directory, so the write cannot
                // succeed.
                Harness.Key("Parametry").SetValue("ExportFile", Path.Combine(file, "kody.xml"));
                // Only the fixed start is checked, because the message continues past it.
                Assert.StartsWith("Błąd eksportu: Podczas eksportu kodów kreskowych wystąpił błąd.", main.Click("MnEksportClick").Single());
                Harness.Key("Parametry").SetValue("ExportFile", file);
                Assert.Equal(new[] { "Koniec eksportu danych: Eksport do pliku <" + file + "> został zakończony pomyślnie." }, main.Click("MnEksportClick"));
            }
        }

        static string Codes()
        {
            // Builds one line in PostgreSQL syntax that lists products by symbol as symbol:main
            // code:PLU:id=code,…, with the codes in kk_Id order and NULLs shown as empty, so a
            // product without codes reads like "TRANSPORT:::".
            return Harness.Sql("SELECT string_agg(tw_Symbol || ':' || COALESCE(tw_PodstKodKresk, '') || ':' || COALESCE(CAST(tw_PLU AS VARCHAR), '') || ':' || COALESCE(k.kody, ''), ' ' ORDER BY tw_Symbol)"
                + " FROM tw__Towar LEFT JOIN (SELECT kk_IdTowar, string_agg(kk_Id || '=' || kk_Kod, ',' ORDER BY kk_Id) AS kody FROM tw_KodKreskowy GROUP BY kk_IdTowar) k ON k.kk_IdTowar = tw_Id").ToString();
        }

        static string ChangedDatabase()
        {
            // The export comes first, so the file holds the original codes and PLU from before the
            // changes below.
            string file = Export(true);
            // Both products get the same new main code and PLU, so an import that only partly
            // restores them shows up in Codes.
            Harness.Sql("UPDATE tw__Towar SET tw_PodstKodKresk = '111', tw_PLU = 7 WHERE tw_Symbol IN ('MLEKO', 'SKRZYNKA')");
            Harness.Sql("DELETE FROM tw_KodKreskowy WHERE kk_IdTowar = 1");
            Harness.Sql("INSERT INTO tw_KodKreskowy VALUES (9, 3, '999'), (10, 4, '1000')");
            return file;
        }

        [Fact]
        public void ImportReplacesTheCodesOfTheProductsInTheFile()
        {
            Harness.Reset();
            // Mode(true, true) has to follow ChangedDatabase, because its Export left export mode
            // in adr__Ewid.
            Harness.Key("Parametry").SetValue("ImportFile", ChangedDatabase());
            Mode(true, true);
            using (var main = Harness.Open())
            {
                Assert.Equal(new[] { "Koniec importu danych: Import z pliku <" + Harness.Key("Parametry").GetValue("ImportFile") + "> został zakończony pomyślnie." }, main.Click("MnImportClick"));
                // After the import, the list holds just the products named in the file.
                Assert.Equal(new[] { "MLEKO", "SKRZYNKA" }, main.Column("w_Symbol").OrderBy(symbol => symbol));
                // the arrow follows the current row
                System.Drawing.Rectangle invalid = System.Drawing.Rectangle.Empty;
                // The repainted rectangles are united, so the check covers everything invalidated
                // by the move.
                main.Grid.Invalidated += (sender, e) => invalid = System.Drawing.Rectangle.Union(invalid, e.InvalidRect);
                main.Grid.CurrentCell = new System.Windows.Forms.DataGridCell(1, 2);
                // Moving to row 1 must repaint column 0 of rows 0 and 1, the cells that the arrow
                // leaves and enters.
                Assert.True(invalid.Contains(System.Drawing.Rectangle.Union(main.Grid.GetCellBounds(0, 0), main.Grid.GetCellBounds(1, 0))));
            }
            // new ids follow one past the highest that is left (ZESTAW's 10), as the import's comment gives
            Assert.Equal("JOGURT:5900006000066:: MLEKO:5900001000011:101:12=2000000000011,13=2000000000028 SER:5900005000055::4=2000000000042"
                + " SKRZYNKA:5900003000033::14=2000000000035 TRANSPORT::: ZESTAW:5900004000044::10=1000", Codes());
            // The id counter for tw_KodKreskowy ends at 14, the last id that the import handed
            // out.
            Assert.Equal(14, Harness.Sql("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'tw_KodKreskowy'"));
        }

        [Fact]
        public void ImportRefusesAUserWithoutTheRightAndWarnsWithoutAFile()
        {
            Harness.Reset();
            Mode(true, false);
            // Kasjer has no right 1315, so Main sets m_bCanEdit false and the import is refused
            // before any file check.
            using (var main = Harness.Open("Kasjer"))
            {
                Assert.Equal(new[] { "Brak uprawnień: Aby dokonać importu kodów kreskowych użytkownik\nmusi posiadać prawo do modyfikacji towarów." }, main.Click("MnImportClick"));
            }
            using (var main = Harness.Open("Szef"))
            {
                // Szef has the right, so the next check, for a missing ImportFile parameter, is
                // the one that answers.
                Assert.Equal(new[] { "Brak parametru: Nie ustawiono w parametrach zestawienia pliku do importu." }, main.Click("MnImportClick"));
                Harness.Key("Parametry").SetValue("ImportFile", TempFile());
                // TempFile names a file that is never created.
                Assert.Equal(new[] { "Brak pliku: Brak pliku do importu." }, main.Click("MnImportClick"));
            }
        }

        [Fact]
        public void ABadFileRollsTheImportBack()
        {
            Harness.Reset();
            string file = ChangedDatabase();
            // Every basic-code flag becomes a non-number that the schema's int column cannot take,
            // so reading the file fails partway through the import.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Podstawowy>1</Podstawowy>", "<Podstawowy>x</Podstawowy>"));
            Harness.Key("Parametry").SetValue("ImportFile", file);
            Mode(true, true);
            // Taken after ChangedDatabase, so the comparison at the end shows that none of the
            // import was kept.
            string before = Codes();
            using (var main = Harness.Open())
            {
                string message = main.Click("MnImportClick").Single();
                Assert.StartsWith("Niepoprawny plik: Niepoprawny plik z kodami kreskowymi." + Environment.NewLine + file, message);
                // Temporary tables belong to one session, so the query goes through the window's
                // own connection; to_regclass returns NULL when the table is gone, which arrives
                // as DBNull.
                Assert.Equal(DBNull.Value, Harness.Scalar(main.Connection, "SELECT to_regclass('pg_temp.towfromxml')"));
            }
            Assert.Equal(before, Codes());
        }
    }
}
