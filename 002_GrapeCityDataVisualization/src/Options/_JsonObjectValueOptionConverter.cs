/*
 * Checks and reads JSON objects into IValueOption instances. _canConvert runs the base check, then
 * the "type" check, then the "value" check, and stops at the first failure, so only that check
 * reports InvalidOptionValue through _processError. _fromJson applies the same two rules but
 * returns null without reporting, then lets JsonOption.to fill a fresh _ValueOption from the
 * object. Subclasses can override the value rule and _fromJson.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonObjectValueOptionConverter :
		_BaseJsonObjectConverter<IValueOption>
	{
		/// <summary>
		/// When true, an empty object such as {} reads as null rather than as a default option; the
		/// constructor defaults it to true.
		/// </summary>
		private readonly bool _emptyJsonObjectAsNull;
		public _JsonObjectValueOptionConverter(bool strictMode, bool emptyJsonObjectAsNull = true) : base(strictMode)
		{
			this._emptyJsonObjectAsNull = emptyJsonObjectAsNull;
		}

		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			return (
				base._canConvert(json, context)
			)
				&&
				(this._isValidJsonValueType(json, context))
				&&
				(this._isValidJsonValueValue(json, context));
		}

		/// <summary>
		/// A missing or null "type" passes; a present one must convert to a ValueOptionType member,
		/// otherwise the error is reported on that property.
		/// </summary>
		protected bool _isValidJsonValueType(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._hasProperty(json, "type"))
			{
				var type = _JsonElementExtension._getProperty((JsonElement?)json, "type");
				if (type != null)
				{
					if (_EnumExtension._toEnumValueOrNull(type, typeof(ValueOptionType)) == null)
					{
						this._processError(type, context, ErrorCode.InvalidOptionValue);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Virtual so subclasses can replace it; a present "value" must be a number that is not
		/// NaN.
		/// </summary>
		protected virtual bool _isValidJsonValueValue(JsonElement json, IJsonDeserializerContext context)
		{
			if (_JsonElementExtension._hasProperty(json, "value"))
			{
				var value = _JsonElementExtension._getProperty((JsonElement?)json, "value");
				if (value != null)
				{
					if ((_JsonElementExtension._isNumber(value.Value) && !double.IsNaN(_JsonElementExtension._getNumber(value.Value))) == false)
					{
						this._processError(value, context, ErrorCode.InvalidOptionValue);
						return false;
					}
				}
			}
			return true;
		}

		public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			if (this._emptyJsonObjectAsNull)
			{
				if (_JsonElementExtension._isEmptyObject(json))
				{
					return null;
				}
			}
			if (_JsonElementExtension._hasProperty(json, "type"))
			{
				var type = _JsonElementExtension._getProperty((JsonElement?)json, "type");
				if (type != null)
				{
					if (_EnumExtension._toEnumValueOrNull(type, typeof(ValueOptionType)) == null)
					{
						return null;
					}
				}
			}
			if (_JsonElementExtension._hasProperty(json, "value"))
			{
				var value = _JsonElementExtension._getProperty((JsonElement?)json, "value");
				if (value != null)
				{
					if ((_JsonElementExtension._isNumber(value.Value) && !double.IsNaN(_JsonElementExtension._getNumber(value.Value))) == false)
					{
						return null;
					}
				}
			}
			return JsonOption.to(new _ValueOption(null, context._strictMode), json, context);
		}

		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonSchemaRefDescription("IValueOption");
		}
	}
}
