/*
 * Reads data options into a list, accepting either one object or an array of objects. Null or
 * undefined gives an empty list, and any other shape is reported as invalid and also gives an
 * empty list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;

namespace GrapeCity.DataVisualization.Options
{
    public class _DataOptionsConverter :
        _JsonDeserializerConverter<List<IDataOption>>
    {
        public _DataOptionsConverter(_T strictMode) : base(strictMode){}
        override public List<IDataOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var option = new List<IDataOption>();
            if (json._isNullOrUndefined())
                return option;
            if (json._isNonNullObject())
            {
                // A single object is treated as an array of one, so callers get a list in every
                // case.
                IDataOption _option = _DeserializerUtility.deserializeObject(new _DataOption(null, context._strictMode), json, context);
                option.push(_option);
            }
            else if (json._isArray())
            {
                foreach (var item in json._toArray())
                {
                    // Non-object entries are reported and skipped while the remaining entries are
                    // still read, so [a, 3, b] yields a and b.
                    if (item._isNonNullObject() == false)
                    {
                        _processError(item, context, ErrorCode.Option_InvalidValue);
                        continue;
                    }
                    IDataOption _option = _DeserializerUtility.deserializeObject(new _DataOption(null, context._strictMode), item, context);
                    option.push(_option);
                }
            }
            else
            {
                _processError(json, context, ErrorCode.Option_InvalidValue);                
            }
            return option;
        }
    }
}
