/*
 * Turns a border-radius setting into per-corner values. A space-separated string of one to four
 * tokens is expanded the way the CSS border-radius shorthand is, and each corner is parsed as a
 * pixel or percentage value. A plain number is applied to all four corners of a new border radius
 * option.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BorderRadiusOptionExtension
    {
        public static List<IValueOption> _parseString(string str)
        {
            var strs = StringExtension.split(StringExtension.trim(str), " ");

            // Corners start as empty strings. With more than four tokens no branch below assigns
            // them, so all four corners are parsed from empty strings.
            string topLeft = "";
            string topRight = "";
            string bottomLeft = "";
            string bottomRight = "";
            if (strs != null && strs.Count > 0)
            {
                // With four tokens, the corners are read clockwise starting at top-left, so the
                // third token belongs to bottom-right.
                if (strs.Count == 4)
                {
                    topLeft = ArrayExtension.get(strs, 0);
                    topRight = ArrayExtension.get(strs, 1);
                    bottomRight = ArrayExtension.get(strs, 2);
                    bottomLeft = ArrayExtension.get(strs, 3);
                }
                else if (strs.Count == 3)
                {
                    // With three tokens, the middle one is shared by the two corners on the other
                    // diagonal. For example, "1px 2px 3px" gives top-left 1px, top-right and
                    // bottom-left 2px, and bottom-right 3px.
                    topLeft = ArrayExtension.get(strs, 0);
                    topRight = bottomLeft = ArrayExtension.get(strs, 1);
                    bottomRight = ArrayExtension.get(strs, 2);
                }
                else if (strs.Count == 2)
                {
                    // With two tokens, the first covers the top-left/bottom-right diagonal and the
                    // second covers the top-right/bottom-left diagonal.
                    topLeft = bottomRight = ArrayExtension.get(strs, 0);
                    topRight = bottomLeft = ArrayExtension.get(strs, 1);
                }
                else if (strs.Count == 1)
                {
                    var v = ArrayExtension.get(strs, 0);
                    topLeft = bottomLeft = bottomRight = topRight = v;
                }
            }
            else
            {
                // A null or empty split result gives four null entries without calling the parser.
                return new List<IValueOption>() { null, null, null, null };
            }

            var topLeftValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(topLeft, null, 0, null, true, false);
            var topRightValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(topRight, null, 0, null, true, false);
            var bottomLeftValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(bottomLeft, null, 0, null, true, false);
            var bottomRightValue = _ValueOptionExtension._parseStringPixelPercentageValueOption(bottomRight, null, 0, null, true, false);
            // The list order is top-left, top-right, bottom-left, bottom-right, which differs from
            // the clockwise token order above.
            return new List<IValueOption>() { topLeftValue, topRightValue, bottomLeftValue, bottomRightValue };
        }

        public static IBorderRadiusValueOption _parseNumber(double num, IJsonDeserializerContext settings)
        {
            // The strict mode is taken from the deserializer settings. If the number does not
            // parse, the corners are left unset on the returned option.
            var result = new _BorderRadiusValueOption(null, settings._strictMode);
            var v = _ValueOptionExtension._parseNumberPixelPercentageValueOption(num, null, 0, null, true, false);
            if (v != null)
            {
                result.topLeft = v;
                result.bottomLeft = v;
                result.topRight = v;
                result.bottomRight = v;
            }
            return result;
        }
    }
}
