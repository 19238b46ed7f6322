/*
 * Reads a list of names from JSON. A string is split on ";", e.g. "a;b" becomes ["a", "b"], and
 * each array element is converted by _StringConverter. Null or undefined gives null. Any other
 * JSON type is reported as ORC_INVALID_TYPE and gives an empty list.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _NameArrayOptionConverter:_JsonDeserializerConverter<List<string>>
    {
        public _NameArrayOptionConverter(bool strictMode):base(strictMode)
        {

        }
        public override List<string>? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeArray())
            {
                var arrayJson = json._asArray();
                return _fromArrayJson(arrayJson, context);
            }
            else
            if (json._isTypeString())
            {
                return StringExtension.split(json._asString(), ";");
            }
            this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            return new List<string>();
        }
        private List<string> _fromArrayJson(List<JsonElement> elements, IJsonDeserializerContext context)
        {
            var nameArray = new List<string>();
            foreach (var item in elements)
            {
                // A new _StringConverter with this converter's strict mode is made for each
                // element. Whatever it returns is pushed, even for unconvertible elements, so the
                // list keeps the array's length.
                var name = new _StringConverter(this._strictMode)._fromJson(item, context);
                ArrayExtension.push(nameArray, name);
            }
            return nameArray;
        }
    }
}
