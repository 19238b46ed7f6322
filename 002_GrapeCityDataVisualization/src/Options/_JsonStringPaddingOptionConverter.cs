/*
 * Parses a space-separated padding string into a padding option, using the CSS shorthand order for
 * one to four values. _canConvert accepts an empty string and any string in non-strict mode, and
 * leaves strict strings to the base converter's pattern check. _fromJson splits the string, parses
 * each piece with _parseValueOption and fills a padding option made by _createPaddingOption. Both
 * are virtual, so subclasses can change the value type or the option type.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringPaddingOptionConverter : _BaseJsonStringPatternConverter<IPaddingOption>
    {
        /// <summary>
        /// This default pattern accepts up to four comma-separated numbers, each with an optional
        /// decimal part, exponent and "px" suffix.
        /// </summary>
        public _JsonStringPaddingOptionConverter(bool strictMode, string? paddingPattern = "^\\s*((\\d+(\\.\\d+)?([eE][-+]?\\d+)?|(\\.\\d+)([eE][-+]?\\d+)?)(px)?)?(\\s*,(\\s*(\\d+(\\.\\d+)?([eE][-+]?\\d+)?|(\\.\\d+)([eE][-+]?\\d+)?)(px)?)?){0,3}\\s*$")
     : base(strictMode, paddingPattern, false)//jsonStringPaddingPattern
        {
        }


        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.String)
            {
                if (_JsonElementExtension._getString(json)!.Length == 0)
                {
                    return true;
                }
                if (context._strictMode == null || context._strictMode == false)
                {
                    return true;
                }
                return base._canConvert(json, context);
            }
            // Only strings are accepted; any other JSON kind is rejected.
            return false;
        }

        public override IPaddingOption? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var str = _JsonElementExtension._getString(json)!;
            if (_Utility._isNullOrEmptyString(str) == true)
            {
                // An empty string converts to null rather than to a padding option with no sides
                // set.
                return null;
            }
            var parts = new List<IValueOption?>();
            // The split is on single spaces, so a double space leaves an empty piece. Empty pieces
            // become null slots below, which still count toward the shorthand size.
            var strParts = str.split(" ");
            if (strParts.Count > 4)
            {
                // Only the first four pieces are kept; any extra values are ignored.
                strParts.splice(4, null);
            }
            foreach (var part in strParts)
            {
                if (_Utility._isNullOrEmptyString(part) == true)
                {
                    parts.push(null);
                    continue;
                }
                var option = _parseValueOption(part);
                parts.push(option);
            }
            var paddingOption = _createPaddingOption(context);
            // A null slot leaves that side unset. For example, "10  20" splits into "10", "" and
            // "20", three parts, so top is 10, left and right stay unset and bottom is 20.
            if (parts.Count == 1)
            {
                if (parts.get(0) != null)
                {
                    paddingOption.left = paddingOption.top = paddingOption.right = paddingOption.bottom = parts.get(0);
                }
            }
            else if (parts.Count == 2)
            {
                if (parts.get(0) != null)
                {
                    paddingOption.top = paddingOption.bottom = parts.get(0);
                }
                if (parts.get(1) != null)
                {
                    paddingOption.left = paddingOption.right = parts.get(1);
                }
            }
            else if (parts.Count == 3)
            {
                if (parts.get(0) != null)
                {
                    paddingOption.top = parts.get(0);
                }
                if (parts.get(1) != null)
                {
                    paddingOption.left = paddingOption.right = parts.get(1);
                }
                if (parts.get(2) != null)
                {
                    paddingOption.bottom = parts.get(2);
                }
            }
            else if (parts.Count == 4)
            {
                if (parts.get(0) != null)
                {
                    paddingOption.top = parts.get(0);
                }
                if (parts.get(1) != null)
                {
                    paddingOption.right = parts.get(1);
                }
                if (parts.get(2) != null)
                {
                    paddingOption.bottom = parts.get(2);
                }
                if (parts.get(3) != null)
                {
                    paddingOption.left = parts.get(3);
                }
            }
            return paddingOption;
        }

        protected virtual IValueOption _parseValueOption(string part)
        {
            // Pixel-value parsing is the default; override this to parse pieces differently.
            return _ValueOptionExtension._parseStringPixelValueOption(part, null);
        }

        protected virtual IPaddingOption _createPaddingOption(IJsonDeserializerContext context)
        {
            return new _PaddingOption(null, context._strictMode);
        }
    }
}
