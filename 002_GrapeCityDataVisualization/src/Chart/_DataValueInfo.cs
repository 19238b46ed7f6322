/*
 * Holds one data value and renders it as text, using the optional string formatting when one is
 * given.
 */
using System;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataValueInfo : _ValueInfo, IDataValue
    {
        public DataValueType value
        {
            get
            {
                return _value;
            }
        }
        private readonly DataValueType _value;
        private readonly IStringFormatting _stringFormatting;

        public _DataValueInfo(DataValueType value, IStringFormatting stringFormatting)
        {
            _value = value;
            _stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null)
        {
            if (_stringFormatting != null)
            {
                // With no explicit format, numbers and dates get the formatting's default for
                // their data type, with false passed where the range value classes pass true.
                // Other values reach format with a null format.
                if (format == null)
                {
                    if (_DataValueTypeUtility._isNumber(_value))
                    {
                        format = _stringFormatting.defaultFormat(DataType.Number, false);
                    }
                    else if (_DataValueTypeUtility._isDate(_value))
                    {
                        format = _stringFormatting.defaultFormat(DataType.Date, false);
                    }
                }

                return _stringFormatting.format(format, _value, type); 
            }

            // Without formatting, falls back to the value's own toString, or an empty string for
            // null.
            return _value != null ? _value.toString() : "";
        }
    }   
}
