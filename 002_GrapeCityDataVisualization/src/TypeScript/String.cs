/*
 * Supplies script-style string helpers for building strings from character codes and for
 * comparison.
 */
using System;
using System.Globalization;

namespace GrapeCity.DataVisualization.TypeScript
{
    public sealed class String
    {
        public static string fromCharCode(params int[] charCodes)
        {
            string result = "";

            foreach (int ch in charCodes)
            {
                // Lone surrogate codes are appended as single chars because char.ConvertFromUtf32
                // throws for them; codes above 0xFFFF become surrogate pairs.
                if (0xD800 <= ch && ch <= 0xDFFF)
                {
                    result += ((char)ch).ToString();
                }
                else
                {
                    result += char.ConvertFromUtf32(ch);
                }

            }
            return result;
        }

        public static string fromCodePoint(int num)
        {
            return char.ConvertFromUtf32(num);
        }

        internal static int Compare(string a, string b)
        {
            // CompareOptions.Ordinal makes this a char-code comparison, so the culture does not
            // change the result.
            return string.Compare(a, b, CultureInfo.CurrentCulture, CompareOptions.Ordinal);
        }
    }
}
