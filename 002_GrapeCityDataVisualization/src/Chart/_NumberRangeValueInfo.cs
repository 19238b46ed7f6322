/*
 * Holds an optional lower and upper number as a chart range value, precomputes their distance, and
 * renders the pair as "lower-upper" text. It uses the optional string formatting when one is
 * given.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberRangeValueInfo : _ValueInfo, INumberRangeValue
    {
        public INumberRangeValue value
        { 
            get
            {
                // The copy has no formatting, so its _toString takes the plain fallback.
                return new _NumberRangeValueInfo(lower, upper, null);
            }
        }

        public double? lower
        {
            get
            {
                return _lower;
            }
        }

        public double? upper
        {
            get
            {
                return _upper;
            }
        }

        public double distance
        {
            get
            {
                return _distance;
            }
        }

        private readonly double? _lower;
        private readonly double? _upper;
        private readonly double _distance;
        private readonly IStringFormatting _stringFormatting;

        public _NumberRangeValueInfo(double? lower, double? upper, IStringFormatting stringFormatting)
        {
            _lower = lower;
            _upper = upper;
            // Distance is upper minus lower, with 0 passed as the fallback for a missing bound;
            // for lower 10 and upper 25 it is 15. It is fixed at construction, since both bounds
            // are readonly.
            _distance = _Utility._toNonNullNumber(upper, 0) - _Utility._toNonNullNumber(lower, 0);
            _stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null)
        {
            if (_stringFormatting != null)
            {
                if (format == null)
                {
                    // Number default with the range flag, as in the date range class.
                    format = _stringFormatting.defaultFormat(DataType.Number, true);
                }

                return _stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(_lower), type) + "-" + _stringFormatting.format(format, _DataValueTypeUtility._fromNumberOrNull(_upper), type);
            }

            return "" + (_lower != null ? _lower.toString() : "") + "-" + (_upper != null ? _upper.toString() : "");
        }
    }   
}
