/*
 * Decides whether a JSON element can be read as a palette item, which is either a plain color or
 * an item with a type, data point label or format, and then builds it. _canConvert validates the
 * element in strict mode, sending color values to the string or object color converter and
 * reporting Options_InvalidConversion on a bad shape. _fromJson repeats the same branching on
 * "type", "dataPointLabel" and "format" to choose how the _PaletteItemOption is filled. Both
 * methods branch in the same order, so the cases accepted by one line up with the cases built by
 * the other.
 */
namespace GrapeCity.DataVisualization.Options
{
    using System.Collections.Generic;
    using System.Text.Json;
    using GrapeCity.DataVisualization.Chart;
    using GrapeCity.DataVisualization.Chart.Components.Common;
    using GrapeCity.DataVisualization.Chart.Components.Common.Palettes;
    using GrapeCity.DataVisualization.Chart.Drawing;
    using GrapeCity.DataVisualization.Chart.Drawing.Colors;
    using GrapeCity.DataVisualization.Chart.Drawing.ColorPaintService;
    using GrapeCity.DataVisualization.Chart.Geometries;
    using GrapeCity.DataVisualization.Chart.Geometries.Paths;
    using GrapeCity.DataVisualization.Chart.Styles.Animations;
    using GrapeCity.DataVisualization.Chart.Literals;
    using GrapeCity.DataVisualization.Chart.Text;
    using GrapeCity.DataVisualization.Chart.Outline;
    using GrapeCity.DataVisualization.Chart.Styles;
    using GrapeCity.DataVisualization.Chart.Styles.Outline;
    using GrapeCity.DataVisualization.Chart.Styles.Fill;
    using GrapeCity.DataVisualization.Chart.OBSOLETE;
    using GrapeCity.DataVisualization.TypeScript;

