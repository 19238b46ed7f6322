/*
 * Builds a padding option from one JSON number by converting it once with _pixelValueOption and
 * giving that result to all four sides.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberPaddingOptionConverter : _BaseJsonNumberConverter<IPaddingOption>
    {
        public _JsonNumberPaddingOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var number = json._toNumber();
            var option = new _PaddingOption(null, context._strictMode);
            // The same valueOption instance is assigned to left, right, top and bottom rather than
            // four separate objects, so for 12 every side refers to one option built from 12.
            var valueOption = number._pixelValueOption(json);
            option.left = valueOption;
            option.right = valueOption;
            option.top = valueOption;
            option.bottom = valueOption;

            return option;
        }
    }
}
