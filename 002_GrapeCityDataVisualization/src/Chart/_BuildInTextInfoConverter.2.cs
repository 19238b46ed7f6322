/*
 * Default text converter, used when no plugin supplies one. It renders either a raw data value or
 * an IValue as a string, using the proxy's string formatting when present and otherwise falling
 * back to plain conversion or an empty string. One shared instance is created lazily.
 */
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInTextInfoConverter : ITextInfoConverter
    {
        private static _BuildInTextInfoConverter _instance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInTextInfoConverter _buildInTextInfoConverter()
        {
            if (_instance == null)
            {
                _instance = new _BuildInTextInfoConverter();
            }
            return _instance;
        }

        public string _convertDataValue(DataValueType value, string format, string formatType, IStringFormatting stringFormatting)
        {
            if (stringFormatting != null)
            {
                // Only a missing format is filled in, and only for dates or numbers; any other
                // value reaches format with a null format.
                if (format == null)
                {
                    if (_DataValueTypeUtility._isDate(value))
                    {
                        format = stringFormatting.defaultFormat(DataType.Date, false);
                    }
                    else
                    {
                        if (_DataValueTypeUtility._isNumber(value))
                        {
                            format = stringFormatting.defaultFormat(DataType.Number, false);
                        }
                    }
                }
                return stringFormatting.format(format, value, formatType);
            }
            // Without string formatting, format and formatType are ignored, and a number value
            // comes out as its plain toString text.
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
                // A non-null value formats itself, so stringFormatting is not consulted on this
                // path.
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
