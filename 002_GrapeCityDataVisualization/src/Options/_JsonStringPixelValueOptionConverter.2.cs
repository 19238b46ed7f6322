/*
 * Parses one JSON string as a pixel value through _parseStringPixelValueOption, which does all the
 * parsing. By default, empty strings are accepted, and this class adds no _canConvert checks
 * beyond its base class.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IValueOption转换器Pixel类型
    /// </summary>
    public class _JsonStringPixelValueOptionConverter : _BaseJsonStringValueOptionConverter
    {
        /// <inheritdoc />
        public _JsonStringPixelValueOptionConverter(bool strictMode, bool acceptEmptyString = true) : base(strictMode, "", acceptEmptyString)
        {
        }

        /// <inheritdoc />
        protected override IValueOption _createValueOption(JsonElement json, IJsonDeserializerContext context)
        {
            return json._toString()._parseStringPixelValueOption(json);
        }
    }
}
