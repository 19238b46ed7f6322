/*
 * Converts a JSON array of mixed scalar values into a list of data value types. No _canConvert is
 * overridden, so input acceptance comes from the base array converter. _fromJson maps each element
 * by its JSON kind through _DataValueTypeUtility._toDataValueTypeOrNull. The schema lists number,
 * string, boolean and null as the item types.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonArrayDataValueTypeArrayConverter : _BaseJsonArrayConverter<List<DataValueType>>
    {
        public _JsonArrayDataValueTypeArrayConverter(bool strictMode)
            : base(strictMode)
        {
        }

        public override List<DataValueType> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var result = new List<DataValueType>();
            foreach (var item in _JsonElementExtension._getArray(json))
            {
                // A null element keeps its place as a null entry, so [1, null] yields two entries.
                if (_JsonElementExtension._isNull(item))
                {
                    result.push(null);
                }
                else if (_JsonElementExtension._isBoolean(item))
                {
                    result.push(_DataValueTypeUtility._toDataValueTypeOrNull((object)_JsonElementExtension._getBoolean(item)));
                }
                else if (_JsonElementExtension._isNumber(item))
                {
                    result.push(_DataValueTypeUtility._toDataValueTypeOrNull((object)_JsonElementExtension._getNumber(item)));
                }
                else if (_JsonElementExtension._isString(item))
                {
                    result.push(_DataValueTypeUtility._toDataValueTypeOrNull((object)_JsonElementExtension._getString(item)));
                }
                else if (_JsonElementExtension._isObject(item))
                {
                    // Objects are passed as the raw JsonElement rather than as an extracted value.
                    // Elements of other kinds, such as nested arrays, add no entry, which shifts
                    // the positions of later items.
                    result.push(_DataValueTypeUtility._toDataValueTypeOrNull((object)item));
                }
            }
            return result;
        }

        protected override IJsonSchemaArrayDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaArrayDescription(new List<IJsonSchemaDescription>
            {
                new _JsonSchemaNumberDescription(null, null, false, false),
                new _JsonSchemaStringPatternDescription(null),
                _JsonSchemaBooleanDescription._jsonSchemaBooleanDescription,
                _JsonSchemaNullDescription._jsonSchemaNullDescription
            });
        }
    }
}
