/*
 * Plot data that exposes its data slices and has an explicit _initialize step.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotData : IQueryInterface
    {
        IDataSlices _dataSlices { get; }
        void _initialize();
    }
}
