/*
 * Reads an array of percentage value options by handing each number item to a
 * _JsonNumberPercentageValueOptionConverter created with this converter's strict mode.
 * acceptNullItem, which defaults to false, goes straight to the base array converter. The item
 * schema comes from a fresh instance of that same item converter.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 数值 [0-1（表百分比）]
    /// </summary>
    public class _JsonNumberPercentageValueOptionArrayConverter : _BaseJsonOptionArrayConverter<IValueOption>
    {
        public _JsonNumberPercentageValueOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IValueOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberPercentageValueOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonNumberPercentageValueOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
