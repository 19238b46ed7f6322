/*
 * Converts an integer JSON number into a list of palette items. The number is accepted when it is
 * an integer and either strict mode on the context is false or the base enum converter, set up
 * with the Palette enum, accepts it. _fromJson looks the number up as a Palette value, fetches
 * that palette's CSS colors and turns each one into an Index-typed palette item.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberPaletteItemOptionArrayConverter : _BaseJsonNumberEnumConverter<List<IPaletteItemOption>>
	{
		public _JsonNumberPaletteItemOptionArrayConverter(bool strictMode) : base(strictMode, typeof(Palette))
		{
		}

		// _canConvert：
		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			// Non-numbers and fractional numbers such as 2.5 are refused in every mode.
			if ((_JsonElementExtension._isNumber(json) && _Utility._isInteger(_JsonElementExtension._getNumber(json))))
			{
				// Any integer is accepted when strict mode is explicitly off.
				if (context._strictMode == false)
					return true;
				return base._canConvert(json, context);
			}
			return false;
		}
		// _fromJson：
		public override List<IPaletteItemOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(Palette));
			if (enumValue != null)
			{
				// The palette is looked up by the enum's string name, not by its number.
				var paletteColors = PaletteColorUtility.getPaletteColors((string)(_EnumExtension._toEnumStringFromEnumValue(enumValue.Value, typeof(Palette))));
				return paletteColors.map(cssColor => { IPaletteItemOption paletteItemOption = new _PaletteItemOption(null, context._strictMode); paletteItemOption.type = PaletteItemType.Index; var color = _ColorOptionFactory._buildCssColorOptionFromCss(cssColor); paletteItemOption.color = color; return (IPaletteItemOption)(paletteItemOption); });
			}
			{
				// Reached for an integer that matches no Palette member, which can only get here
				// when strict mode is false.
				return new List<IPaletteItemOption>();
			}
		}
	}
}
