/*
 * Reads an array of sort encoding options, sending number items to a
 * _JsonNumberSortEncodingOptionConverter built with the same strict mode. The item schema is taken
 * from a separate instance of that converter, and acceptNullItem passes through to the base.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonNumberSortEncodingOptionArrayConverter : _BaseJsonOptionArrayConverter<ISortEncodingOption>
    {
        public _JsonNumberSortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberSortEncodingOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonNumberSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription();
        }
    }
}
