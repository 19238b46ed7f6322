/*
 * Normalises a value-encoding setting into a list of value encodings. Null or undefined gives an
 * empty list, an array converts each element through one shared _ValueEncodingOptionConverter and
 * drops the nulls, and a single object becomes a list of at most one item. Every path returns a
 * list rather than null, including the error path for input that is neither array nor object.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using __GrapeCity = GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options {
public class _ValueEncodingOptionsConverter
: _BaseOptionConverter<List<IValueEncodingOption>>
{
    public _ValueEncodingOptionsConverter(bool strictMode)
    : base(strictMode)
    {
    }

    public override List<IValueEncodingOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (JsonConverterHelper.IsNullOrUndefined(json))
        {
            return new List<IValueEncodingOption>();
        }

        if (JsonConverterHelper.IsArray(json))
        {
            var result = new List<IValueEncodingOption>();
            // Created once and reused for all array elements, with this converter's strict-mode
            // flag.
            var converter =  new _ValueEncodingOptionConverter(_strictMode);
            foreach (var element in JsonConverterHelper.GetArray(json))
            {
                var converted = converter._fromJson(element, context);
                if (converted != null)
                {
                    __GrapeCity.ArrayExtension.push(result, converted);
                }
            }
            return result;
        }
        else
        {
            if (JsonConverterHelper.IsObject(json))
            {
                // {} is taken as "no encodings" and returns an empty list without calling the
                // element converter or reporting anything.
                if (!JsonConverterHelper.HasProperties(json))
                {
                    return new List<IValueEncodingOption>();
                }
                var converted = new _ValueEncodingOptionConverter(_strictMode)._fromJson(json, context);
                if (converted != null)
                {
                    return new List<IValueEncodingOption>{ converted };
                }
                else
                {
                    // An object the element converter rejects still yields an empty list, so
                    // callers can use the result without a null check.
                    return new List<IValueEncodingOption>();
                }
            }
        }
        _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
        return new List<IValueEncodingOption>();
    }
}
} // namespace GrapeCity.DataVisualization.Options
