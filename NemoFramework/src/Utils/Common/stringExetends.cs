/*
 * String extension methods: one drops four characters, the other keeps only the tail.
 */
using System.Linq;
using System.Text;

namespace NemoFramework.Utils.Common
{
    /// <summary>
    /// stringExetends
    /// </summary>
    public static class stringExetends
    {
        /// <summary>
        /// Remove the Special Characters #, \, &amp; and ?.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string RemoveSpecialCharacters(this string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                // Keeps every other character in order, so "a#b?c" becomes "abc"; a null str
                // throws on enumeration.
                if (!(c == '#' || c == '\\' || c == '&' || c == '?'))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string GetLast(this string source, int tail_length)
        {
            // A tail_length at or past the length returns the whole string; otherwise "abcdef"
            // with 3 gives "def".
            if (tail_length >= source.Length)
                return source;
            return source.Substring(source.Length - tail_length);
        }
    }
}
