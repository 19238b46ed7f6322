using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	internal class _NullValueTextInfoConverter : ITextInfoConverter
	{
		private DataValueType nullValue;

		public _NullValueTextInfoConverter(DataValueType nullValue)
		{
			this.nullValue = nullValue;
		}

		public string _convertDataValue(
			DataValueType value,
			string format,
			string culture,
			IStringFormatting formatting)
		{
			var dataValue = value;
			if (dataValue == null)
			{
				dataValue = this.nullValue;
			}

			if (formatting != null)
			{
				if (format == null)
				{
					if (DataValueTypeExtension._isNumber(dataValue))
					{
						format = formatting.defaultFormat(DataType.Number, false);
					}
					else if (DataValueTypeExtension._isDate(dataValue))
					{
						format = formatting.defaultFormat(DataType.Date, false);
					}
				}
				return formatting.format(format, dataValue, culture);
			}
			else if (dataValue != null)
			{
				return dataValue.toString();
			}
			else
			{
				return "";
			}
		}

		public string _convertValueInfo(
			IValue value,
			string format,
			string culture,
			IStringFormatting formatting)
		{
			var valueInfo = value;
			if (valueInfo == null)
			{
				valueInfo = new _DataValueInfo(this.nullValue, formatting);
			}

			return valueInfo._toString(format, culture);
		}
	}
}
