/*
 * Adds a bar width query to the stock plot view. Because the interface is partial, this
 * declaration merges with any other parts of IStockPlotView.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStockPlotView : ICartesianPlotView, IPlotView, IView, IQueryInterface, IIdentityView,
        IViewModel, IModel, IWithLabelViewTraversal, IWithDataPointStyleOption, IWithSelectedStyleOption,
        IWithUnselectedStyleOption, IWithHoverStyleOption
    {
        double _barWidth();
    }
}
