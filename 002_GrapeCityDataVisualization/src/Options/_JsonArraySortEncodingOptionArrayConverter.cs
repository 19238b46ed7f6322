/*
 * Reads a JSON array of sort encodings into ISortEncodingOption items and then removes every null
 * from the result. The base class factory hooks route object, string and number elements to their
 * matching sort-encoding converters. Because nulls are filtered out, the schema built here lists
 * only string, number and object item descriptions, with no null entry.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArraySortEncodingOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<ISortEncodingOption>
    {
        /// <summary>
        /// acceptNullItem (default true) goes to the base class. Whatever its value, any null
        /// entries the base returns are dropped by _fromJson.
        /// </summary>
        public _JsonArraySortEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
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
        /// For example, if the base returns [a, null, b], filter keeps a and b in order. The
        /// returned list can therefore be shorter than the JSON array.
        /// </summary>
        public override List<ISortEncodingOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var res = base._fromJson(json, context);

            return res.filter(a => a != null);
        }

        /// <summary>
        /// Schema fragments come from fresh converters built with the same strict mode that the
        /// factory methods use.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemaItemDescriptions = new List<IJsonSchemaDescription>();
            schemaItemDescriptions.push(
                (new _JsonStringSortEncodingOptionConverter(_strictMode)).
                _getJsonSchemaDescription()
            );

            schemaItemDescriptions.push(
                (new _JsonNumberSortEncodingOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            schemaItemDescriptions.push(
                (new _JsonObjectSortEncodingOptionConverter(_strictMode)).
                _getJsonSchemaDescription()

            );

            return new _JsonSchemaArrayDescription(schemaItemDescriptions);
        }
    }
}
