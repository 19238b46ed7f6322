/*
 * Reads an array of filter encoding options, sending object items rather than number items to a
 * _JsonObjectFilterEncodingOptionConverter that shares this converter's strict mode. The item
 * schema comes from a separate instance of that converter, and acceptNullItem passes through to
 * the base.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonObjectFilterEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<IFilterEncodingOption>
    {
        public _JsonObjectFilterEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IFilterEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectFilterEncodingOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonObjectFilterEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
