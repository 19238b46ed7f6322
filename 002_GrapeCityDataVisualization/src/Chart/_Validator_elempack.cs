/*
 * Validators that check and normalize chart option values, plus the exception type for option
 * errors. The number validator delegates all range and integer checks to a nullable-number
 * validator and unwraps the result. The string-list validator runs its steps in a fixed order:
 * drop null items, convert between empty and null, check the length, then remove empty strings.
 * Problems are reported through _processError. Every validator passes strictMode to its base.
 */
# pragma warning disable 1591
# pragma warning disable 649

using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using T = System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    using _string = System.String;
    public partial class _NumberValidator : _BaseValidator<double>, IWithJsonSchemaDescription
    {
        private _NumberOrNullValidator validator;

        public _NumberValidator(bool strictMode, Nullable<double> min = default, Nullable<double> max = default, bool autoCorrect = default, bool isInteger = default) : base(strictMode)
        {
            // Range and integer checks live in the wrapped validator; this class only adapts
            // double to double? and back.
            validator = new _NumberOrNullValidator(strictMode, min: min, max: max, autoCorrect: autoCorrect, isInteger: isInteger, openMin: default, openMax: default);
        }
        public override double validate(double value, _string propName, Object instance)
        {
            var validateResult = validator.validate(new double?(value), propName, instance);
            // A non-null input should never come back null, so a null result is treated as an
            // impossible state rather than as an option error.
            if (!validateResult.HasValue)
            {
                throw new AssertError(ErrorCode._ImpossibleException);
            }
            return validateResult.Value;
        }
        /// <summary>
        /// Because this is declared with new, a call made through a base-typed reference reaches
        /// the base member instead of this one.
        /// </summary>
        public new IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return validator._getJsonSchemaDescription();
        }
    }

    /// <summary>
    /// 选项错误异常。
    /// </summary>
    public class OptionError : BaseError
    {
        /// <summary>
        /// 初始化 <see cref="OptionError"/> 类的新实例。
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        /// <param name="values">附加的错误参数</param>
        public OptionError(ErrorCode errorCode, params Object[] values) : base(ExceptionLocalization._errorMessage(ErrorCode._OPTION_ERROR), errorCode, values)
        {
        }
    }

    public partial class _StringArrayValidator : _BaseValidator<List<string>>
    {
        private readonly bool emptyAsNull;
        private readonly bool nullAsEmpty;
        private readonly bool filterOutNullItem;
        private readonly bool acceptEmptyItem;
        /// <summary>
        /// When null, the length check is skipped entirely.
        /// </summary>
        private readonly double? expectedCount;
        public _StringArrayValidator(bool strictMode, bool emptyAsNull = default, bool nullAsEmpty = default, bool filterOutNullItem = true, bool acceptEmptyItem = true, Nullable<double> expectedCount = default) : base(strictMode)
        {
            this.emptyAsNull = emptyAsNull;
            this.nullAsEmpty = nullAsEmpty;
            this.filterOutNullItem = filterOutNullItem;
            this.acceptEmptyItem = acceptEmptyItem;
            this.expectedCount = expectedCount;
        }
        public override List<string> validate(List<string> value, string propName, Object instance)
        {
            var result = value;
            if (filterOutNullItem)
            {
                if (result != null && result.Count > 0)
                {
                    result = result.filter((item) => item != null);
                }
            }
            // This flag stops nullAsEmpty from undoing emptyAsNull when both are set. For example,
            // [null] is filtered to [], which becomes null and stays null.
            var emptiedToNull = false;
            if (emptyAsNull)
            {
                if (result != null)
                {
                    if (result.Count == 0)
                    {
                        result = null;
                        emptiedToNull = true;
                    }
                }
            }
            if (nullAsEmpty && !emptiedToNull)
            {
                if (result == null)
                {
                    result = new List<string>();
                }
            }

            // The length check sees the normalized list. With expectedCount 2, ["a", null] is
            // filtered to ["a"] and fails the check. A null result is never checked.
            if (expectedCount != null)
            {
                if (result != null)
                {
                    if (result.Count != expectedCount.Value)
                    {
                        // When _processError returns, the whole value is discarded as null instead
                        // of being partly kept.
                        _processError(result, propName, instance, ErrorCode._OPTION_ARRAY_LENGTH_NOT_EQUAL);
                        return null;
                    }
                }
            }
            if (!acceptEmptyItem)
            {
                if (result != null)
                {
                    if (result.Count > 0)
                    {
                        // The loop runs backwards so that splicing at i does not shift items not
                        // yet visited. For example, ["", "a", ""] gives two reports and ends as
                        // ["a"].
                        for (var i = result.Count - 1; i >= 0; i--)
                        {
                            if (result.get(i) == (_string)"")
                            {
                                _processError(result.get(i), propName, instance, ErrorCode._OPTION_ARRAY_INVALID_ITEM);
                                result.splice(i, 1);
                            }
                        }
                    }
                }
            }
            return result;
        }

    }

    public partial class _StringValidator : _BaseStringPatternValidator
    {
        /// <summary>
        /// With acceptEmptyString false, the pattern ^.+$ needs at least one character, so ""
        /// fails. With true, no pattern is passed.
        /// </summary>
        public _StringValidator(bool strictMode, bool acceptEmptyString = true) : base(strictMode, acceptEmptyString ? null : @"^.+$")
        {
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 649
