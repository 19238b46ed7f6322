/*
 * Turns one JSON element into a transform option by choosing among the aggregate, bin, calculate
 * and unpivot option classes. An object's "type" property, read through the enum converter, picks
 * the class directly; when that yields nothing, the class is inferred from which properties are
 * present. Null or undefined input gives null, and any other non-object input is passed to
 * _processError. The chosen option class then parses the whole element itself, so this converter
 * only routes and never reads the transform's own fields.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using __GrapeCity = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
public class _TransformOptionConverter
: _BaseOptionConverter<ITransformOption>
{
    public _TransformOptionConverter(bool strictMode)
    : base(strictMode)
    {
    }

    public override ITransformOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
    {
        if (JsonConverterHelper.IsNullOrUndefined(json))
        {
            return null;
        }

        if (JsonConverterHelper.IsObject(json))
        {
            // typeValue stays null both when "type" is absent and when the enum converter rejects
            // it, so a bad "type" falls through to property-based inference instead of failing
            // here.
            int? typeValue = null;
            if (JsonConverterHelper.HasProperty(json, "type"))
            {
                typeValue = new _EnumConverter(_strictMode, typeof(TransformType), null)._fromJson(JsonConverterHelper.GetProperty(json, "type"), context);
            }
            TransformType? value = null;
            if (typeValue != null)
            {
                value = _NativeExtension._enumValueToEnum<TransformType>(typeValue.Value, typeof(TransformType));
            }

            if (value != null)
            {
                // In strict mode the cases check that their required keys are present before
                // delegating, throwing OptionError with the missing key's name; Bin has no such
                // check.
                switch (value.Value)
                {
                    case TransformType.Aggregate:
                        // For example, {"type":"aggregate"} with no "aggregate" key throws in
                        // strict mode and is otherwise handed to the aggregate parser as it is.
                        if (!JsonConverterHelper.HasProperty(json, "aggregate") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "aggregate");
                        }
                        return new _AggregateTransformOption(null, context._strictMode)._fromJson(json, context);
                    case TransformType.Bin:
                        return new _BinTransformOption(null, context._strictMode)._fromJson(json, context);
                    case TransformType.Calculate:
                        if (!JsonConverterHelper.HasProperty(json, "calculate") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "calculate");
                        }
                        if (!JsonConverterHelper.HasProperty(json, "as") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "as");
                        }
                        return new _CalculateTransformOption(null, context._strictMode)._fromJson(json, context);
                    case TransformType.Unpivot:
                        if (!JsonConverterHelper.HasProperty(json, "fold") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "fold");
                        }
                        if (!JsonConverterHelper.HasProperty(json, "as") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "as");
                        }
                        if (!JsonConverterHelper.HasProperty(json, "field") && _isStrictMode(context))
                        {
                            throw new OptionError(ErrorCode.INVALID_OPTION_PROPERTY, "field");
                        }
                        return new _UnpivotTransformOption(null, context._strictMode)._fromJson(json, context);
                }
                // Reached only when "type" converted to a TransformType value that none of the
                // four cases handles.
                _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
                return null;
            }
            else
            {
                // The checks run in a fixed order and the first match wins, so {"aggregate":…,
                // "calculate":…, "as":…} becomes an aggregate transform; reordering them changes
                // how such objects are classified.
                if (JsonConverterHelper.HasProperty(json, "aggregate"))
                {
                    var result = new _AggregateTransformOption(null, context._strictMode)._fromJson(json, context);
                    // type is set explicitly because the JSON carried no usable "type" for the
                    // parser to copy.
                    result.type = TransformType.Aggregate;
                    return result;
                }
                // Bin and unpivot need three keys each and calculate needs two, so a lone "bin" or
                // "fold" key does not match.
                if (JsonConverterHelper.HasProperty(json, "bin") && JsonConverterHelper.HasProperty(json, "as") && JsonConverterHelper.HasProperty(json, "field"))
                {
                    var result = new _BinTransformOption(null, context._strictMode)._fromJson(json, context);
                    result.type = TransformType.Bin;
                    return result;
                }
                if (JsonConverterHelper.HasProperty(json, "calculate") && JsonConverterHelper.HasProperty(json, "as"))
                {
                    var result = new _CalculateTransformOption(null, context._strictMode)._fromJson(json, context);
                    result.type = TransformType.Calculate;
                    return result;
                }
                if (JsonConverterHelper.HasProperty(json, "fold") && JsonConverterHelper.HasProperty(json, "as") && JsonConverterHelper.HasProperty(json, "field"))
                {
                    var result = new _UnpivotTransformOption(null, context._strictMode)._fromJson(json, context);
                    result.type = TransformType.Unpivot;
                    return result;
                }
                
                // An object matching no key pattern is dropped silently here, unlike a non-object,
                // which is reported.
                return null;
            }
        }
        _processError(json, context, ErrorCode.INVALID_OPTION_VALUE);
        return null;
    }
}
} // namespace GrapeCity.DataVisualization.Options
