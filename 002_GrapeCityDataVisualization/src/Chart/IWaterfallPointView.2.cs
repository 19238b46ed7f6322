/*
 * Declares a cartesian point view with an axis mode that can get and set its waterfall point type
 * string.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallPointView : ICartesianPointView, IWithAxisMode
    {
        string _getWaterfallPointType();
        void _setWaterfallPointType(string type);
    }
}
