/*
 * Turns a JSON array into a List<T> of options by running each item through the base option
 * converter, with __acceptNullItem deciding whether null entries are kept. _canConvert decides
 * whether the array fits, then _fromJson builds the list. _fromJson does not itself check that
 * json is an array.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseJsonArrayOptionArrayConverter<T> : _BaseJsonOptionArrayConverter<T> where T : class, IOption
    {
        public _BaseJsonArrayOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
        {
        }

        /// <summary>
        /// Outside strict mode any array matches. In strict mode the array matches as soon as one
        /// non-null item passes base._canConvert, so an empty or all-null array returns false. Null
        /// items are reported only when nulls are not accepted and the context's _strictMode is
        /// true, and they never end the scan.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (!_JsonElementExtension._isArray(json))
            {
                return false;
            }
            if (!_isStrictMode(context))
            {
                return true;
            }

            var jsonElementList = _JsonElementExtension._getArray(json);
            foreach (var item in jsonElementList)
            {
                if (_JsonElementExtension._isNull(item) || _JsonElementExtension._isUndefined(item))
                {
                    if (!__acceptNullItem)
                    {
                        var strictMode = context._strictMode;
                        if (strictMode != null)
                        {
                            if (strictMode == true)
                            {
                                _processError(item, context, ErrorCode.option_type_wrong);
                            }
                        }
                    }
                }
                else if (base._canConvert(item, context))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Null or undefined items, and items whose _convert result is null, become null entries
        /// when nulls are accepted and are dropped otherwise. Example: [null, {a}] gives [null, v]
        /// with acceptNullItem true and [v] with it false, where v is the converted {a}.
        /// </summary>
        public override List<T> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<T> result = new List<T>();
            var jsonElementList = _JsonElementExtension._getArray(json);
            var acceptNullItem = __acceptNullItem;
            foreach (var item in jsonElementList)
            {
                if (_JsonElementExtension._isNull(item) || _JsonElementExtension._isUndefined(item))
                {
                    if (acceptNullItem)
                    {
                        result.push(null);
                    }
                }
                else
                {
                    var v = _convert(item, context);
                    if (v == null)
                    {
                        if (acceptNullItem)
                        {
                            result.push(null);
                        }
                    }
                    else
                    {
                        result.push(v);
                    }
                }
            }
            return result;
        }
    }
}
