/*
 * Initializes a legend against a plot area view; a builder creates the initializer for a given
 * legend data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendInitializer
    {
        void _init(IPlotAreaView plotAreaView);
    }

    public interface ILegendInitializerBuilder : IQueryInterface
    {
        ILegendInitializer _buildLegendInitializer(ILegendDataModel legend);
    }
}
