/*
 * Parses CSS hsla( and hsl( strings into _HslaNativeColor objects and returns null for anything
 * else. The text between the parentheses is split on commas. Hue and alpha go through parseFloat,
 * while saturation and lightness go through HslaToPersent, which turns percentages into fractions.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /*
     例如：
     hsla(hue, 90%, 60%, 0.5)
     */
    public class _HslaNativeColorFactory
    {
        public static IHslaNativeColor _buildHslaNativeColorFromCss(string cssColor)
        {
            // The string must start with the function name, and its first ')' must be its last
            // character.
            if (cssColor.indexOf("hsla(") == 0 &&
                cssColor.indexOf(")") == cssColor.Length - 1)
            {
                var numbers = cssColor.substring(5, cssColor.Length - 1).split(",");
                // hsla needs exactly four parts; any other count gives null.
                if (numbers.Count == 4)
                {
                    return new _HslaNativeColor(
                        Functions.parseFloat(numbers[0]), HslaToPersent(numbers[1]), HslaToPersent(numbers[2]),
                        Functions.parseFloat(numbers[3]));
                }
                else
                {
                    return null;
                }
            }
            else if (cssColor.indexOf("hsl(") == 0 &&
                cssColor.indexOf(")") == cssColor.Length - 1)
            {
                var numbers = cssColor.substring(4, cssColor.Length - 1).split(",");
                // Example: hsl(120,50%,25%) gives hue 120, saturation 0.5 and lightness 0.25; if
                // any of the three is NaN, the result is null.
                if (numbers.Count == 3)
                {
                    double hue = Functions.parseFloat(numbers[0]);
                    double saturation = HslaToPersent(numbers[1]);
                    double lightness = HslaToPersent(numbers[2]);
                    if (!Functions.isNaN(hue) && !Functions.isNaN(saturation) &&
                        !Functions.isNaN(lightness))
                    {
                        return new _HslaNativeColor(hue, saturation, lightness);
                    }
                }

                return null;
            }

            return null;
        }

        private static double HslaToPersent(string a)
        {
            // Only text whose last character is '%' counts as a percentage; anything else returns
            // 2.
            if (a.lastIndexOf("%") == a.Length - 1)
            {
                return Functions.parseFloat(a.slice(0, a.Length - 1)) / 100;
            }
            return 2;
        }
    }
}
