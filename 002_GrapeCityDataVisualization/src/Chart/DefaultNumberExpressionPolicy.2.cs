/*
 * Formats a number as a short label. The fraction is cut to precision significant digits by _mod,
 * then toFixed shortens the text to maxLen characters, with an invariant-culture format as the
 * fallback when no short form fits.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Globalization;
namespace GrapeCity.DataVisualization.Chart
{
    public class DefaultNumberExpressionPolicy
    {
        public static string _numberToString(double num, double precision, double maxLen = 6)
        {
            string r;
            // A negative number gets one extra character for its minus sign.
            if (num < 0) maxLen += 1;
            var f = num % 1;
            var i = num - f;
            if (f != 0)
            {
                if (precision != 0)
                {
                    var POW = Math.pow(10, -precision);
                    if (Math.abs(f) < POW)
                    {
                        // A fraction below 10^-precision is dropped when the integer part is
                        // nonzero, but kept when the number is purely fractional.
                        if (i != 0) f = 0;
                    }
                    else
                    {
                        f = _mod(f, precision);
                    }
                }
                else
                {
                    f = 0;
                }
            }
            num = i + f;
            var s1 = num.toString();
            if (s1.Length <= maxLen) return s1;
            if (i != 0)
            {
                var s2 = i.toString();
                if (s2.Length == maxLen)
                {
                    return num.toFixed(0);
                }
                // The one character left over holds the decimal point; e.g. maxLen 6 and integer
                // part 123 give toFixed(2).
                if (s2.Length <= maxLen - 1)
                {
                    return num.toFixed(maxLen - 1 - s2.Length);
                }
            }
            else
            {
                r = num.toFixed(maxLen - 6);
                if (Functions.ToNumber(r) != 0) return r;
            }
            return string.Format(CultureInfo.InvariantCulture, @"{0}", num);
        }

        private static double _logAB(double a, double b)
        {
            return Math.log(b) / Math.log(a);
        }

        private static double _mod(double a, double b)
        {
            if (a == 0) return 0;
            if (a < 0) return -_mod(-a, b);
            // Counts the leading zeros after the point: for a = 0.00123 and b = 2, a becomes
            // 0.123, toFixed gives "0.12", and restoring two zeros yields 0.0012.
            var lengthOfZero = Math.floor(-_logAB(10, a));

            a *= Math.pow(10, lengthOfZero);

            var str = a.toFixed(b);
            var zeroStr = @"";
            for (; lengthOfZero > 0; lengthOfZero--)
            {
                zeroStr += @"0";
            }

            str = str.replace(@".", @"." + zeroStr);

            return Functions.parseFloat(str);

        }
    }
}
