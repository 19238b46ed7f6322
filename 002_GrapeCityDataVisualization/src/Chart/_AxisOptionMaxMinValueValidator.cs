/*
 * Validates either an axis max or an axis min bound, depending on the flag set at construction.
 * Only numeric value options are accepted. The new bound is checked against the axis's current
 * opposite bound so that max never ends up below min.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _AxisOptionMaxMinValueValidator : _BaseValidator<IValueOption>
    {
        private bool _isMaxValue;

        public _AxisOptionMaxMinValueValidator(bool strictMode, bool isMaxValue = true)
            : base(strictMode)
        {
            this._isMaxValue = isMaxValue;
        }

        public override IValueOption validate(IValueOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.type != ValueOptionType.Number)
            {
                _processValueOptionError(value, isExpectedValueType: false, propName, instance);
                return null;
            }

            // The validated instance must be an IAxisOption, or this cast fails.
            IAxisOption axis = (IAxisOption)instance;

            IValueOption max = (this._isMaxValue ? value : axis.max);
            IValueOption min = (this._isMaxValue ? axis.min : value);

            // Equal bounds pass, and so does a missing opposite bound; setting max to 5 while min
            // is 10 reports OptionSection_01 with both values and yields null.
            if (max != null && min != null && max.value < min.value)
            {
                this._processError(max.value, propName, instance, ErrorCode.OptionSection_01, min.value);
                return null;
            }

            return value;
        }
    }
}
