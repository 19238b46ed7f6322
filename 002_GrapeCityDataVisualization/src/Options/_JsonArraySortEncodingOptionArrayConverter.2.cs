/*
 * Converts a JSON array into a list of sort encoding options, creating separate item converters
 * for object, string and number items from the shared strict mode. Null entries are removed after
 * the base conversion, so the returned list holds only non-null options.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{

    public class _JsonArraySortEncodingOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ISortEncodingOption>
    {
        public _JsonArraySortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode,
            acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectSortEncodingOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonStringItemConverter()
        {
            return new _JsonStringSortEncodingOptionConverter(_strictMode);
        }

        protected override IJsonDeserializerConverter<ISortEncodingOption> _createJsonNumberItemConverter()
        {
            return new _JsonNumberSortEncodingOptionConverter(_strictMode);
        }

        /// <summary>
        /// filter builds the result from the non-null items only. A base result of [a, null, b]
        /// comes back as [a, b], and an all-null result comes back empty.
        /// </summary>
        public override List<ISortEncodingOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var items = base._fromJson(json, context);
            return items.filter(a => a != null);
        }

        /// <summary>
        /// The schema lists only the object, string and number item descriptions, with no null
        /// entry.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var descriptions = new List<IJsonSchemaDescription>();
            descriptions.push(new _JsonObjectSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(new _JsonStringSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());
            descriptions.push(new _JsonNumberSortEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());

            return new _JsonSchemaArrayDescription(descriptions);
        }
    }
}
