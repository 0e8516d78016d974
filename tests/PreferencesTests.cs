/*
 * Checks that the window's state and bounds, the Symbol column width and the row height are
 * written under the Towary registry key by the time the window has closed, and that the next
 * window applies the saved width and row height.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class PreferencesTests
    {
        [Fact]
        public void TheWindowAndTheColumnWidthsAreSavedAndReadBack()
        {
            Harness.Reset();
            int rowHeight;
            using (var main = Harness.Open())
            {
                main.Form.SetBounds(30, 40, 700, 500);
                // as a drag of the column's border does
                main.Grid.TableStyles[0].GridColumnStyles["w_Symbol"].Width = 210;
                // Read while the window is open, so the expectation matches the row height the
                // grid actually used.
                rowHeight = main.Grid.RowHeight;
            }
            var key = Harness.Key("Towary");
            Assert.Equal(new object[] { (int)FormWindowState.Normal, 30, 40, 700, 500, 210, rowHeight },
                new[] { "State", "X", "Y", "Width", "Height", "Symbol", "RowHeight" }.Select(name => key.GetValue(name)));

            // An edited RowHeight shows that the next open reads the value back into
            // PreferredRowHeight.
            key.SetValue("RowHeight", rowHeight + 7);
            using (var main = Harness.Open())
            {
                Assert.Equal(210, main.Grid.TableStyles[0].GridColumnStyles["w_Symbol"].Width);
                Assert.Equal(rowHeight + 7, main.Grid.TableStyles[0].PreferredRowHeight);
            }
        }
    }
}
