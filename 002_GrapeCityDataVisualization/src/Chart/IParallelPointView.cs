/*
 * Describes a point in a parallel series view: its location, the series view that holds it, its
 * category value and its dimension value, along with the point style options.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelPointView : IPointView, Options.IWithDataPointStyleOption, Options.IWithSelectedStyleOption, Options.IWithUnselectedStyleOption
    {
        IPoint _getLocation();
        IParallelSeriesView _getParallelSeriesView();
        IParallelCategoryValueModel _getCategoryValue();
        IDimensionValue _getValue();
    }
}
