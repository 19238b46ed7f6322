/*
 * Series view for parallel plots. It reaches its series data and plot view, holds an array of
 * point views and reports whether any point is selected. It also resolves the series style and the
 * point style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IParallelSeriesView : ISeriesView, Options.IWithDataPointStyleOption, Options.IWithSelectedStyleOption, Options.IWithUnselectedStyleOption
    {
        IParallelSeriesData _getParallelSeriesDataModel();
        IParallelPlotView _getParallelPlotView();
        IParallelPointView[] _getParallelPointViews();
        bool _hasSelectedPointView();
        ISeriesStyleOption _getSeriesStyleFromSeriesStyleOptions();
        IDataPointStyleOption _internalStyle();
    }
}
