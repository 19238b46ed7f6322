/*
 * Holds one data value and renders it as text, either through an optional string formatter or by
 * plain ToString.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataValueInfo : _ValueInfo, IDataValue
    {
        private readonly GrapeCity.DataVisualization.Options.DataValueType _value;
        private readonly IStringFormatting _stringFormatting;

        public GrapeCity.DataVisualization.Options.DataValueType value => _value;

        public _DataValueInfo(GrapeCity.DataVisualization.Options.DataValueType value, IStringFormatting stringFormatting)
        {
            this._value = value;
            this._stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null) {
            if (this._stringFormatting != null) {
                // With no explicit format, a default is chosen by the kind of value. A number such
                // as 3.5 gets the Number default, a date gets the DateTime default, and anything
                // else keeps a null format for the formatter to handle.
                if (format == null) {
                    if (FormatUtility._isNumber(this._value)) {
                        format = this._stringFormatting.defaultFormat(Options.DataType.Number, false);
                    }
                    else if (FormatUtility._isDate(this._value)) {
                        format = this._stringFormatting.defaultFormat(Options.DataType.DateTime, false);
                    }
                }

                return this._stringFormatting.format(format, this._value, type);
            } else {
                if (this._value != null) {
                    return this._value.ToString();
                }
                else {
                    return "";
                }
            }
        }
    }
}
