/*
 * Clamps every non-null angle in the list to the inclusive range -45 to 45, reporting each one it
 * changes. Null entries are left in place, and the caller's own list is modified and returned
 * rather than a new one.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LabelAngleValidator : _BaseValidator<List<double?>>
    {
        public _LabelAngleValidator(bool strictMode = true) : base(strictMode) { }
        public override List<double?> validate(List<double?> value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            for (int i = 0; i < value.Count; i++)
            {
                var angle = value[i];
                if (angle != null)
                {
                    // For example, -60 is reported against the minimum and stored as -45, and 90
                    // becomes 45. Exactly -45 or 45 passes without a report.
                    if (angle < -45)
                    {
                        _processError(angle, propName, instance, ErrorCode.VALUE_LESS_THAN_MIN, -45);
                        value[i] = -45;
                    }
                    else if (angle > 45)
                    {
                        _processError(angle, propName, instance, ErrorCode.VALUE_GREATER_THAN_MAX, 45);
                        value[i] = 45;
                    }
                }
            }
            return value;
        }
    }
}
