/*
 * Holds a lower and an upper date as a chart range value and renders them as "lower-upper" text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _DateRangeValueInfo : _ValueInfo, IDateRangeValue
    {
        public IDateRangeValue value
        { 
            get
            {
                // Returns a fresh copy with no string formatting, so the copy's _toString always
                // takes the plain fallback.
                return new _DateRangeValueInfo(lower, upper, null);
            }
        }

        public Date lower
        {
            get
            {
                return _lower;
            }
        }

        public Date upper
        {
            get
            {
                return _upper;
            }
        }

        private readonly Date _lower;
        private readonly Date _upper;
        private readonly IStringFormatting _stringFormatting;

        public _DateRangeValueInfo(Date lower, Date upper, IStringFormatting stringFormatting)
        {
            _lower = lower;
            _upper = upper;
            _stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null)
        {
            if (_stringFormatting != null)
            {
                if (format == null)
                {
                    // Asks for the date default with true, the flag value the range classes use,
                    // where the single data value passes false.
                    format = _stringFormatting.defaultFormat(DataType.Date, true);
                }

                return _stringFormatting.format(format, _DataValueTypeUtility._fromDateOrNull(_lower), type) + "-" + _stringFormatting.format(format, _DataValueTypeUtility._fromDateOrNull(_upper), type);
            }

            // The plain fallback writes an empty side for a null bound, so a range with only an
            // upper date gives "-" followed by that date's text.
            return "" + (_lower != null ? _lower.toString() : "") + "-" + (_upper != null ? _upper.toString() : "");
        }
    }   
}
