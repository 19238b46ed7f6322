/*
 * Declares cartesian value point data with key-based item access that also supplies a total label.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallTotalPointDataModel : ICartesianValuePointData, IPointDataWithItem
    {
        string _getTotalLabel();
    }
}
