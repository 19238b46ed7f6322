/*
 * Cartesian value point data that supplies a total label.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallTotalPointDataModel: ICartesianValuePointData
    {
        string _getTotalLabel();
    }
}
