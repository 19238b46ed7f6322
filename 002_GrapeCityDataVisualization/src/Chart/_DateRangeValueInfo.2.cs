/*
 * Holds a date range and renders it as "lower~upper", formatting both bounds the same way.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DateRangeValueInfo : _ValueInfo, IDateRangeValue
    {
        private readonly GrapeCity.DataVisualization.TypeScript.Date _lower;
        private readonly GrapeCity.DataVisualization.TypeScript.Date _upper;
        private readonly IStringFormatting _stringFormatting;

        /// <summary>
        /// Each read builds a new instance with the same bounds but no formatter, so that
        /// instance's _toString falls back to the plain form.
        /// </summary>
        public IDateRangeValue value => new _DateRangeValueInfo(_lower, _upper, null);

        public GrapeCity.DataVisualization.TypeScript.Date lower => _lower;

        public GrapeCity.DataVisualization.TypeScript.Date upper => _upper;

        public _DateRangeValueInfo(Date lower, Date upper, IStringFormatting stringFormatting)
        {
            this._lower = lower;
            this._upper = upper;
            this._stringFormatting = stringFormatting;
        }

        public override string _toString(string format = null, string type = null) {
            if (this._stringFormatting != null) {
                if (format == null) {
                    // With no explicit format, both bounds use the formatter's DateTime default.
                    format = this._stringFormatting.defaultFormat(Options.DataType.DateTime, false);
                }
                return this._stringFormatting.format(format, this._lower, type) + "~" + this._stringFormatting.format(format, this._upper, type);
            }
            // Without a formatter, a missing bound becomes empty text. A range with only a lower
            // bound therefore renders as that date followed by "~".
            return "" + (this._lower != null ? this._lower.toString() : "") +
                   "~" + (this._upper != null ? this._upper.toString() : "");
        }
    }
}
