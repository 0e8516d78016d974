/*
 * Static WinForms event handlers that filter and tidy what users type into TextBox controls, plus
 * a combo box item type. The KeyPress handlers set e.Handled to swallow a rejected character
 * before it reaches the box. The Leave handlers re-check the whole text when focus moves away and
 * blank it if it does not parse. Used together on one box, the key filter keeps typing clean and
 * the Leave check catches anything it let through. Handlers that read the text cast sender to
 * TextBox and throw InvalidCastException for any other control. ComboItem carries a display text
 * and up to two hidden values, and its ToString supplies the text a ComboBox shows.
 */
using System;
using System.Windows.Forms;

namespace ExpImpCodeBars
{
	/// <summary>
	/// Description of ControlTools.
	/// </summary>
	public class ControlTools
	{
        /// <summary>
        /// zaznaczenie całego pola TextBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextBox_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).Select(0, ((TextBox)sender).Text.Length);
        }

        /// <summary>
        /// eliminowanie malowania
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys with codes 37, 39 and 91 are swallowed, and every other key passes through
            // unchanged.
            bool bBreak = false;
            switch (e.KeyChar)
            {
                case (char)37:
                case (char)39:
                case (char)91:
                    {
                        bBreak = true;
                        break;
                    }
            }

            e.Handled = bBreak;
        }


        /// <summary>
        /// obsługa pól całkowito liczbowych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Long_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool bBreak = false;
            // Only codes 48 to 57 (the digits '0' to '9') and 8 (backspace) get through, so a
            // minus sign or a decimal separator is rejected here.
            if ((e.KeyChar < 48 && e.KeyChar != 8) || e.KeyChar > 57)
            {
                bBreak = true;
            }

            e.Handled = bBreak;
        }

        public static void Long_Leave(object sender, EventArgs e)
        {
            string strValue = ((TextBox)sender).Text;
            int iValue = 0;

            strValue = strValue.Trim();
            // The text is trimmed first. Empty text stays empty, and text Int32.TryParse rejects
            // is blanked, including values outside the Int32 range such as 3000000000.
            if (strValue.Length > 0 && !Int32.TryParse(strValue, out iValue))
            {
                strValue = "";
            }

            ((TextBox)sender).Text = strValue;
        }

        /// <summary>
        /// The extra ValueFormat argument means this cannot be attached directly as a Leave
        /// handler; a wrapper has to supply the format. A null ValueFormat throws at its Length
        /// check.
        /// </summary>
        public static void Double_Leave(object sender, EventArgs e, string ValueFormat)
        {
            string strValue = ((TextBox)sender).Text;
            double dValue = 0;

            strValue = strValue.Trim();
            if (strValue.Length > 0)
            {
                // double.TryParse uses the current culture, so whether ',' or '.' is the decimal
                // separator depends on machine settings. Unparsable text blanks the box.
                if (!double.TryParse(strValue, out dValue))
                {
                    strValue = "";
                }
                else
                {
                    // An empty format falls back to two decimals: 7 becomes 7.00 and 3.14159
                    // becomes 3.14, both written with the culture's separator.
                    if (ValueFormat.Length > 0)
                    {
                        strValue = dValue.ToString(ValueFormat);
                    }
                    else
                    {
                        strValue = dValue.ToString("#0.00");
                    }
                }
            }
            ((TextBox)sender).Text = strValue;
        }

        public static void Double_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool bBreak = false;
            // The check sees the text before the pressed key is added and ignores the caret
            // position.
            string strValue = ((TextBox)sender).Text.Trim();
            double dValue = 0;

            switch (e.KeyChar)
            {
                // A comma is refused if the text already holds one, or if the non-empty text does
                // not parse as a number. For example, "1,2" plus ',' is blocked.
                case (char)44:
                    {
                        if (strValue.IndexOf(',') >= 0)
                        {
                            bBreak = true;
                        }
                        else
                        {
                            if (strValue.Length > 0 && !double.TryParse(strValue, out dValue))
                            {
                                bBreak = true;
                            }
                        }
                        break;
                    }
                // A period follows the same rules, but when accepted it is rewritten to a comma,
                // so this handler only ever inserts ','. For example, "12" plus '.' shows "12,".
                case (char)46:
                    {
                        if (strValue.IndexOf(',') >= 0)
                        {
                            bBreak = true;
                        }
                        else if (strValue.Length > 0 && !double.TryParse(strValue, out dValue))
                        {
                            bBreak = true;
                        }
                        else
                        {
                            e.KeyChar = ',';
                        }
                        break;
                    }

                default:
                    {
                        // Every other key gets the same digit-or-backspace rule as Long_KeyPress,
                        // so a minus sign is refused.
                        if ((e.KeyChar < 48 && e.KeyChar != 8) || e.KeyChar > 57)
                        {
                            bBreak = true;
                        }
                        break;
                    }
            }

            e.Handled = bBreak;
        }

        /// <summary>
		/// Usunięcie spacji oraz znaków białych z ciągu znaków
		/// </summary>
		/// <param name="tekst">tekst z którego należy usunąć spacje</param>
		/// <returns>sformatowany tekst</returns>
		public static String TrimAll(String tekst)
		{
			string wynik = "";
			for(int i = 0; i < tekst.Length; i++)
            {
                if(!char.IsSeparator(tekst, i))
                    wynik += tekst[i];
            }
			return wynik;
		}

	}
    /// <summary>
    /// Reprezntuje pozycję tekstową w komboboxie z bezpośrednią wartością tekstu i opcjonalnie z dodatkową reprezentacją tekstową oraz ukrytą wartością
    /// </summary>
    public class ComboItem
    {
        /// <summary>
        /// Text and TextEx start empty and Value and ValueEx start null. Each longer constructor
        /// fills one more of them, in the order Text, Value, ValueEx, TextEx.
        /// </summary>
        private String _Text = String.Empty;
        private Object _Value;
        private Object _ValueEx;
        private string _TextEx = String.Empty;

        public ComboItem() { }

        public ComboItem(String text)
        { _Text = text; }
        public ComboItem(String text, Object val)
        {
            _Text = text;
            _Value = val;
        }

        public ComboItem(String text, Object val, Object valEx)
        {
            _Text = text;
            _Value = val;
            _ValueEx = valEx;
        }
        public ComboItem(String text, Object val, Object valEx, String textEx)
        {
            _Text = text;
            _Value = val;
            _ValueEx = valEx;
            _TextEx = textEx;
        }
        /// <summary>
        /// reprezentacja tekstowa
        /// </summary>
        public String Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        /// <summary>
        /// wartość
        /// </summary>
        public Object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        /// <summary>
        /// dodatkowa wartość
        /// </summary>
        public Object ValueEx
        {
            get { return _ValueEx; }
            set { _ValueEx = value; }
        }
        /// <summary>
        /// rozszerzona reprezentacja tekstowa
        /// </summary>
        public String TextEx
        {
            get { return _TextEx; }
            set { _TextEx = value; }
        }
        /// <summary>
        /// Returning _Text makes a ComboBox without a DisplayMember show Text; TextEx and both
        /// values are never displayed through this.
        /// </summary>
        public override string ToString()
        {
            return _Text;
        }
    }
}
