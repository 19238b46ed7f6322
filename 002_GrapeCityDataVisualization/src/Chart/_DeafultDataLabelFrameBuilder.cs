/*
 * Supplies data label frame builders: each call wraps the given point view and option in a new
 * multi-functional frame builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _DeafultDataLabelFrameBuilder
    {
        public static IDataLabelFrameBuilder _getBuilder(IPointView point, IMultiFunctionalDataLabelOption option)
        {

            return new _MultiFunctionalDataLabelFrameBuilder(point, option);
        }
    }



}
