/*
 * Reads an array of pixel value options, creating a _JsonNumberPixelValueOptionConverter with this
 * converter's strict mode for number items. The item schema is taken from another fresh instance
 * of that converter. acceptNullItem, false unless given, is handed straight to the base array
 * converter.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// (1) 数值 [0.1-]（表像素）
    /// (2) "auto"（不用显式指定数值）
    /// </summary>
    public class _JsonNumberPixelValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        public _JsonNumberPixelValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPixelValueOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonNumberPixelValueOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
