/*
 * Validates a non-nullable number by wrapping a _NumberOrNullValidator. The wrapped validator is
 * built with the same strict mode, bounds, auto-correction and integer setting, with both bounds
 * inclusive. Validation and the JSON schema description are both delegated to it.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Common.Utilities;
using static GrapeCity.DataVisualization.Chart._GlobalFunctions;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.Enterprise.Data.Common;
using GrapeCity.Data;

namespace GrapeCity.DataVisualization.Chart
{
    public class _NumberValidator : _BaseValidator<double>, IWithJsonSchemaDescription
    {
        private _NumberOrNullValidator _validator;


        public _NumberValidator(bool strictMode, double? min = null, double? max = null, bool autoCorrect = false, bool isInteger = false) : base(strictMode)
        {
            this._validator = new _NumberOrNullValidator(strictMode, min, max, autoCorrect, isInteger, false, false);
        }

        public override double validate(double value, string propName, object instance)
        {
            double? num = this._validator.validate(new double?(value), propName, instance);
            // The input is never null, so a null result means a check failed without
            // auto-correction; that case throws AssertError instead of returning a value.
            if (num == null)
            {
                throw new AssertError();
            }
            return (double)num;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            return this._validator._getJsonSchemaDescription();
        }
    }
}
