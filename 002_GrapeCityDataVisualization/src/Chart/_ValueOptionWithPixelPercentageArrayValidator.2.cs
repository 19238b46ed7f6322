/*
 * Validates a list of value options. It first trims the list to an optional maximum length and
 * reports the excess, then passes each entry through a _ValueOptionWithPixelPercentageValidator
 * built with the same strict mode and percentage bounds.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionWithPixelPercentageArrayValidator : _BaseValidator<List<IValueOption>>
    {
        private readonly _ValueOptionWithPixelPercentageValidator _valueOptionWithPixelPercentageValidator;
        private readonly int? _maxValueCount;

        public _ValueOptionWithPixelPercentageArrayValidator(bool strictMode, double? minPercentage = null, double? maxPercentage = null, int? maxValueCount = null) : base(strictMode)
        {
            // The per-entry validator gets closed bounds and accepts zero pixels, since no open or
            // positive flags are passed.
            this._valueOptionWithPixelPercentageValidator = new _ValueOptionWithPixelPercentageValidator(strictMode, minPercentage, maxPercentage);
            this._maxValueCount = maxValueCount;
        }

        public override List<IValueOption> validate(List<IValueOption> values, string propName, object instance)
        {
            if (values == null) return null;
            if (this._maxValueCount != null && values.Count > this._maxValueCount.Value)
            {
                var info = new List<object>();
                foreach (var v in values)
                {
                    if (v == null)
                    {
                        info.push(null);
                    }
                    else
                    {
                        // The error info lists every entry, using its raw option in preference to
                        // its numeric value.
                        info.push(new object[] { (v.option() != null) ? v.option() : (object)v.value });
                    }
                }
                this._processError(info, propName, instance, ErrorCode.TooMuchValueInArray);
                // E.g. with a maximum of 2 and three entries, the error is reported and the list
                // keeps its first two entries.
                values.splice(this._maxValueCount.Value);
            }
            for (var j = 0; j < values.Count; j++)
            {
                values.set(j, this._valueOptionWithPixelPercentageValidator.validate(values.get(j), propName, instance));
            }
            return values;
        }
    }
}
