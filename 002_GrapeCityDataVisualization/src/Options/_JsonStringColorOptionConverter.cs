/*
 * Converts JSON string values into color options and describes the accepted strings as a JSON
 * schema. _canConvert screens a value: it accepts an empty string and rejects a non-string without
 * reporting an error. Any other string is parsed through _ColorOptionConverterUtility, and a parse
 * failure is reported through _processError. _fromJson parses the string again to build the
 * result, and _getJsonSchemaDescription lists named colors plus seven string patterns.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.TypeScript;
    using JsonStrings = GrapeCity.DataVisualization.Chart._JsonElementExtension;
    using ObjectUtility = global::dp;
    using Strings = global::dq;

    public class _JsonStringColorOptionConverter : _JsonDeserializerConverter<IColorOption>, IWithJsonSchemaDescription
    {
        /// <summary>
        /// Matches rgb with three 1–3 digit channels, e.g. "rgb(255, 0, 0)"; the digit limit does
        /// not cap values at 255.
        /// </summary>
        public const string _rgbPattern = "^\\s*rgb\\(\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})\\s*\\)\\s*$";
        /// <summary>
        /// The alpha part accepts 0, 0.x, 1, 1.0 or .x, so "rgba(0,0,0,.5)" matches but
        /// "rgba(0,0,0,0.)" does not.
        /// </summary>
        public const string _rgbaPattern = "^\\s*rgba\\(\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})\\s*,\\s*(0(\\.\\d+)?|1(\\.0)?|\\.\\d+)\\s*\\)\\s*$";
        public const string _hslPattern = "^\\s*hsl\\(\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})%\\s*,\\s*(\\d{1,3})%\\s*\\)\\s*$";
        /// <summary>
        /// Unlike rgba, the hsla alpha also accepts "100%".
        /// </summary>
        public const string _hslaPattern = "^\\s*hsla\\(\\s*(\\d{1,3})\\s*,\\s*(\\d{1,3})%\\s*,\\s*(\\d{1,3})%\\s*,\\s*(0(\\.\\d+)?|1(\\.0+)?|100%)\\s*\\)\\s*$";
        /// <summary>
        /// Accepts 3 or 6 hex digits followed by an optional 2-digit group, e.g. "#ff000080".
        /// </summary>
        public const string _hexPattern = "^\\s*#([0-9a-fA-F]{3}|[0-9a-fA-F]{6})([0-9a-fA-F]{2})?\\s*$";
        public _JsonStringColorOptionConverter(bool strictMode) : base(strictMode)
        {
            return;
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (JsonStrings._isString(json))
            {
                string js = JsonStrings._getString(json);
                // The empty string passes here without parsing; _fromJson substitutes a default
                // for it.
                if (js == "")
                {
                    return true;
                }

                if (_ColorOptionConverterUtility._toColorOptionFromString(js, context) == null)
                {
                    _processError(json, context, (ErrorCode)ObjectUtility.a(16));
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects a string element, as checked by _canConvert.
        /// </summary>
        public override IColorOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            string s = JsonStrings._getString(json);
            if (s == "")
            {
                s = Strings.j("", 62464);
            }

            if (_ColorOptionConverterUtility._toColorOptionFromString(s, context) is var option &&
                option != null)
            {
                ((_Option)option)._setOption(json);
                return option;
            }

            throw new RuntimeError((ErrorCode)ObjectUtility.a(24), json);
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            List<string> colorStrs = _NamedNativeColor._namedNativeColor._getColorNames();
            // unshift puts the empty string and two further entries ahead of the named colors in
            // the enum.
            colorStrs.unshift(new string[] { "", Strings.j("", 57676), Strings.j("", 61410) });

            List<IJsonSchemaDescription> items = new List<IJsonSchemaDescription>();
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringEnumDescription(colorStrs) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 59833)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 63405)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 57861)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 60744)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 62353)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 58271)) });
            items.push(new IJsonSchemaDescription[] { new _JsonSchemaStringPatternDescription(Strings.j("", 63452)) });

            return new _JsonSchemaAnyOfDescription(items);
        }
    }
}
