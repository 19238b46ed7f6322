// Copies kept out of the build, moved unchanged from _Validator_elempack.cs: the built copies stand in other files.
# pragma warning disable 1591
# pragma warning disable 649

using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Numeric;
using GrapeCity.DataVisualization.Common;
using GrapeCity.DataVisualization.Config;
using GrapeCity.DataVisualization.Options;
using T = System.Text.Json;
using GrapeCity.DataVisualization.HighLevelChart.Options;
using GrapeCity.DataVisualization.Doc;

namespace GrapeCity.DataVisualization.Chart
{
    using static GrapeCity.DataVisualization.Chart._Validator_7_;
    using static GrapeCity.DataVisualization.Chart._Validator_0_;
    using _string = String;
    /// <summary>
    /// 数值类型
    /// </summary>
    public partial class _NumberArrayValidator : _BaseValidator<List<double>>
    {
        /// <summary>
        /// When set, this is the exact item count required. Longer lists are cut down to it, and
        /// shorter ones are rejected.
        /// </summary>
        private readonly Nullable<int> length;
        private readonly Nullable<double> min;
        private readonly Nullable<double> max;
        /// <summary>
        /// When true, an empty list is returned as it is, before any other check runs.
        /// </summary>
        private readonly bool acceptyEmptyArray;
        /// <summary>
        /// Written over a NaN or out-of-range item. When null, the first such item makes validate
        /// return null.
        /// </summary>
        private readonly Nullable<double> defaultItemValue;
        /// <summary>
        /// Each open flag makes its bound exclusive. With openMin, a value equal to min fails;
        /// without it, only values below min fail.
        /// </summary>
        private readonly bool openMin;
        private readonly bool openMax;
        public _NumberArrayValidator(bool strictMode, Nullable<int> length = default, Nullable<double> min = default, Nullable<double> max = default, bool acceptyEmptyArray = default, Nullable<double> defaultItemValue = default, bool openMin = default, bool openMax = default) : base(strictMode)
        {
            this.length = length;
            this.min = min;
            this.max = max;
            this.acceptyEmptyArray = acceptyEmptyArray;
            this.defaultItemValue = defaultItemValue;
            this.openMin = openMin;
            this.openMax = openMax;
        }

