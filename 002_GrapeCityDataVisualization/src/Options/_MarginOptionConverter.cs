/*
 * Builds an IMarginOption from JSON given as a CSS-like string, a single number or an object. A
 * string goes through _parse, which splits it on spaces and strips an optional px suffix. It then
 * checks each token against an unsigned-decimal pattern and spreads one to four values over the
 * sides in CSS shorthand order: top, right, bottom, left. A number sets all four sides to the same
 * value. An object with properties is copied onto a new _MarginOption, while an empty object gives
 * null. Strict mode decides whether bad tokens or extra segments throw OptionError or are
 * tolerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using s = GrapeCity.DataVisualization.TypeScript.StringExtension;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _MarginOptionConverter : _JsonDeserializerConverter<IMarginOption>
    {
        /// <summary>
        /// When true, tokens such as "10px" lose their suffix before validation; when false, such
        /// tokens fail the numeric pattern.
        /// </summary>
        private readonly bool _acceptPX;

        public _MarginOptionConverter(bool strictMode, bool accepctPX = true) : base(strictMode)
        {
            this._acceptPX = accepctPX;
        }
        public override IMarginOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return null;
            if (json._isTypeString())
            {
                // The converter's strict mode is only a fallback here, because _parse prefers the
                // context's own setting when it has one.
                var result = _parse(json._asString(), context, _strictMode, _acceptPX);
                if (result != null)
                {
                    // Only a successfully parsed margin is linked to its source JSON; an empty
                    // string gives null and is returned untouched.
                    result._setOption(json);
                }
                return result;
            }
            else
            if (json._isTypeNumber())
            {
                // A bare number applies to every side, e.g. 5 gives top, right, bottom and left of
                // 5.
                var value = json._asFloat64();
                return new _MarginOption(null, context._strictMode)
                {
                    left = value,
                    right = value,
                    top = value,
                    bottom = value
                };
            }
            else
            if (json._isTypeObject())
            {
                if (!json._asObject()._hasAnyProperty())
                {
                    return null;
                }
                else
                {
                    return context._assignWithMemberTypeName<_MarginOption>(new _MarginOption(null, context._strictMode), json);
                }
            }
            this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            return null;
        }
        public static _MarginOption? _parse(string text, IJsonDeserializerContext settings, bool defaultStrictMode, bool accepctPX = true)
        {
            // An empty string yields no margin at all rather than a zero margin.
            if (text == "") return null;
            // The context's strict mode, when set, overrides the converter's default.
            bool strictMode = settings._strictMode ?? defaultStrictMode;
            double top, bottom, left, right;

            var segments = s.split(text, " ");

            // More than four values throw in strict mode. Otherwise the list is spliced at index
            // 4, so "1 2 3 4 5" is read as "1 2 3 4".
            if (segments.Count > 4)
            {
                if (strictMode)
                {
                    throw new OptionError(ErrorCode.ORC_INVALID_TYPE, text);
                }
                else
                {
                    ArrayExtension.splice<string>(segments, 4);
                }
            }

            var marginSet = new List<double>();
            foreach (var item in segments)
            {
                var px = s.trim(item);
                                
                // When px is accepted, the last two characters are dropped, e.g. "10px" becomes
                // "10".
                if (accepctPX && s.lastIndexOf(px, "px") >= 0)
                {
                    px = s.substring(px, 0, px.Length - "px".Length);
                }

                // The pattern allows surrounding whitespace and an unsigned decimal with at least
                // one digit, such as "3", "3." or ".5". It rejects signs, exponents, a lone "."
                // and an empty token.
                if (new RegExp(@"^\s*(?=.?\d)\d*(?:\.\d*)?\s*$", "").test(px))
                {
                    ArrayExtension.push(marginSet, Functions.parseFloat(px));
                }
                else
                {
                    // In lenient mode an invalid token counts as 0, so "10 abc" gives top and
                    // bottom 10 and left and right 0.
                    if (strictMode)
                    {
                        throw new OptionError(ErrorCode.ORC_INVALID_TYPE, text);
                    }
                    else
                    {
                        ArrayExtension.push(marginSet, 0);
                    }
                }
            }

            // Every side starts at 0, so a value count outside one to four leaves all sides at 0.
            top = 0;
            bottom = 0;
            left = 0;
            right = 0;


            switch (marginSet.Count)
            {
                // Shorthand order is top, right, bottom, left. With three values the middle one
                // covers both left and right, e.g. "1 2 3" gives top 1, left and right 2, bottom
                // 3.
                case 4:
                    {
                        top = ArrayExtension.get(marginSet, 0);
                        right = ArrayExtension.get(marginSet, 1);
                        bottom = ArrayExtension.get(marginSet, 2);
                        left = ArrayExtension.get(marginSet, 3);
                    }
                    break;
                case 3:
                    {
                        top = ArrayExtension.get(marginSet, 0);
                        left = right = ArrayExtension.get(marginSet, 1);
                        bottom = ArrayExtension.get(marginSet, 2);
                    }
                    break;
                case 2:
                    {
                        top = bottom = ArrayExtension.get(marginSet, 0);
                        left = right = ArrayExtension.get(marginSet, 1);
                    }
                    break;
                case 1:
                    {
                        left = right = top = bottom = ArrayExtension.get(marginSet, 0);
                    }
                    break;
            }

            // Null is returned only when all four sides are NaN. Otherwise each side is assigned
            // separately, so a NaN side stays unset on the option.
            if (Functions.isNaN(top) &&
                Functions.isNaN(bottom) &&
                Functions.isNaN(left) &&
                Functions.isNaN(right))
            {
                return null;
            }
            else
            {

                var margin = new _MarginOption(null, settings._strictMode);
                if (!Functions.isNaN(top))
                {
                    margin.top = top;
                }
                if (!Functions.isNaN(bottom))
                {
                    margin.bottom = bottom;
                }
                if (!Functions.isNaN(left))
                {
                    margin.left = left;
                }
                if (!Functions.isNaN(right))
                {
                    margin.right = right;
                }

                return margin;
            }
        }
    }
}
