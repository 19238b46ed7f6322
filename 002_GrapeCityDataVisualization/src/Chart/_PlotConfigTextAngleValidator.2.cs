/*
 * Maps a text angle in degrees into the range above -90 up to 90. Null passes through, and NaN is
 * reported as InvalidNumberType and gives null. Any other value is first wrapped into -180 to 180
 * by _normalizeAngle and then turned by 180 degrees when it lies outside that half range.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Functions = GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PlotConfigTextAngleValidator : _BaseValidator<double?>
    {
        public _PlotConfigTextAngleValidator(bool strictMode = true) : base(strictMode)
        {
        }

        public override double? validate(double? value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                if (!Functions.isNaN(value))
                {
                    double angle = (double)value;

                    var normalizeAngle = _normalizeAngle(angle);
                    angle = normalizeAngle;

                    // Examples: 135 becomes -45, -90 becomes 90, 180 becomes 0, and 400 is first
                    // wrapped to 40 and then kept.
                    if (angle <= -90)
                    {
                        angle += 180;
                    }
                    if (angle > 90)
                    {
                        angle -= 180;
                    }

                    return angle;
                }
                else
                {
                    _processError(value, propName, instance, ErrorCode.InvalidNumberType, value);
                    return null;
                }
            }
        }


        /// <summary>
        /// Adds or subtracts a full turn until the angle lies within -180 to 180 inclusive; 540
        /// gives 180 and -400 gives -40.
        /// </summary>
        double _normalizeAngle(double angle)
        {
            while (angle < -180 || angle > 180)
            {
                if (angle < -180)
                {
                    angle += 360;
                }
                if (angle > 180)
                {
                    angle -= 360;
                }
            }
            return angle;
        }
    }
}
