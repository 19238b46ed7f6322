/*
 * Plot data tied to its plot definition, with an initialization step and a set of data slices.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotData: IQueryInterface
    {
        IPlotDefinition _getDefinition();
        void _initialize();
        IDataSlices _dataSlices { get; }
    }
}
