/*
 * Creates value options tagged as star, pixel or percentage, and parses strings such as "12px",
 * "50%" or "0.5" into them. Every parser funnels through _parseValueWithUnit, which reads a
 * leading signed decimal and accepts it only if the rest of the trimmed, lower-cased string is
 * exactly the expected unit, returning NaN otherwise. The string parsers try units in a fixed
 * order and return null when nothing matches; percentages written with % are divided by 100, so
 * "50%" becomes 0.5.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionExtension
    {
        /// <summary>
        /// The optional JSON is kept as the option's raw source; the three factories differ only in
        /// the type tag.
        /// </summary>
        public static IValueOption _starValueOption(double value, JsonElement? valueJson = null)
        {
            return new _ValueOption(null, null)
            {
                _option = valueJson,
                type = ValueOptionType.Star,
                value = value
            };
        }

        public static IValueOption _pixelValueOption(double value, JsonElement? valueJson = null)
        {
            return new _ValueOption(null, null)
            {
                _option = valueJson,
                type = ValueOptionType.Pixel,
                value = value
            };
        }

        public static IValueOption _percentageValueOption(double value, JsonElement? valueJson = null)
        {
            return new _ValueOption(null, null)
            {
                _option = valueJson,
                type = ValueOptionType.Percentage,
                value = value
            };
        }

        public static double _parseValueWithUnit(string str, string unit)
        {
            str = str.Trim().ToLower();
            // Only digits with an optional fraction are accepted after the sign, so ".5" fails and
            // "1e3" leaves "e3" as a non-matching unit. Example: " 12.5PX " becomes "12.5px", the
            // match is "12.5", the rest "px" equals the unit, giving 12.5.
            var regex = new RegExp("^[+-]?(\\d+(\\.\\d+)?)", "");
            var match = StringExtension.match(str, regex);
            if (match != null && StringExtension.slice(str, match[0].Length) == unit) return Functions.parseFloat(match[0]);
            return double.NaN;
        }

        public static IValueOption _parseNumberPixelPercentageValueOption(
            double num,
            JsonElement? numJson,
            double? minPercentage,
            double? maxPercentage,
            bool leftClose,
            bool rightClose)
        {
            // A bare number counts as a percentage only inside the given range; outside it becomes
            // pixels. With min 0, max 1, both ends closed: 0.5 and 1 are percentages, 20 is
            // pixels; with rightClose false, 1 is pixels. A null bound leaves that side open, and
            // NaN yields null.
            if (!double.IsNaN(num))
            {
                if (minPercentage != null)
                {
                    if (num < minPercentage)
                        return _pixelValueOption(num, numJson);
                    if (!leftClose && num == minPercentage)
                        return _pixelValueOption(num, numJson);
                }

                if (maxPercentage != null)
                {
                    if (num > maxPercentage)
                        return _pixelValueOption(num, numJson);
                    if (!rightClose && num == maxPercentage)
                        return _pixelValueOption(num, numJson);
                }

                return _percentageValueOption(num, numJson);
            }

            return null;
        }

        public static IValueOption _parseStringPixelPercentageValueOption(
            string str,
            JsonElement? strJson,
            double? minPercentage,
            double? maxPercentage,
            bool leftClose,
            bool rightClose
        )
        {
            // Explicit units win: "px" is checked first, then "%", and only a unitless number
            // falls back to the range test, where "0.3" with range 0 to 1 gives a percentage of
            // 0.3.
            double d = _parseValueWithUnit(str, "px");
            if (!double.IsNaN(d))
            {
                return _pixelValueOption(d, strJson);
            }

            double p = _parseValueWithUnit(str, "%");
            if (!double.IsNaN(p))
            {
                return _percentageValueOption(p / 100.0, strJson);
            }

            double n = _parseValueWithUnit(str, "");
            if (!double.IsNaN(n))
            {
                return _parseNumberPixelPercentageValueOption(n, strJson, minPercentage, maxPercentage, leftClose, rightClose);
            }

            return null;
        }

        public static IValueOption _parseStringWithUnitPixelPercentageValueOption(string str, JsonElement? strJson)
        {
            double d = _parseValueWithUnit(str, "px");
            if (!double.IsNaN(d))
            {
                return _pixelValueOption(d, strJson);
            }

            double p = _parseValueWithUnit(str, "%");
            if (!double.IsNaN(p))
            {
                return _percentageValueOption(p / 100.0, strJson);
            }

            return null;
        }

        public static IValueOption _parseStringPixelValueOption(string str, JsonElement? strJson)
        {
            double d = _parseValueWithUnit(str, "px");
            if (!double.IsNaN(d))
            {
                return _pixelValueOption(d, strJson);
            }

            // A unitless number is taken as pixels here.
            d = _parseValueWithUnit(str, "");
            if (!double.IsNaN(d))
            {
                return _pixelValueOption(d, strJson);
            }

            return null;
        }

        public static IValueOption _parseStringPercentageValueOption(string str, JsonElement? strJson)
        {
            double p = _parseValueWithUnit(str, "%");
            if (!double.IsNaN(p))
            {
                return _percentageValueOption(p / 100.0, strJson);
            }

            // A unitless number is taken as an already-fractional percentage and not divided by
            // 100, so "0.5" and "50%" both give 0.5.
            p = _parseValueWithUnit(str, "");
            if (!double.IsNaN(p))
            {
                return _percentageValueOption(p, strJson);
            }

            return null;
        }
    }
}
