/*
 * Wraps a JSON number in a value option tagged as Pixel, storing the number as is, so 0.5 is kept
 * as 0.5. Strict mode comes from the deserializer context.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberPixelValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
    {
        public _JsonNumberPixelValueOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return new _ValueOption(null, context._strictMode)
            {
                type = ValueOptionType.Pixel,
                value = json._toNumber()
            };
        }
    }
}
