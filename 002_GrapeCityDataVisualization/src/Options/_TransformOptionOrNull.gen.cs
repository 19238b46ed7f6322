/*
 * Reads a transform setting that may be null, a single transform object or an array of them, and
 * always returns a list. Null or undefined gives an empty list, a non-array is wrapped as a
 * one-element list, and every element goes through one shared _TransformOptionConverter. Elements
 * that convert to null are left out, so [{"aggregate":…}, null] yields one item.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using __GrapeCity = GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options {
public class _TransformOptionOrNullConverter
: _BaseOptionConverter<List<ITransformOption>>
{
    public _TransformOptionOrNullConverter(bool strictMode)
    : base(strictMode)
    {
    }

    public override List<ITransformOption>? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (JsonConverterHelper.IsNullOrUndefined(json))
        {
            return new List<ITransformOption>();
        }

        var elements = new List<JsonElement>();
        if (JsonConverterHelper.IsArray(json))
        {
            elements = JsonConverterHelper.GetArray(json);
        }
        else
        {
            elements = new List<JsonElement> { json };
        }

        var result = new List<ITransformOption>();
        // One converter instance is reused for all elements, built with this converter's own
        // strict-mode flag.
        var converter =  new _TransformOptionConverter(_strictMode);
        foreach (var element in elements)
        {
            var converted = converter._fromJson(element, context);
            if (converted != null)
            {
                __GrapeCity.ArrayExtension.push(result, converted);
            }
        }
        return result;
    }
}
} // namespace GrapeCity.DataVisualization.Options