    public class _JsonObjectPaletteItemOptionConverter : _BaseJsonObjectConverter<IPaletteItemOption>
    {
        public _JsonObjectPaletteItemOptionConverter(bool strictMode) : base(strictMode) { }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                // Outside strict mode, any element that passes the base check is accepted without
                // the shape checks below.
                if (context._strictMode == false)
                    return true;
                // The "type" value is parsed both as a PaletteItemType and as a ColorOptionType.
                // Which of the two parses decides the branch, and a value that parses as neither
                // is an error.
                if (json.hasProperty("type") && !json._getParsedValue("type")._isNull())
                {
                    var typeProperty = json._getParsedValue("type");
                    var type = typeProperty._toEnumValueOrNull(typeof(PaletteItemType));
                    var colorType = typeProperty._toEnumValueOrNull(typeof(ColorOptionType));
                    if (type != null)
                    {
                        // A palette item type together with a label or format is checked like an
                        // accent item: "color" must not be an object, and any "value" must be a
                        // valid color.
                        if (json.hasProperty("dataPointLabel") ||
                            json.hasProperty("format"))
                        {
                            return this._isBarAccentColor(json, context);
                        }
                        // When "type" also parses as a color type, the whole element is validated
                        // as a color.
                        if (colorType != null)
                            return this._isColorHaveValue(json, context);
                        return true;
                    }
                    if (colorType != null)
                        return this._isColorHaveValue(json, context);
                    _processError(typeProperty, context, ErrorCode.Options_InvalidConversion);
                    return false;
                }
                // When "type" is missing or null, only the accent checks apply. These pass when
                // neither "color" nor "value" is present.
                return this._isBarAccentColor(json, context);
            }
            return false;
        }

        private bool _isBarAccentColor(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.hasProperty("color"))
            {
                var colorProperty = json._getParsedValue("color");
                if (colorProperty._isObject()) {
                    _processError(colorProperty, context, ErrorCode.Options_InvalidConversion);
                    return false;
                }
            }
            if (json.hasProperty("value"))
            {
                if (!this._isColorHaveValue(json._getParsedValue("value"), context))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A null value is accepted. Strings and objects go to the matching color converter's
        /// _canConvert, and every other kind (number, array, boolean) reports an error.
        /// </summary>
        private bool _isColorHaveValue(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isNull()) return true;
            if (json._isString())
            {
                return new _JsonStringColorOptionConverter(this._strictMode)._canConvert(json, context);
            }
            else if (json._isObject())
            {
                return new _JsonObjectColorOptionConverter(this._strictMode)._canConvert(json, context);
            }
            _processError(json, context, ErrorCode.Options_InvalidConversion);
            return false;
        }

        /// <summary>
        /// Uses the same dispatch as _isColorHaveValue but builds the color instead of checking it.
        /// Any other kind gives null without reporting an error.
        /// </summary>
        private IColorOption _createColorOption(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isString()) {
                return new _JsonStringColorOptionConverter(this._strictMode)._fromJson(json, context);
            }
            else if (json._isObject()) {
                return new _JsonObjectColorOptionConverter(this._strictMode)._fromJson(json, context);
            }
            return null;
        }

        public override IPaletteItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var JsonElement = json;
            if (JsonElement.hasProperty("type") && !JsonElement._getParsedValue("type")._isNull())
            {
                var typeProperty = JsonElement._getParsedValue("type");
                var type = typeProperty._toEnumValueOrNull(typeof(PaletteItemType));
                var colorType = typeProperty._toEnumValueOrNull(typeof(ColorOptionType));
                if (type != null)
                {
                    if (json.hasProperty("dataPointLabel") ||
                        json.hasProperty("format"))
                    {
                        var option = new _PaletteItemOption(default, context._strictMode);
                        option._assign(JsonElement, context);
                        // A Label type is kept only when "dataPointLabel" is present. An item
                        // whose Label type comes with only "format" ends up with the default type.
                        if (option.type == PaletteItemType.Label && !JsonElement.hasProperty("dataPointLabel"))
                            option.type = default;
                        return option;
                    }
                    // Here "type" parses as both kinds, so the element is read as a color. The
                    // type is reset and the color set only when a color was built; otherwise the
                    // option stays empty.
                    if (colorType != null)
                    {
                        var option = new _PaletteItemOption(default, context._strictMode);
                        var color = this._createColorOption(JsonElement, context);
                        if (color != null)
                        {
                            option.type = default;
                            option.color = color;
                        }
                        return option;
                    }
                    // A palette item type without a label, format or color reading yields an empty
                    // option; the parsed type itself is not stored.
                    return new _PaletteItemOption(default, context._strictMode);
                }
                // Same color path as above for a "type" that is only a color type.
                if (colorType != null)
                {
                    var option = new _PaletteItemOption(default, context._strictMode);
                    var color = this._createColorOption(JsonElement, context);
                    if (color != null)
                    {
                        option.type = default;
                        option.color = color;
                    }
                    return option;
                }
                // Reached when "type" parses as neither enum. Strict-mode _canConvert reports this
                // case as an error.
                return null;
            }
            if (JsonElement.hasProperty("dataPointLabel") ||
                JsonElement.hasProperty("format"))
            {
                var option = new _PaletteItemOption(default, context._strictMode);
                option._assign(JsonElement, context);
                // Without a "type", a "dataPointLabel" forces the Label type after _assign. A
                // "format" alone keeps whatever type _assign set.
                if (JsonElement.hasProperty("dataPointLabel"))
                    option.type = PaletteItemType.Label;
                return option;
            }
            // The element goes straight to the _PaletteItemOption constructor rather than through
            // _assign.
            return new _PaletteItemOption(json, context._strictMode);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            var anyOf = new List<IJsonSchemaDescription>();
            // The schema lists only the two color forms: the object color option description and a
            // reference to the string color definition.
            anyOf.push(new _JsonObjectColorOptionConverter(_strictMode)._getJsonSchemaDescription());
            anyOf.push(new _JsonSchemaRefDescription("#/$defs/StringColorOption"));
            return new _JsonSchemaAnyOfDescription(anyOf);
        }
    }
}
