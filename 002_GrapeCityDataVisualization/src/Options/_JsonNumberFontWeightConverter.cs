/*
 * Converts a JSON number into a font-weight string. _canConvert first defers to the base number
 * check, then accepts a number that resolves to a FontWeight enum value or one inside the
 * inclusive range from Constants._fontWeight100 to Constants._fontWeight900. Any other number is
 * reported as valueOutOfRange. _fromJson does no range check of its own, so it relies on
 * _canConvert having accepted the value. _getJsonSchemaDescription describes the same two accepted
 * forms as an anyOf.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonNumberFontWeightConverter : _BaseJsonNumberConverter<string>
	{
		public _JsonNumberFontWeightConverter(bool strictMode) : base(strictMode)
		{
		}

		// _canConvert：
		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			// Elements that the base number converter rejects are refused before the enum or range
			// test runs.
			if (base._canConvert(json, (IJsonDeserializerContext)(context)))
			{
				// _tryParseEnumValueOrNumberValueWithRange:{closed:true}
				if (_EnumExtension._toEnumValueOrNull(json, typeof(FontWeight)) != null)
					return true;
				var numberValue = json._toNumber();
				{
					if (Constants._fontWeight100 <= numberValue && numberValue <= Constants._fontWeight900)
						return true;
					// Reached only for a number that is neither an enum value nor inside the
					// range; the error goes to the context and false is returned.
					_processError(json, context, ErrorCode.valueOutOfRange);
				}
				return false;
			}
			return false;
		}
		// _fromJson：
		public override string _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			// An enum match is returned through the enum's string mapping, not as its number.
			var enumValue = _EnumUtility._toFontWeightFromJsonElement(json);
			if (enumValue != null)
				return _EnumUtility._toStringFromFontWeight(_EnumExtension._toNonNullEnumValue(enumValue));
			var numberValue = json._toNumber();
			{
				// Any other number comes back as its text form.
				return numberValue.toString();
			}
		}
		// _getJsonSchemaDescription：
		public override IJsonSchemaDescription _getJsonSchemaDescription()
		{
			var items = new List<IJsonSchemaDescription>();
			{
				// _tryParseEnumValueOrNumberValueWithRange:{closed:true}
				var enumType = typeof(FontWeight);
				var enumValues = new List<double>();
				// Strings that resolve to null are skipped, so the enum list holds only values
				// that resolve.
				foreach (var enumString in _EnumExtension._getEnumStringValues(enumType))
				{
					var enumValue = _EnumExtension._toEnumValueOrNull(enumString, enumType);
					if (enumValue != null)
					{
						enumValues.push(enumValue.Value);
					}
				}
				items.push(new _JsonSchemaNumberEnumDescription(enumValues));
				items.push(new _JsonSchemaNumberDescription(Constants._fontWeight100, Constants._fontWeight900, false, false));
			}
			return new _JsonSchemaAnyOfDescription(items);
		}
	}
}
