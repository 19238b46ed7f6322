/*
 * Parses padding given as a CSS-style shorthand string, a single number or an object into an
 * IPaddingOption with top, right, bottom and left values. A string is split on single spaces, and
 * each part is parsed as a pixel value. The one to four results are then spread over the four
 * sides in CSS order. A number gives every side the same pixel value, and an object is filled by
 * _BaseOptionExtension._fromJson. Null-like input, an empty string and an object for which
 * __hasValue is false all yield null.
 */
using System.Text.Json;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _PaddingOptionConverter : _BaseOptionConverter<IPaddingOption>
    {
        public _PaddingOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // This is nullable, so only an explicit true makes more than four parts throw below;
            // false or unset truncates instead.
            var strictMode = context._strictMode;

            if (json.__isNullLike()) return null;
            if (json.ValueKind == JsonValueKind.String)
            {
                var jsonString = json.__asString();
                if (jsonString._isNullOrEmptyString())
                    return null;

                var values = new List<IValueOption>();
                // Splitting on one space means that doubled spaces produce empty parts, which
                // become null sides. For example, "4  8" yields the parts 4, empty and 8, so top
                // is 4, left and right are null, and bottom is 8.
                var jsonStringParts = jsonString.split(" ");
                if (jsonStringParts.Count > 4)
                {
                    if (strictMode.HasValue)
                    {
                        if (strictMode.Value)
                        {
                            throw new OptionError(ErrorCode.UnknownOption, json);
                        }
                    }

                    // Keeps the first four parts, so "1 2 3 4 5" is read as "1 2 3 4".
                    jsonStringParts.splice(4);
                }

                foreach (var part in jsonStringParts)
                {
                    if (part._isNullOrEmptyString())
                        values.push(null);
                    else
                    {
                        var value = _ValueOptionExtension._parseStringPixelValueOption(part, null);
                        if (_isStrictMode(context))
                        {
                            // The strict check rejects parts that don't parse, non-pixel units and
                            // negative pixels. Once _processError returns, the parsed value is
                            // still pushed.
                            if (value == null || ((value.type == ValueType.pixel && value.value < 0.0) || value.type != ValueType.pixel))
                            {
                                _processError(json, context, ErrorCode.UnknownOption);
                            }
                        }

                        values.push(value);
                    }
                }

                var result = new _PaddingOption(null, strictMode);

                // Because the string is non-empty, the split gives one to four parts, so exactly
                // one branch runs. For example, "5 10" gives top and bottom 5 and left and right
                // 10.
                if (values.Count == 1)
                {
                    result.left = values.get(0);
                    result.top = values.get(0);
                    result.right = values.get(0);
                    result.bottom = values.get(0);
                }
                else if (values.Count == 2)
                {
                    result.top = values.get(0);
                    result.right = values.get(1);
                    result.bottom = values.get(0);
                    result.left = values.get(1);
                }
                else if (values.Count == 3)
                {
                    result.top = values.get(0);
                    result.left = values.get(1);
                    result.right = values.get(1);
                    result.bottom = values.get(2);
                }
                else if (values.Count == 4)
                {
                    result.top = values.get(0);
                    result.right = values.get(1);
                    result.bottom = values.get(2);
                    result.left = values.get(3);
                }

                return result;
            }

            if (json.ValueKind == JsonValueKind.Number)
            {
                var jsonNumber = json.__asDouble();
                var result = new _PaddingOption(null, strictMode);
                // The same option instance is assigned to all four sides.
                var optValue = _ValueOptionExtension._pixelValueOption(jsonNumber, json);
                result.left = optValue;
                result.top = optValue;
                result.right = optValue;
                result.bottom = optValue;
                return result;
            }

            if (json.ValueKind == JsonValueKind.Object)
            {
                if (!json.__hasValue())
                {
                    return null;
                }

                return _BaseOptionExtension._fromJson(new _PaddingOption(null, context._strictMode), json, context);
            }

            _processError(json, context, ErrorCode.UnknownOption);
            return null;
        }
    }
}
