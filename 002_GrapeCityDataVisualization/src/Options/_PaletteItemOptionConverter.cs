/*
 * Converts one JSON palette entry into an IPaletteItemOption whose type is value (a color) or
 * text. An object's "type" member is tried against both PaletteItemType and ColorOptionType. This
 * decides whether the object describes a palette item or is itself a color, which is then parsed
 * by _ColorOptionConverter. Objects without a usable type are sorted by whether they carry "text"
 * or "labels". A string is parsed only as a color. Null-like input gives null, and other kinds or
 * unknown types are reported and give null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Options
{
    public class _PaletteItemOptionConverter : _JsonDeserializerConverter<IPaletteItemOption>
    {
        public _PaletteItemOptionConverter(bool strictMode) : base(strictMode)
        {
        }

        public override IPaletteItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.__isNullLike())
                return null;

            if (json.ValueKind == JsonValueKind.Object)
            {
                // The indexer gives null when the member is absent, and a present but null-like
                // type falls through to the text and labels checks below.
                if (json.__indexer_String_default_true("type") != null)
                {
                    var jsonType = json.__indexer_String_default_true("type")!.Value;
                    if (!jsonType.__isNullLike())
                    {
                        // When both parses succeed, the palette item branch wins, and the color
                        // reading is used only when neither "text" nor "labels" is present.
                        var itemType = _AnyTypeExtension._toEnumValueOrNull(jsonType, typeof(PaletteItemType));
                        var colorType = _AnyTypeExtension._toEnumValueOrNull(jsonType, typeof(ColorOptionType));

                        if (itemType.HasValue)
                        {
                            if (json.__indexer_String_default_true("text") != null || json.__indexer_String_default_true("labels") != null)
                            {
                                IPaletteItemOption paletteItem = _BaseOptionExtension._fromJson(new _PaletteItemOption(null, context._strictMode), json, context);
                                // A declared text type that has only "labels" and no "text" member
                                // is downgraded to value.
                                if (paletteItem.type == PaletteItemType.text && json.__indexer_String_default_true("text") == null)
                                    paletteItem.type = PaletteItemType.value;
                                return paletteItem;
                            }

                            if (colorType.HasValue)
                            {
                                return new _PaletteItemOption(null, context._strictMode)
                                {
                                    type = PaletteItemType.value,
                                    color = new _ColorOptionConverter(_strictMode)._fromJson(json, context),
                                };
                            }

                            // A known item type with no text, labels or color reading yields an
                            // item with constructor defaults only.
                            return new _PaletteItemOption(null, context._strictMode);
                        }

                        if (colorType.HasValue)
                        {
                            return new _PaletteItemOption(null, context._strictMode)
                            {
                                type = PaletteItemType.value,
                                color = new _ColorOptionConverter(_strictMode)._fromJson(json, context),
                            };
                        }

                        _processError(jsonType, context, ErrorCode.UnknownOption);
                        return null;
                    }
                }

                if (json.__indexer_String_default_true("text") == null && json.__indexer_String_default_true("labels") == null)
                {
                    // Here the element itself is passed to the constructor, whereas other branches
                    // pass null and read the fields through _BaseOptionExtension._fromJson.
                    return new _PaletteItemOption(json, context._strictMode);
                }

                IPaletteItemOption paletteItem1 = _BaseOptionExtension._fromJson(new _PaletteItemOption(null, context._strictMode), json, context);
                // The presence of "text" forces the text type; with only "labels", the type that
                // was read is kept.
                if (json.__indexer_String_default_true("text") != null)
                    paletteItem1.type = PaletteItemType.text;
                return paletteItem1;
            }

            if (json.ValueKind == JsonValueKind.String)
            {
                var colorR = new _ColorOptionConverter(_strictMode)._fromJson(json, context);
                if (colorR != null)
                {
                    return new _PaletteItemOption(null, context._strictMode)
                    {
                        type = PaletteItemType.value,
                        color = colorR,
                    };
                }

                _processError(json, context, ErrorCode.UnknownOption);
                return null;
            }

            _processError(json, context, ErrorCode.UnknownOption);
            return null;
        }
    }
}
