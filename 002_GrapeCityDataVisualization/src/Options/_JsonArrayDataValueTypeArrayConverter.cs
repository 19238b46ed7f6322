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
            foreach (var item in json._getArray())
            {
                if (item._isNull())
                {
                    result.push(null);
                }
                else if (item._isBoolean())
                {
                    result.push(_DataValueTypeHelper._fromValue(item._getBoolean()));
                }
                else if (item._isNumber())
                {
                    result.push(_DataValueTypeHelper._fromValue(item._getNumber()));
                }
                else if (item._isString())
                {
                    result.push(_DataValueTypeHelper._fromValue(item._getString()));
                }
                else if (item._isObject())
                {
                    result.push(_DataValueTypeHelper._fromValue(item._getObject()));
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
