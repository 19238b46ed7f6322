/*
 * Accepts an unpivot category option only when fieldAs is set and non-empty, returning the same
 * object. A null option or a null fieldAs yields null quietly, while an empty fieldAs is reported
 * first.
 */
using ErrorCode = GrapeCity.Common.ErrorCode;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _UnpivotCategoryOptionValidator : _BaseValidator<IUnpivotCategoryOption>
    {
        public _UnpivotCategoryOptionValidator(bool strictMode = true) : base(strictMode)
        {

        }

        public override IUnpivotCategoryOption validate(IUnpivotCategoryOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }

            if (value.fieldAs == null)
            {
                return null;
            }

            if (value.fieldAs == "")
            {
                // ErrorCode here is aliased to GrapeCity.Common.ErrorCode, not the Chart ErrorCode
                // used by the other validators.
                this._processError(value.fieldAs, propName, instance, ErrorCode.PARAMETER_VALUE_MISMATCH);
                return null;
            }
            return value;
        }
    }
}
