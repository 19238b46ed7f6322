/*
 * Reads a JSON array of value-encoding options into a list. It gives the base array converter two
 * things: a value-encoding object converter for each item, and a schema. After the base finishes
 * reading, null entries are filtered out.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Options {
    public class _JsonArrayValueEncodingOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IValueEncodingOption>{
        public _JsonArrayValueEncodingOptionArrayConverter(bool strictMode, bool acceptNullItem = true): base(strictMode, acceptNullItem){
        }

        protected override IJsonDeserializerConverter<IValueEncodingOption> _createJsonObjectItemConverter(){
            return new _JsonObjectValueEncodingOptionConverter(_strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription(){
            var items = new List<IJsonSchemaDescription>();
            items.push(new _JsonObjectValueEncodingOptionConverter(_strictMode)._getJsonSchemaDescription());
            // The schema lets each array item be either a value-encoding object or null. This
            // matches the acceptNullItem constructor flag, which defaults to true.
            items.push(_JsonSchemaNullDescription._jsonSchemaNullDescription);
            return new _JsonSchemaArrayDescription(items, null, null);
        }

        public override List<IValueEncodingOption> _fromJson(JsonElement json, IJsonDeserializerContext context){
            var items = base._fromJson(json, context);
            // Null items the base let through are dropped, so callers see only real options. For
            // example, a base result of [a, null, b] becomes [a, b].
            return items.filter(a => a != null);
        }
    }
}
