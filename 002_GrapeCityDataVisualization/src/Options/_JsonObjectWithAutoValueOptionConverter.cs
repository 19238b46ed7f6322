/*
 * Extends the value-option converter so that a "type" of Scale takes a "widthOptionType" instead
 * of a numeric "value". Both validation and reading pick out Scale first and fall back to the base
 * rules for any other or unreadable type.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonObjectWithAutoValueOptionConverter : _JsonObjectValueOptionConverter
	{
		public _JsonObjectWithAutoValueOptionConverter(bool strictMode, bool emptyJsonObjectAsNull = true) : base(strictMode, emptyJsonObjectAsNull)
		{

		}
		protected override bool _isValidJsonValueValue(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._hasProperty(json, "type"))
			{
				// Converts "type" to a nullable ValueOptionType; an unrecognised name yields null,
				// which matches no case and falls through to the base rule.
				var optionType = _EnumExtension._toEnumValueOrNull(_JsonElementExtension._getProperty(json, "type"), typeof(ValueOptionType)) is int typeValue ? _EnumExtension._enumValueToEnum<ValueOptionType>(typeValue, typeof(ValueOptionType)) : (ValueOptionType?)null;
				switch (optionType)
				{
					case ValueOptionType.Scale:
						{
							var widthOptionType = _JsonElementExtension._hasProperty(json, "widthOptionType") ? _JsonElementExtension._getProperty(json, "widthOptionType") : default(JsonElement);
							// For Scale, "value" is not checked at all; only widthOptionType must
							// name a HeaderFooterWidthOptionType.
							if (_EnumExtension._toEnumValueOrNull(widthOptionType, typeof(HeaderFooterWidthOptionType)) == null)
							{
								this._processError(widthOptionType, context, ErrorCode.InvalidOptionValue);
								return false;
							}
						}
						return true;
				}
			}
			return base._isValidJsonValueValue(json, context);
		}

		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._hasProperty(json, "type"))
			{
				var optionType = _EnumExtension._toEnumValueOrNull(_JsonElementExtension._getProperty(json, "type"), typeof(ValueOptionType)) is int typeValue ? _EnumExtension._enumValueToEnum<ValueOptionType>(typeValue, typeof(ValueOptionType)) : (ValueOptionType?)null;
				switch (optionType)
				{
					case ValueOptionType.Scale:
						if (!_JsonElementExtension._hasProperty(json, "widthOptionType") || _EnumExtension._toEnumValueOrNull(_JsonElementExtension._getProperty(json, "widthOptionType"), typeof(HeaderFooterWidthOptionType)) == null)
						{
							return null;
						}
						// The Scale branch skips the base reader, so the empty-object rule and
						// JsonOption.to are not used here; after copying the object, type is
						// forced to Scale and value to NaN, overwriting any "value" given.
						var valueOption = new _ValueOption(null, context._strictMode);
						valueOption._setOption(json);
						valueOption.type = ValueOptionType.Scale;
						valueOption.value = double.NaN;
						return valueOption;
				}
			}
			return base._fromJson(json, context);
		}
	}
}
