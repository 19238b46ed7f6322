/*
 * Tells whether a Cartesian axis uses a logarithmic value scale and, if so, with which base.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLogAxisSupport
    {
        public static bool _isLogAxis(IAxisView axis)
        {
            // An axis with no scale option counts as not logarithmic.
            if (axis._getDefinition()._option.scale != null)
            {
                //log的坐标轴
                if (axis._getDefinition()._option.scale.type == ValueScaleType.Logarithmic)
                {
                    return true;
                }
            }
            return false;
        }

        public static double? _getLogBase(IAxisView axis)
        {
            if (_CartesianLogAxisSupport._isLogAxis(axis))
            {
                var logBase = axis._getDefinition()._option.logBase;
                // The base defaults to 10 when the option is unset. Non-log axes get null instead
                // of a base.
                return (logBase != null ? logBase.Value : 10);
            }
            return null;
        }
    }
}
