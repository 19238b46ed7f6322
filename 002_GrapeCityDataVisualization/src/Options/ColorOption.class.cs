/*
 * Converters here turn JSON into color options and color stops and describe the JSON schema each
 * one accepts. The array converters build per-item converters for objects or strings, and the base
 * class they derive from uses those to read each element. The color option converter first checks
 * that any "type" value names a known ColorOptionType. Its reader then returns null for options
 * that carry no usable color. The color stop converter likewise returns null unless a non-null
 * color is present.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;
using System.Text.Json.Serialization;
using static GrapeCity.DataVisualization.Chart.Options._ColorOption;
using static GrapeCity.DataVisualization.Chart.Options._Helper;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Reads an array whose items may be color-stop objects or color strings.
    /// </summary>
    public class _JsonArrayColorStopOptionArrayConverter : _BaseJsonArrayOptionArrayConverter<IColorStopOption>
    {
        /// <summary>
        /// acceptNullItem defaults to true here, unlike the object-only array converter, but
        /// _fromJson removes null entries from the result anyway.
        /// </summary>
        public _JsonArrayColorStopOptionArrayConverter(bool strictMode, bool acceptNullItem = true) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IColorStopOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectColorStopOptionConverter(this._strictMode);
        }

        protected override IJsonDeserializerConverter<IColorStopOption> _createJsonStringItemConverter()
        {
            return new _JsonStringColorStopOptionConverter(this._strictMode);
        }

        /// <summary>
        /// The item schema accepts either the string form or the object form of a color stop,
        /// wrapped as an array description.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var jsonStringConverter = new _JsonStringColorStopOptionConverter(this._strictMode);
            var jsonObjectConverter = new _JsonObjectColorStopOptionConverter(this._strictMode);

            var schemas = new List<IJsonSchemaDescription>
            {
                jsonStringConverter._getJsonSchemaDescription(),
                jsonObjectConverter._getJsonSchemaDescription()
            };

            return new _JsonSchemaArrayDescription(schemas);
        }

        /// <summary>
        /// Items that the item converters rejected come back as null and are filtered out, so the
        /// returned list never holds null stops.
        /// </summary>
        public override List<IColorStopOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return base._fromJson(json, context).filter(item => item != null);
        }
    }

    public class _JsonObjectColorOptionConverter : _BaseJsonObjectConverter<IColorOption>
    {
        public _JsonObjectColorOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        /// <summary>
        /// A missing "type" property and an undefined "type" both pass. A type that matches no
        /// ColorOptionType value is reported as TypeMismatched and rejected.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (json.hasProperty("type"))
                {
                    var typeJson = json.property("type");
                    if (typeJson._isUndefined())
                        return true;
                    if (_EnumExtension._toEnumValueOrNull(typeJson, typeof(ColorOptionType)) != null)
                        return true;

                    _processError(typeJson, context, ErrorCode.TypeMismatched);

                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null instead of a half-built option. That covers null JSON, an undefined "type",
        /// a CSS color without a color, and a gradient without stops.
        /// </summary>
        public override IColorOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull())
                return null;

            // This mirrors _canConvert, which accepts an undefined "type". Such input passes the
            // check but still yields no option.
            if (json.hasProperty("type"))
            {
                if (json.property("type")._isUndefined())
                    return null;
            }

            var colorOption = _ColorOptionConverterUtility._toColorOptionFromObject(json, context);
            if (colorOption != null)
            {
                // Each gradient must keep at least one color stop. For example,
                // {"type":"linearGradient","colorStops":[]} gives a Count of 0 and the result is
                // null.
                if (colorOption.type == ColorOptionType.CssColor)
                {
                    if (((ICssColorOption)colorOption).color != null)
                        return colorOption;
                    else
                        return null;
                }
                else if (colorOption.type == ColorOptionType.LinearGradient)
                {
                    var colorStops = (colorOption as ILinearGradientOption).colorStops;
                    if (colorStops != null && colorStops.Count > 0)
                        return colorOption;
                    return null;
                }
                else if (colorOption.type == ColorOptionType.RadialGradient)
                {
                    var colorStops = (colorOption as IRadialGradientOption).colorStops;
                    if (colorStops != null && colorStops.Count > 0)
                        return colorOption;
                    return null;
                }

                // Types other than the three checked above are returned without any completeness
                // check.
                return colorOption;
            }
            return null;
        }

        /// <summary>
        /// The JSON may match any one of the four referenced schemas: CSS color, linear gradient,
        /// radial gradient or plain string.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var schemas = new List<IJsonSchemaDescription>
            {
                new _JsonSchemaRefDescription(_ColorOptionTypeDir + "css-color.json"),
                new _JsonSchemaRefDescription(_ColorOptionTypeDir + "linear-gradient.json"),
                new _JsonSchemaRefDescription(_ColorOptionTypeDir + "radial-gradient.json"),
                new _JsonSchemaRefDescription(_ColorOptionTypeDir + "string.json")
            };

            return new _JsonSchemaAnyOfDescription(schemas);
        }
    }

    public class _JsonObjectColorStopOptionArrayConverter : _BaseJsonOptionArrayConverter<IColorStopOption>
    {
        /// <summary>
        /// Null items are rejected by default in this object-only array form.
        /// </summary>
        public _JsonObjectColorStopOptionArrayConverter(bool strictMode, bool acceptNullItem = false) : base(strictMode, acceptNullItem)
        {
        }

        protected override IJsonDeserializerConverter<IColorStopOption> _createJsonObjectItemConverter()
        {
            return new _JsonObjectColorStopOptionConverter(this._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonObjectColorStopOptionConverter(this._strictMode)._getJsonSchemaDescription();
        }
    }

    public class _JsonObjectColorStopOptionConverter : _BaseJsonObjectConverter<IColorStopOption>
    {
        public _JsonObjectColorStopOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        /// <summary>
        /// The stop built here is thrown away, so only what _setProperties does to the context has
        /// any effect. The method returns true whenever the base check passes.
        /// </summary>
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                var offset = null as JsonElement?;

                _setProperties(new _ColorStopOption(offset, context._strictMode), json, context);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires a "color" property whose JSON value is not null and which produces a non-null
        /// color. For example, {"offset":0.5} has no color and yields null.
        /// </summary>
        public override IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (!json.hasProperty("color"))
                return null;

            var offset = null as JsonElement?;

            var colorStopOption = new _ColorStopOption(offset, context._strictMode);
            _setProperties(colorStopOption, json, context);
            if (colorStopOption.color == null)
                return null;
            // This case applies when the stop's color is set but the JSON "color" value is an
            // explicit null; the stop is then discarded.
            if (!json.property("color")._isNull())
                return colorStopOption;
            return null;
        }

        /// <summary>
        /// The color-stop schema lives in the same directory as the color option type schemas.
        /// </summary>
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaRefDescription(_ColorOptionTypeDir + "color-stop.json");
        }
    }
}
