/*
 * Reads the padding around a coordinate system into an option with top, right, bottom and left
 * values. A string is split on single spaces into at most four tokens, which are spread over the
 * sides by CSS shorthand rules. A number is applied to all four sides and an object is
 * deserialized directly. Null, undefined or an empty string give null, and any other shape is
 * reported as invalid.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;
using System.Text.Json.Serialization;
using _T = System.Boolean;

#nullable disable

namespace GrapeCity.DataVisualization.Options
{
    public class _CoordinateSystemPaddingOptionConverter : _BaseOptionConverter<IPaddingOption>
    {
        public _CoordinateSystemPaddingOptionConverter(_T strictMode) : base(strictMode) { }

        override public IPaddingOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined())
                return null;
            if(json._isString())
            {
                var sp = json._toString();
                if(sp._isNullOrEmptyString())
                    return null;
                var result = new List<IValueOption>();
                var tokens = sp.split(" ");
                // More than four tokens throw an invalid-value error when _strictMode is true;
                // otherwise the extra tokens are cut off so that only the first four are used.
                if(tokens.Count > 4)
                {
                    if (_strictMode != false)
                    {
                        if (_strictMode == true)
                        {
                            throw new OptionError(ErrorCode.Option_InvalidValue, json);
                        }
                    }
                    tokens.splice(4);
                }

                foreach (var token in tokens)
                {
                    // Splitting on one space leaves empty tokens where spaces repeat, so "10  20"
                    // yields 10, null, 20, giving top 10, no left or right, and bottom 20.
                    if(token._isNullOrEmptyString())
                    {
                        result.push(null);
                        continue;
                    }
                    var value = _ValueOptionExtension._parseStringPixelPercentageValueOption(token, null, 0, 1, absoluteValueIsAllowed:true, relativeValueIsAllowed:false);
                    //single value
                    if (_isStrictMode(context))
                    {
                        // In strict mode each token must parse to a non-negative plain number; a
                        // null result, a negative number or any other value type is reported
                        // against the whole string, yet the value is still kept.
                        if ((value == null || (value.type == ValueType.Number && value.value < 0) || value.type != ValueType.Number))
                            _processError(json, context, ErrorCode.Option_InvalidValue);
                    }
                    result.push(value);
                }

                var option = new _CoordinateSystemPaddingOption(null, context._strictMode);
                //CSS padding shortcuts
                if(result.Count == 1)
                {
                    option.left = result[0];
                    option.right = result[0];
                    option.top = result[0];
                    option.bottom = result[0];
                }
                else if (result.Count == 2)
                {
                    option.top = result[0];
                    option.bottom = result[0];
                    option.left = result[1];
                    option.right = result[1];
                }
                else if (result.Count == 3)
                {
                    option.top = result[0];
                    option.left = result[1];
                    option.right = result[1];
                    option.bottom = result[2];
                }
                else if (result.Count == 4)
                {
                    option.top = result[0];
                    option.right = result[1];
                    option.bottom = result[2];
                    option.left = result[3];
                }
                return option;
            }
            if(json._isNumber())
            {
                var value = _ValueOptionExtension._parseNumberPixelPercentageValueOption(json._toNumber(), json, 0, 1, absoluteValueIsAllowed: true, relativeValueIsAllowed: false);
                return new _CoordinateSystemPaddingOption(null, context._strictMode)
                {
                    left = value,
                    right = value,
                    top = value,
                    bottom = value,
                };
            }
            if (json._isNonNullObject())
                return _DeserializerUtility.deserializeObject(new _CoordinateSystemPaddingOption(null, context._strictMode), json, context);
            _processError(json, context, ErrorCode.Option_InvalidValue);
            return null;
        }
    }
}
