/*
 * Deserializes a JSON array into a list of value-encoding options. Object items are parsed by the
 * value-encoding object converter, and the schema describes each entry as either null or such an
 * object.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {

    public class _JsonArrayValueEncodingOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueEncodingOption> {
        public _JsonArrayValueEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem) {
        }

        protected override IJsonDeserializerConverter<IValueEncodingOption> _createJsonObjectItemConverter() {
            return new _JsonObjectValueEncodingOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription() {
            var typeDescriptions = new List<IJsonSchemaDescription>();
            typeDescriptions.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            typeDescriptions.push(new _JsonObjectValueEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());
            return new _JsonSchemaArrayDescription(typeDescriptions);
        }

        /// <summary>
        /// Null entries that the base admits are removed here, so the returned list holds only real
        /// options. For example, when null items are accepted, [null, {…}] yields a one-element
        /// list.
        /// </summary>
        public override System.Collections.Generic.List<IValueEncodingOption> _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            System.Collections.Generic.List<IValueEncodingOption> value = base._fromJson(json, context);
            return value.filter( (a) => a != null);
        }
    }
}
#pragma warning restore 1591
