/*
 * Checks a margin whose four sides are fractions from 0 to 1. Each side goes through
 * _validateNumber, which reports NaN or out-of-range values, and a failing side counts as 0. Then
 * each opposite pair is checked so that its sum is at most 1, testing both the raw and the checked
 * values. A failing pair is reported and both of its sides are set to 0; otherwise the checked
 * values are written back, so the margin object is changed in place and returned.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Functions = GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
    [ChartAPI(APIScope.Internal, since: "0.3.0")]
    public class _PlotsMarginValidator : _BaseValidator<IMarginOption>
    {
        public _PlotsMarginValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override IMarginOption validate(IMarginOption margin, string propName, object instance)
        {
            if (margin == null)
            {
                return null;
            }

            // margin.option() is passed so that an out-of-range report can also include the option
            // JSON.
            double left = _validateNumber(margin.left, 0, 1, propName, instance, margin.option()) ? margin.left : 0;
            double right = _validateNumber(margin.right, 0, 1, propName, instance, margin.option()) ? margin.right : 0;
            double top = _validateNumber(margin.top, 0, 1, propName, instance, margin.option()) ? margin.top : 0;
            double bottom = _validateNumber(margin.bottom, 0, 1, propName, instance, margin.option()) ? margin.bottom : 0;

            // The raw sum is tested too: left 0.5 with right 1.2 gives checked values 0.5 and 0,
            // but the raw sum 1.7 exceeds 1, so both become 0. A NaN side makes the raw test
            // false, so only the checked sum decides: left NaN with right 0.5 ends as 0 and 0.5.
            if ((margin.left + margin.right) > 1 || (left + right) > 1)
            {
                _processError(margin.left + ", " + margin.right, propName, instance, ErrorCode.InvalidArg);
                margin.left = 0;
                margin.right = 0;
            }
            else
            {
                margin.left = left;
                margin.right = right;
            }

            // Top and bottom follow the same rule as left and right.
            if ((margin.top + margin.bottom) > 1 || (top + bottom) > 1)
            {
                _processError(margin.top + ", " + margin.bottom, propName, instance, ErrorCode.InvalidArg);
                margin.top = 0;
                margin.bottom = 0;
            }
            else
            {
                margin.top = top;
                margin.bottom = bottom;
            }
            return margin;
        }

        /// <summary>
        /// Returns true only for a number within min to max inclusive. NaN gets InvalidNumberType.
        /// A value outside the range gets BelowMinimum or ExceedMaxValue with the bound, preceded
        /// by an InvalidArg report of the option JSON when that JSON is present and valid.
        /// </summary>
        bool _validateNumber(double value, double min, double max, string propName, object instance, JsonElement? option)
        {
            if (Functions.isNaN(value))
            {
                _processError(value, propName, instance, ErrorCode.InvalidNumberType, value);
                return false;
            }
            if (value < min)
            {
                if (option != null && Common.isValidOptionJsonElement(option.Value))
                    _processError(option.Value, propName, instance, ErrorCode.InvalidArg);
                _processError(value, propName, instance, ErrorCode.BelowMinimum, min);
                return false;
            }
            if (value > max)
            {
                if (option != null && Common.isValidOptionJsonElement(option.Value))
                    _processError(option.Value, propName, instance, ErrorCode.InvalidArg);
                _processError(value, propName, instance, ErrorCode.ExceedMaxValue, max);
                return false;
            }
            return true;
        }
    }
}
