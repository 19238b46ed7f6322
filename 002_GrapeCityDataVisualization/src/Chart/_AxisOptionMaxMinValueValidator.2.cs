/*
 * Validates an axis max or min value option against the opposite bound stored on the axis options
 * object passed as the instance. One class serves both ends: the flag set at construction decides
 * whether the incoming value plays max or min in the comparison. Auto passes untouched, percentage
 * values are order-checked, and other types are reported and dropped.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisOptionMaxMinValueValidator : _BaseValidator<IValueOption>
    {
        private bool _isMaxValue = true;

        public _AxisOptionMaxMinValueValidator(bool strictMode, bool isMaxValue = true) : base(strictMode)
        {
            this._isMaxValue = isMaxValue;
        }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.type != ValueOptionType.auto)
            {
                if (value.type == ValueOptionType.percentage)
                {
                    // The instance must be an IAxisOption. With the flag true, value 10 and
                    // options.min 20, the check finds 10 < 20, raises the error and returns null.
                    // If either bound is null, no comparison is made.
                    var options = (IAxisOption)instance;
                    var maxValue = this._isMaxValue ? value : options.max;
                    var minValue = this._isMaxValue ? options.min : value;
                    if (maxValue != null && minValue != null)
                    {
                        if (maxValue.value < minValue.value)
                        {
                            this._processError(maxValue.value, propName, instance, ErrorCode.valueMustBeGreaterThanOrEqualTo, minValue.value);
                            return null;
                        }
                    }

                    return value;
                }

                this._processValueOptionError(value, false, propName, instance, minValue: null, maxValue: null, suggestAutoValue: false, suggestDefaultValue: false);
                return null;
            }

            return value;
        }
    }
}
