/*
 * Supplies the fallback way to turn data values and value objects into display text, through one
 * shared instance created lazily by a synchronized factory. _convertDataValue prefers the supplied
 * IStringFormatting. _convertValueInfo prefers the value's own _toString and uses the formatting
 * object only when the value is null.
 */
using System.Runtime.CompilerServices;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTextInfoConverter : ITextInfoConverter
    {
        static _BuildInTextInfoConverter _defaultTextInfoConverter_ = null;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTextInfoConverter _buildInTextInfoConverter()
        {
            if (_defaultTextInfoConverter_ == null)
            {
                _defaultTextInfoConverter_ = new _BuildInTextInfoConverter();
            }
            return _defaultTextInfoConverter_;
        }

        /// <summary>
        /// When no format is given, numbers and dates get the formatting's default for their type,
        /// and other values keep a null format. Example: a number with format null takes
        /// defaultFormat(DataType.Number, true) before formatting. Without any formatting object
        /// the value's toString is used, and a null value gives an empty string.
        /// </summary>
        public string _convertDataValue(DataValueType value, string format, string formatType, IStringFormatting stringFormatting)
        {
            if (stringFormatting != null)
            {
                if (format == null)
                {
                    if (_DataValueTypeUtility._isNumber(value))
                    {
                        format = stringFormatting.defaultFormat(DataType.Number, true);
                    }
                    else if (_DataValueTypeUtility._isDate(value))
                    {
                        format = stringFormatting.defaultFormat(DataType.Date, true);
                    }
                }
                return stringFormatting.format(format, value, formatType);
            }

            if (value != null)
            {
                return value.toString();
            }

            return "";
        }

        public string _convertValueInfo(IValue value, string format, string formatType, IStringFormatting stringFormatting)
        {
            if (value != null)
            {
                return value._toString(format, formatType);
            }

            if (stringFormatting != null)
            {
                return stringFormatting.format(format, null, formatType);
            }

            return "";
        }
    }
}
