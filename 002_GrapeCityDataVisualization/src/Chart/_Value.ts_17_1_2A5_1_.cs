/*
 * Wraps chart values for display: a single number, a number with the previous stacked value, and a
 * lower-upper range. Each implements _toString from the abstract base, whose queryInterface
 * answers null unless overridden.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberRangeValueInfo : _ValueInfo, INumberRangeValue
    {
        readonly Nullable<double> _lower;
        
        readonly Nullable<double> _upper;

        /// <summary>
        /// Returns a fresh range with the same bounds but no string formatting, so its _toString
        /// falls back to plain number text.
        /// </summary>
        public INumberRangeValue value { get { return new _NumberRangeValueInfo(this._lower, this._upper, null); } }

        public Nullable<double> lower { get { return this._lower; } }

        public Nullable<double> upper { get { return this._upper; } }

        readonly IStringFormatting _stringFormatting;

        readonly double _distance;
        public double distance { get { return this._distance; } }
        
        public _NumberRangeValueInfo(Nullable<double> lower, Nullable<double> upper, IStringFormatting stringFormatting)
        {
            this._lower = lower;
            this._upper = upper;
            // Missing bounds count as 0 for distance only, and the stored bounds keep their nulls.
            // For example, lower 2 and upper 5 give 3, and lower null with upper 5 gives 5.
            Nullable<double> lowerValue = lower == null ? 0 : lower.Value;
            Nullable<double> upperValue = upper == null ? 0 : upper.Value;
            this._stringFormatting = stringFormatting;
            this._distance = upperValue.Value - lowerValue.Value;
        }

        /// <summary>
        /// Both bounds are joined with '~'. With formatting, a null format is first replaced by the
        /// default number format. Without formatting, a null bound prints as nothing, so lower null
        /// and upper 5 give "~5".
        /// </summary>
        public override String _toString(String format = null, String type = null)
        {

            if (this._stringFormatting != null)
            {
                if (format == null)
                    format = this._stringFormatting.defaultFormat(GrapeCity.DataVisualization.Options.DataType.Number, true);
                return this._stringFormatting.format(format, this._lower, type) + '~' + this._stringFormatting.format(format, this._upper, type);
            }
            else
            {
                return "" + (this._lower != null ? NumberExtension.toString(this._lower) : "") + '~' + (this._upper != null ? NumberExtension.toString(this._upper) : "");
            }
        }
    }

    public class _NumberStackValueInfo : _NumberValueInfo, INumberStackValue
    {
        readonly Nullable<double> _previous;

        public Nullable<double> previous { get { return this._previous; } }

        public _NumberStackValueInfo(Nullable<double> value, Nullable<double> previous) : base(value)
        {
            this._previous = previous;
        }
    }

    public class _NumberValueInfo : _ValueInfo, INumberValue
    {
        readonly Nullable<double> _value;

        public Nullable<double> value { get { return this._value; } }

        public _NumberValueInfo(Nullable<double> value)
        {
            this._value = value;
        }

        /// <summary>
        /// format and type are ignored, and the value is printed by NumberExtension.toString as is.
        /// </summary>
        public override String _toString(String format = null, String type = null)
        {
            return NumberExtension.toString(this._value);
        }
    }

    public abstract class _ValueInfo : IValue
    {
        public abstract String _toString(string format, string type);

        public virtual IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