        /// <summary>
        /// Checks run in a fixed order: null, empty, length, then NaN, min and max for each item.
        /// Each problem is reported through _processError. The list is then either repaired in
        /// place, because set writes into the list being checked, or replaced by null.
        /// </summary>
        public override List<double> validate(List<double> value, _string propName, Object instance)
        {
            // A null list passes through as null and no error is reported.
            if (value == null)
            {
                return null;
            }

            if (value.Count == 0)
            {
                if (acceptyEmptyArray)
                {
                    return value;
                }
                // Strict mode comes from the owning instance, not from the constructor argument.
                // Only an explicit true reports the error; false or no value returns null
                // silently.
                var strictMode = _getInstanceStrictMode(instance);
                if (strictMode.HasValue && strictMode.Value)
                {
                    // After the report, the empty list goes on to the length check. With length
                    // set, 0 < length reports again and returns null. Without it, the loop does
                    // nothing and the empty list is returned.
                    _processError(value, propName, instance, _ERROR_CODE._OPTION_ARRAY_IS_EMPTY);
                }
                else
                {
                    return null;
                }
            }
            if (length.HasValue)
            {
                if (value.Count > length.Value)
                {
                    // Example: with length 2, [1, 2, 3] becomes [1, 2]. The error is reported with
                    // the shortened list, and validation continues on it.
                    value = ArrayExtension.slice(value, 0, length.Value);
                    _processError(value, propName, instance, _ERROR_CODE._OPTION_LENGTH_OUT_OF_RANGE);
                }
                else if (value.Count < length.Value)
                {
                    // Too few items cannot be repaired, so the whole list is dropped.
                    _processError(value, propName, instance, _ERROR_CODE._OPTION_ARRAY_LENGTH_NOT_EQUAL);
                    return null;
                }
            }

            double? fillValue = defaultItemValue;

            for (var i = 0; i < value.Count; i++)
            {
                // A NaN item is reported first. After it is replaced by fillValue, the same index
                // still goes through the min and max checks below.
                if (Functions.isNaN(value.get(i)))
                {
                    _processError(value.get(i), propName, instance, _ERROR_CODE._OPTION_ARRAY_INVALID_ITEM);
                    if (fillValue != null)
                    {
                        value.set(i, fillValue.Value);
                    }
                    else
                    {
                        return null;
                    }
                }
                // Example with min 0: an item of 0 passes when openMin is false, but fails with
                // _OPTION_LESS_THAN_OR_EQUAL_TO_MIN when openMin is true. An item of -1 fails
                // either way, each time with the error code of its mode.
                if (min != null && ((!openMin && value.get(i) < min) || (openMin && (value.get(i) <= min))))
                {
                    if (!openMin && value.get(i) < min)
                    {
                        _processError(value.get(i), propName, instance, _ERROR_CODE._OPTION_LESS_THAN_MIN, min);
                    }
                    if (openMin && (value.get(i) <= min))
                    {
                        _processError(value.get(i), propName, instance, _ERROR_CODE._OPTION_LESS_THAN_OR_EQUAL_TO_MIN, min);
                    }
                    if (fillValue != null)
                    {
                        value.set(i, fillValue.Value);
                    }
                    else
                    {
                        return null;
                    }
                }
                // Mirrors the min check. With max 10, openMax false lets 10 through and openMax
                // true rejects it; both errors carry max.
                if (max != null && ((!openMax && value.get(i) > max) || (openMax && value.get(i) >= max)))
                {
                    if (!openMax && value.get(i) > max)
                    {
                        _processError(value.get(i), propName, instance, _ERROR_CODE._OPTION_GREATER_THAN_MAX, max);
                    }
                    if (openMax && value.get(i) >= max)
                    {
                        _processError(value.get(i), propName, instance, _ERROR_CODE._OPTION_GREATER_THAN_OR_EQUAL_TO_MAX, max);
                    }

                    if (fillValue != null)
                    {
                        value.set(i, fillValue.Value);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            // Returns the list, possibly shortened and patched. Items that needed no change keep
            // their values.
            return value;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    using static GrapeCity.DataVisualization.Chart._Validator_7_;
    using static GrapeCity.DataVisualization.Chart._Validator_0_;
    using _string = String;
    public partial class _NumberOrNullValidator : _BaseValidator<Nullable<double>>, IWithJsonSchemaDescription
    {
        private readonly Nullable<double> min;
        private readonly Nullable<double> max;
        /// <summary>
        /// When true, a value outside min or max is clamped to the bound it broke instead of making
        /// the result null.
        /// </summary>
        private readonly bool autoCorrect;
        /// <summary>
        /// Adds an integer check that runs before the bounds and is never auto-corrected.
        /// </summary>
        private readonly bool isInteger;
        private readonly bool openMin;
        private readonly bool openMax;

        public _NumberOrNullValidator(bool strictMode, Nullable<double> min = default, Nullable<double> max = default, bool autoCorrect = default, bool isInteger = default, bool openMin = default, bool openMax = default) : base(strictMode)
        {
            this.min = min;
            this.max = max;
            this.autoCorrect = autoCorrect;
            this.isInteger = isInteger;
            this.openMin = openMin;
            this.openMax = openMax;
        }

        /// <summary>
        /// Null passes as null with no error. NaN skips to the final report with
        /// _OPTION_INVALID_NUM. The integer, min and max checks follow; a failing value either
        /// returns null or, with autoCorrect, is clamped and checked further.
        /// </summary>
        public override Nullable<double> validate(Nullable<double> value, _string propName, Object instance)
        {
            Nullable<double> validateResult = default;
            if (!value.HasValue)
            {
                validateResult = default(Nullable<double>);
                return validateResult;
            }
            if (!Functions.isNaN(value))
            {
                // Example: with isInteger, 2.5 reports _OPTION_VALUE_MUST_BE_INTEGER and returns
                // null, even when autoCorrect is set.
                if (isInteger && !_Utility._isInteger((Double)value.Value))
                {
                    _processError(value, propName, instance, _ERROR_CODE._OPTION_VALUE_MUST_BE_INTEGER);
                    validateResult = default(Nullable<double>);
                    return validateResult;
                }
                if (min != null)
                {
                    // For a closed bound, !(value >= min) is true for values below min. For an
                    // open bound, a value equal to min also fails.
                    if (!openMin && !(value >= min) || (openMin && (value <= min)))
                    {
                        if (!openMin && !(value >= min))
                        {
                            _processError(value, propName, instance, _ERROR_CODE._OPTION_LESS_THAN_MIN, min);
                        }
                        // For a value that is not NaN, both halves reduce to openMin with value <=
                        // min. So for each failure, exactly one of the two reports fires.
                        if (openMin && !(value > min) || (openMin && (value <= min)))
                        {
                            _processError(value, propName, instance, _ERROR_CODE._OPTION_LESS_THAN_OR_EQUAL_TO_MIN, min);
                        }
                        if (autoCorrect)
                        {
                            // Example: with min 0, max 10 and autoCorrect, -3 is reported and
                            // becomes 0. That 0 then passes the max check and is returned. Without
                            // autoCorrect, the same input returns null.
                            value = min;
                        }
                        else
                        {
                            validateResult = default(Nullable<double>);
                            return validateResult;
                        }
                    }
                }
                if (max != null)
                {
                    if (!openMax && !(value <= max) || (openMax && (value >= max)))
                    {
                        if (!openMax && !(value <= max))
                        {
                            _processError(value, propName, instance, _ERROR_CODE._OPTION_GREATER_THAN_MAX, max);
                        }
                        if (openMax && !(value < max) || (openMax && (value >= max)))
                        {
                            _processError(value, propName, instance, _ERROR_CODE._OPTION_GREATER_THAN_OR_EQUAL_TO_MAX, max);
                        }

                        if (autoCorrect)
                        {
                            // The clamped value replaces the input and is returned without any
                            // further check.
                            value = max;
                        }
                        else
                        {
                            validateResult = default(Nullable<double>);
                            return validateResult;
                        }
                    }
                }
                return value;
            }
            // Reached only for NaN. The value itself is passed as the extra error argument, then
            // null is returned.
            _processError(value, propName, instance, _ERROR_CODE._OPTION_INVALID_NUM, value);
            validateResult = default(Nullable<double>);
            return validateResult;
        }
        /// <summary>
        /// Gives the same bounds as a JSON schema description. Integer validators get an integer
        /// description with min and max cast to int; other validators pass the double bounds
        /// through. The open flags are copied in both cases.
        /// </summary>
        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (isInteger)
            {
                Nullable<int> myMin = default;
                if (min != null)
                {
                    // The cast truncates toward zero, so a min of 2.7 becomes 2 and a min of -2.7
                    // becomes -2.
                    myMin = (int)min.Value;
                }
                Nullable<int> myMax = default;
                if (max != null)
                {
                    myMax = (int)max.Value;
                }
                return new _JsonSchemaIntegerDescription(myMin, myMax, openMin, openMax);
            }
            else
            {
                return new _JsonSchemaNumberDescription(min, max, openMin, openMax);
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    using static GrapeCity.DataVisualization.Chart._Validator_7_;
    using static GrapeCity.DataVisualization.Chart._Validator_0_;
    using _string = String;

    public partial class _BorderRadiusOptionCloneMaker : ICloneMaker<IBorderRadiusOption>
    {
        /// <summary>
        /// Uses the option's own clone when it implements ICloneable; otherwise rebuilds a
        /// _BorderRadiusOption field by field. other must not be null, since the fallback path
        /// calls other.option().
        /// </summary>
        public IBorderRadiusOption _cloneOf(IBorderRadiusOption other)
        {
            if (other is ICloneable<IBorderRadiusOption>)
            {
                return ((ICloneable<IBorderRadiusOption>)other).clone();
            }
            // Strict mode is copied only when other exposes it through IOptionStrictMode;
            // otherwise the new option gets null.
            var borderRadiusOption = new _BorderRadiusOption(_strictMode: other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : (bool?)null);
            borderRadiusOption._setOption(other.option());

            // Each radius is deep-copied through the shared value clone maker. A null radius stays
            // null and is not cloned.
            borderRadiusOption.horizontalRadius = other.horizontalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(other.horizontalRadius);

            borderRadiusOption.verticalRadius = other.verticalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(other.verticalRadius);

            return borderRadiusOption;
        }
        /// <summary>
        /// Single shared instance, created when the class is first used.
        /// </summary>
        public static readonly _BorderRadiusOptionCloneMaker _borderRadiusOptionCloneMaker = new _BorderRadiusOptionCloneMaker();
    }
}
