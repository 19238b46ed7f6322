/*
 * Turns a palette entry written in JSON into a palette item option. It accepts an object with
 * "type" or "color", an "item" holding an enum name of the palette item type or of the color
 * option type, or a bare element. _canConvert validates first: in strict mode it accepts whatever
 * the base check accepts. Otherwise a "color" is tested against both enums and then by
 * _checkOption against the string and object color converters. _fromJson then builds the option,
 * and the schema offers either a palette item type reference or the object color schema.
 */
using System.Text.Json;
using System.Collections.Generic;

using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options 
{
	public class _JsonObjectPaletteItemOptionConverter :_BaseJsonObjectConverter<IPaletteItemOption>
	{
		public _JsonObjectPaletteItemOptionConverter(bool strictMode) : base(strictMode)
		{
		}
		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			// Every further check runs only once the base converter has accepted the element; a
			// base rejection returns false at the end.
			var canConvert = base._canConvert(json,context);
			if (canConvert)
			{
				if(_strictMode != null && _strictMode == true)
				{
					return true;
				}
				// Outside strict mode, a defined "color" is first matched against enum names, and
				// a null result from either reading counts as no match.
				if (_JsonElementExtension._hasProperty(json,"color"))
				{
					if (!_JsonElementExtension._isUndefined(_JsonElementExtension._getProperty(json, "color")))
					{
						JsonElement color = _JsonElementExtension._getProperty(json, "color");
						// Both enum readings are taken up front, and the palette item type reading
						// is tested first when both match.
						int? itemType = _EnumExtension._toEnumValueOrNull(color, typeof(PaletteItemType));
						int? colorType = _EnumExtension._toEnumValueOrNull(color, typeof(ColorOptionType));
						if (itemType != null)
						{
							if (_JsonElementExtension._hasProperty(json, "type") || _JsonElementExtension._hasProperty(json, "color"))
							{
								return true;
							}
						}
						else
						{
							if (colorType != null)
							{
								if (_JsonElementExtension._hasProperty(json, "type") || _JsonElementExtension._hasProperty(json, "color"))
								{
									return true;
								}
							}
							else
							{
								// A color naming neither enum is reported as an invalid key value
								// and rejected here, without reaching the color converters in
								// _checkOption.
								this._processError(color, context, ErrorCode._JsonConverter_ReadFailed_InvalidKeyValue);
								return false;
							}
						}
					}
				}
				// Reached when "color" is absent or undefined; the remaining checks look at "item"
				// and "color" separately.
				return this._checkOption(json,context);
			}
			return false;
		}
		private bool _checkOption(JsonElement json, IJsonDeserializerContext context)
		{
			// A present "item" must be a JSON object; any other kind is reported and the whole
			// entry rejected.
			if (_JsonElementExtension._hasProperty(json,"item"))
			{
				JsonElement item = _JsonElementExtension._getProperty(json, "item");
				if (!_JsonElementExtension._isObject(item))
				{
					this._processError((item), context, ErrorCode._JsonConverter_ReadFailed_InvalidKeyValue);
					return false;
				}
			}
			if (_JsonElementExtension._hasProperty(json,"color"))
			{
				if (!this._checkColorOrType(_JsonElementExtension._getProperty(json, "color"), context))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Validates a color by its JSON kind. Undefined passes, and strings and objects are
		/// delegated to their color converters. Any other kind is reported as an invalid key value.
		/// </summary>
		private bool _checkColorOrType(JsonElement color, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._isUndefined(color))
			{
				return true;
			}
			if (_JsonElementExtension._isString(color))
			{
				return (new _JsonStringColorOptionConverter(_strictMode)._canConvert(color, context));
			}
			else if (_JsonElementExtension._isObject(color))
			{
				return (new _JsonObjectColorOptionConverter(_strictMode)._canConvert(color, context));
			}
			this._processError((color), context, ErrorCode._JsonConverter_ReadFailed_InvalidKeyValue);
			return false;
		}
		/// <summary>
		/// Reading counterpart of _checkColorOrType: it returns null for kinds other than string or
		/// object instead of reporting, so callers null-check the result.
		/// </summary>
		private IColorOption _fromJsonColor(JsonElement color, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._isString(color))
			{
				return (new _JsonStringColorOptionConverter(_strictMode)._fromJson((color), context));
			}
			else if (_JsonElementExtension._isObject(color))
			{
				return (new _JsonObjectColorOptionConverter(_strictMode)._fromJson((color), context));
			}
			return default(IColorOption);
		}
		/// <summary>
		/// Three paths are tried in turn: an enum-named "item", then any object with "type" or
		/// "color" copied through JsonOption.to, then a fallback that hands the element itself to
		/// the option constructor.
		/// </summary>
		public override IPaletteItemOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._hasProperty(json,"item"))
			{
				if (!_JsonElementExtension._isUndefined(_JsonElementExtension._getProperty(json, "item")))
				{
					JsonElement item = _JsonElementExtension._getProperty(json, "item");
					// Both enum readings of "item" decide the shape, as they do for "color" in
					// _canConvert.
					int? itemType = _EnumExtension._toEnumValueOrNull(item, typeof(PaletteItemType));
					int? colorType = _EnumExtension._toEnumValueOrNull(item, typeof(ColorOptionType));
					if (itemType != null)
					{
						// With an item-type name plus an explicit "type" or "color", the object's
						// own properties are copied through JsonOption.to.
						if (_JsonElementExtension._hasProperty(json, "type") || _JsonElementExtension._hasProperty(json, "color"))
						{
							IPaletteItemOption option = new _PaletteItemOption(default(JsonElement?), context._strictMode);
							JsonOption.to(option, json, context);
							if (option.type == PaletteItemType.Index && !_JsonElementExtension._hasProperty(json, "type"))
							{
								option.type = PaletteItemType.Index;
							}
							return (option);
						}
						// Without "type" or "color", a color-type name produces an Index item
						// whose color comes from _fromJsonColor; a null color is simply not
						// assigned.
						if (colorType != null)
						{
							_PaletteItemOption option = new _PaletteItemOption(default(JsonElement?), context._strictMode);
							option.type = PaletteItemType.Index;
							IColorOption color1 = this._fromJsonColor(json, context);
							if (color1 != null)
							{
								option.color = color1;
							}
							return option;
						}
						// When the name matches only the palette item type, an empty option is
						// returned.
						return (new _PaletteItemOption(default(JsonElement?), context._strictMode));
					}
					else
					{
						// A name matching only the color option type gives the same Index item as
						// above.
						if (colorType != null)
						{
							_PaletteItemOption option = new _PaletteItemOption(default(JsonElement?), context._strictMode);
							option.type = PaletteItemType.Index;
							IColorOption color2 = this._fromJsonColor(json, context);
							if (color2 != null)
							{
								option.color = color2;
							}
							return (option);
						}
						// An "item" matching neither enum yields null rather than an option.
						return null;
					}
				}
			}
			// Reached when "item" is missing or undefined.
			if (_JsonElementExtension._hasProperty(json, "type") || _JsonElementExtension._hasProperty(json, "color"))
			{
				_PaletteItemOption option = new _PaletteItemOption(default(JsonElement?), context._strictMode);
				JsonOption.to(option, json, context);
				// Only an undefined "item" can be present here, and it still forces the type to
				// Index after copying.
				if (_JsonElementExtension._hasProperty(json, "item"))
				{
					option.type = PaletteItemType.Index;
				}
				return (option);
			}
			// With neither "type" nor "color" present, the raw element goes to the constructor
			// instead of the default used on the other paths.
			return (new _PaletteItemOption((json), context._strictMode));
		}
		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			var options = new List<IJsonSchemaDescription>();
			ArrayExtension.push(options, new IJsonSchemaDescription[] {
				new _JsonSchemaRefDescription("#/definitions/PaletteItemType"),
			});
			ArrayExtension.push(options, new IJsonSchemaDescription[] {
				new _JsonObjectColorOptionConverter(_strictMode)._getJsonSchemaDescription(),
			});
			return new _JsonSchemaAnyOfDescription(options);
		}
	}
}
