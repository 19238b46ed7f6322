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
			if (json.has("type"))
			{
				var optionType = json.get("type")?._toEnumValueOrNull(typeof(ValueOptionType))?._enumValueToEnum<ValueOptionType>(typeof(ValueOptionType));
				switch (optionType)
				{
					case ValueOptionType.scale:
						{
							var widthOptionType = json.get("widthOptionType");
							if (widthOptionType._toEnumValueOrNull(typeof(HeaderFooterWidthOptionType)) == null)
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
			if (json.has("type"))
			{
				var optionType = json.get("type")?._toEnumValueOrNull(typeof(ValueOptionType))
					?._enumValueToEnum<ValueOptionType>(typeof(ValueOptionType));
				switch (optionType)
				{
					case ValueOptionType.scale:
						if (json.get("widthOptionType")._toEnumValueOrNull(typeof(HeaderFooterWidthOptionType)) == null)
						{
							return null;
						}
						var valueOption = new _ValueOption(null, context._strictMode);
						valueOption._setOption(json);
						valueOption.type = ValueOptionType.scale;
						valueOption.value = double.NaN;
						return valueOption;
				}
			}
			return base._fromJson(json, context);
		}
	}
}
