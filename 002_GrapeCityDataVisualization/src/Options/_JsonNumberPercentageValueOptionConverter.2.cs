/*
 * Wraps a JSON number in a value option tagged as Percentage, storing the number unchanged, so
 * 0.25 stays 0.25 rather than being scaled. Strict mode is taken from the deserializer context,
 * not from the constructor argument.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 数值 [0-1（表百分比）]
    /// </summary>
    public class _JsonNumberPercentageValueOptionConverter : _BaseJsonNumberConverter<IValueOption>
    {
        public _JsonNumberPercentageValueOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return new _ValueOption(null, context._strictMode)
            {
                type = ValueOptionType.Percentage,
                value = json._toNumber(),
            };
        }
    }
}
