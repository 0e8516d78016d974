/*
 * Unit tests of the ControlTools, DataInterface and string-extension helpers that need no
 * database. Refused runs a KeyPress handler on a new TextBox and reports whether the handler set
 * Handled, that is, swallowed the key. Left runs a Leave handler and returns the text that the
 * handler left in the box.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ExpImpCodeBars.Tests
{
    public class HelperTests
    {
        static bool Refused(KeyPressEventHandler handler, string text, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            handler(new TextBox { Text = text }, e);
            return e.Handled;
        }

        static string Left(Action<TextBox> handler, string text)
        {
            TextBox box = new TextBox { Text = text };
            handler(box);
            return box.Text;
        }

        [Fact]
        public void EnterSelectsTheWholeText()
        {
            TextBox box = new TextBox { Text = "Mleko" };
            ControlTools.TextBox_Enter(box, EventArgs.Empty);
            Assert.Equal(5, box.SelectionLength);
        }

        [Fact]
        public void TheKeyFiltersOfWholeAndDecimalFields()
        {
            // Digits and backspace pass, while a letter and the minus sign are refused.
            Assert.Equal(new[] { false, false, true, true }, new[] { '7', '\b', 'a', '-' }.Select(key => Refused(ControlTools.Long_KeyPress, "", key)));

            // a comma or a dot only once, and only after a number
            Assert.False(Refused(ControlTools.Double_KeyPress, "3", ','));
            Assert.True(Refused(ControlTools.Double_KeyPress, "3,5", ','));
            Assert.True(Refused(ControlTools.Double_KeyPress, "3,5", '.'));
            Assert.True(Refused(ControlTools.Double_KeyPress, "x", '.'));
            Assert.True(Refused(ControlTools.Double_KeyPress, "3", 'e'));
            // A dot that is accepted after a number comes out as a comma.
            KeyPressEventArgs dot = new KeyPressEventArgs('.');
            ControlTools.Double_KeyPress(new TextBox { Text = "3" }, dot);
            Assert.Equal(',', dot.KeyChar);
        }

        [Fact]
        public void TheLeaveHandlersNormaliseOrClearTheValue()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // pl-PL uses a comma as the decimal separator, which the expected values below depend
            // on; finally restores the old culture for later tests on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                Assert.Equal("42", Left(box => ControlTools.Long_Leave(box, EventArgs.Empty), " 42 "));
                // The value does not fit the whole-number parse, so the field is cleared instead
                // of being kept.
                Assert.Equal("", Left(box => ControlTools.Long_Leave(box, EventArgs.Empty), "99999999999"));
                // An empty format gives two decimals, while "0.000" gives three; both use the
                // culture's comma.
                Assert.Equal("3,50", Left(box => ControlTools.Double_Leave(box, EventArgs.Empty, ""), "3,5"));
                Assert.Equal("3,500", Left(box => ControlTools.Double_Leave(box, EventArgs.Empty, "0.000"), " 3,5 "));
                // Text that does not parse clears the field.
                Assert.Equal("", Left(box => ControlTools.Double_Leave(box, EventArgs.Empty, ""), "3x"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TrimAllDropsSpacesButKeepsTabs()
        {
            // A no-break space is dropped along with ordinary spaces.
            Assert.Equal("ab\tc", ControlTools.TrimAll(" a\u00A0b\tc "));
        }

        [Fact]
        public void TheStringHelpers()
        {
            Assert.Equal("7771234567", "777-123 45-67".RawNIP());
            Assert.Equal("884c73f2b5319ab2bbda84aacb14ec68", "zażółć".MD5());
            // The extension method and DataInterface.MD5 must give the same hash for the same
            // text.
            Assert.Equal("zażółć".MD5(), DataInterface.MD5("zażółć"));
            // For null, both hash helpers return an empty string and do not throw.
            Assert.Equal("", ((string)null).MD5());
            Assert.Equal("", DataInterface.MD5(null));
            Assert.Equal("Łódź", "łódź".FirstCharToUpper());
            // The empty string and null fail with different exception types.
            Assert.Throws<ArgumentException>(() => "".FirstCharToUpper());
            Assert.Throws<ArgumentNullException>(() => ((string)null).FirstCharToUpper());
            Assert.Equal("Mle", "Mleko".CutToLength(3));
            // A length past the end returns the whole string unchanged.
            Assert.Equal("Mleko", "Mleko".CutToLength(9));
            Assert.Equal("", ((string)null).CutToLength(3));
        }
    }
}
