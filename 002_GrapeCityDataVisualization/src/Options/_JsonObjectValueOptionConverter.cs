using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonObjectValueOptionConverter :
		_BaseJsonObjectConverter<IValueOption>
	{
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

		protected bool _isValidJsonValueType(JsonElement json, IJsonDeserializerContext context)
		{
			if (json.has("type"))
			{
				var type = json.get("type");
				if (type != null)
				{
					if (type._toEnumValueOrNull(typeof(ValueOptionType)) == null)
					{
						this._processError(type, context, ErrorCode.InvalidOptionValue);
						return false;
					}
				}
			}
			return true;
		}

		protected virtual bool _isValidJsonValueValue(JsonElement json, IJsonDeserializerContext context)
		{
			if (json.has("value"))
			{
				var value = json.get("value");
				if (value != null)
				{
					if ((value.isNumber() && !double.IsNaN(value.toNumber())) == false)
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
				if (json.isEmptyObject())
				{
					return null;
				}
			}
			if (json.has("type"))
			{
				var type = json.get("type");
				if (type != null)
				{
					if (type._toEnumValueOrNull(typeof(ValueOptionType)) == null)
					{
						return null;
					}
				}
			}
			if (json.has("value"))
			{
				var value = json.get("value");
				if (value != null)
				{
					if ((value.isNumber() && !double.IsNaN(value.toNumber())) == false)
					{
						return null;
					}
				}
			}
			return new _ValueOption(null, context._strictMode).__setOption(json, context);
		}

		protected override IJsonSchemaDescription _createJsonSchemaDescription()
		{
			return new _JsonSchemaRefDescription("IValueOption");
		}
	}
}
