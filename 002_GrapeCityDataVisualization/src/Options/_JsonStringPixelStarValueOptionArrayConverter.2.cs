/*
 * Reads an array of star-or-pixel values by handing each item to a
 * _JsonStringPixelStarValueOptionConverter that accepts empty strings. Unlike the percentage
 * array, null items are rejected by default.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// IValueOption[]转换器PixelStar类型
    /// </summary>
    public class _JsonStringPixelStarValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        /// <inheritdoc />
        public _JsonStringPixelStarValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        /// <inheritdoc />
        protected override IJsonDeserializerConverter<IValueOption> _createJsonStringItemConverter()
        {
            // acceptEmptyString is fixed to true whatever the caller passed; the schema below uses
            // the same settings.
            return new _JsonStringPixelStarValueOptionConverter(_strictMode, true) as IJsonDeserializerConverter<IValueOption>;
        }

        /// <inheritdoc />
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonStringPixelStarValueOptionConverter(_strictMode, true)._getJsonSchemaDescription();
        }
    }
}
