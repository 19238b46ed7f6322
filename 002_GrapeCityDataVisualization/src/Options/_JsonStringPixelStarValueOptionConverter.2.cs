/*
 * Parses one JSON string into a star or pixel value. A bare "*" is accepted before the base check
 * runs. Other strings are tried in this order: with a "*" unit, then with a "px" unit, then with
 * no unit. The first attempt that gives a number decides the result.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IValueOption转换器PixelStar类型
    /// </summary>
    public class _JsonStringPixelStarValueOptionConverter : _BaseJsonStringValueOptionConverter
    {
        /// <inheritdoc />
        public _JsonStringPixelStarValueOptionConverter(bool strictMode, bool acceptEmptyString = true) : base(strictMode, "*", acceptEmptyString) { }

        /// <inheritdoc />
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json._isNull())
            {
                // Returning true here means a bare "*" passes whatever the strict mode or base
                // pattern would say.
                if (json._toString()=="*")
                    return true;
            }
            return base._canConvert(json, context);
        }

        /// <inheritdoc />
        protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
        {
            var str = json._toString();
            if (str=="*")
            {
                // A bare "*" is rewritten to "1", so the parsed number is 1.
                str = "1";
            }
            // The star unit is tried first, so a string that parses as a star value never reaches
            // the pixel attempts.
            var start = _ValueOptionExtension._parseValueWithUnit(str, "*");
            if (!Double.IsNaN(start))
                return _ValueOptionExtension._starValueOption(start, json);
            var pixel = _ValueOptionExtension._parseValueWithUnit(str, "px");
            if (!Double.IsNaN(pixel))
                return _ValueOptionExtension._pixelValueOption(pixel, json);
            // A number with no unit is also returned as a pixel value.
            var percentage = _ValueOptionExtension._parseValueWithUnit(str, "");
            if (!Double.IsNaN(percentage))
                return _ValueOptionExtension._pixelValueOption(percentage, json);
            // Null when none of the three parses gives a number.
            return null;
        }
    }
}
