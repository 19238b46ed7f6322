/*
 * Turns a data value type or a value info into display text, falling back to a default type given
 * at construction when the input is null. Type conversion goes through the string formatting
 * service when one is given, and picks a default number or date format when no format is passed.
 * Value info conversion delegates to the value's own _toString.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _ValueInfoConverter : ITextInfoConverter
    {
        private DataValueType _defaultType;

        public _ValueInfoConverter(
            DataValueType defaultType
        )
        {
            this._defaultType = defaultType;
        }

        public string _convertDataValue(DataValueType type, string format, string culture, IStringFormatting stringFormatting)
        {
            DataValueType innerType = type;
            // A null type is replaced by the default type, which may itself be null.
            if (innerType == (DataValueType)null)
            {
                innerType = this._defaultType;
            }
            if (stringFormatting != (IStringFormatting)null)
            {
                // Only number and date types get a default format; any other type is formatted
                // with a null format.
                if (format == null)
                {
                    if (_DataValueTypeUtility._isNumber(innerType))
                    {
                        format = stringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.Number, false);
                    }
                    else if (_DataValueTypeUtility._isDate(innerType))
                    {
                        format = stringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.Date, false);
                    }
                }
                return stringFormatting.format(format, innerType, culture);
            }
            else if (innerType != (DataValueType)null)
            {
                return innerType.toString();
            }
            else
            {
                return "";
            }
        }

        public string _convertValueInfo(IValue valueInfo, string format, string culture, IStringFormatting stringFormatting)
        {
            IValue innerValue = valueInfo;
            if (innerValue == null)
            {
                // A missing value info is replaced by one built from the default type and the
                // formatting service, so _toString still produces the text.
                innerValue = new _DataValueInfo(this._defaultType, stringFormatting);
            }
            return innerValue._toString(format, culture);

        }
    }
}
