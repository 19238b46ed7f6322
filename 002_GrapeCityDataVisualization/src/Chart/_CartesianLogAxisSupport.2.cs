/*
 * Reports whether an axis uses a logarithmic scale and which base it uses.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @hidden
     * Internal support for CartesianAxis with log scale.
     */
    public class _CartesianLogAxisSupport
    {
        public static bool _isLogAxis(IAxisView axis)
        {
            // An axis without a scale option counts as not logarithmic.
            if (axis._getDefinition()._option.scale != null)
            {
                return axis._getDefinition()._option.scale.type == AxisScaleType.log;
            }
            return false;
        }

        public static double? _getLogBase(IAxisView axis)
        {
            if (_isLogAxis(axis))
            {
                var logBase = axis._getDefinition()._option.logBase;
                // An unset logBase defaults to 10; a non-log axis yields null instead of a base.
                return logBase ?? 10;
            }

            return null;
        }
    }
}
