/*
 * String extension helpers for capitalising the first character, stripping separators from a NIP
 * number, MD5 hashing and truncating to a maximum length.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ExpImpCodeBars
{
    public static class StringExtensions
    {
        
		public static string FirstCharToUpper(this string input)
        {
            if (input == null) throw new ArgumentNullException("input");
            if (input == "") throw new ArgumentException("input cannot be empty", "input");
            // Uses the current culture's upper-casing on the first character only, so "abc"
            // becomes "Abc".
            return input.First().ToString().ToUpper() + input.Substring(1);
        }

        /// <summary>
        /// zwraca czysty numer NIP - bez myślników i bez spacji
        /// </summary>
        /// <param name="NIP"></param>
        /// <returns></returns>
		public static string RawNIP(this string NIP)
        {
			// "123-456-78-90" becomes "1234567890"; all other characters are kept.
			return NIP.Replace("-", "").Replace(" ", "");
        }

        /// <summary>
        /// zwraca hash md5 lub *pusty string* jeżeli nie udało się wygenerować
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string MD5(this string text)
        {
            string result = string.Empty;

            try
            {
                // Gives the same result as DataInterface.MD5: 32 lowercase hex digits of the UTF-8
                // bytes. If hashing fails, for example on null, the result stays an empty string.
                result = string.Concat(new MD5CryptoServiceProvider()
                .ComputeHash(Encoding.UTF8.GetBytes(text))
                .Select(x => x.ToString("x2").ToLower())).ToString();

            }
            catch (Exception)
            {

            }
            return result;

        }

        public static string CutToLength(this string text, int length)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(text)) { return string.Empty; }

            // "abcdef" with length 3 gives "abc", and shorter text comes back as it is. For
            // non-empty text, a negative length throws from Substring.
            if(text.Length > length){return text.Substring(0, length);}

            return text;
            
        }
    }
}
