/*
 * Builds an axis option that has only the given axis type set, with null passed to both
 * constructor arguments.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisUtility
    {
        public static IAxisOption _buildEmptyAxis(AxisType axisType)
        {
            var axisOption = new _AxisOption(null, null)
            {
                type = axisType,
            };

            return axisOption;
        }
    }

}
