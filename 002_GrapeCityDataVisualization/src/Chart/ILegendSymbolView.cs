/*
 * The symbol part of a legend item. It links to its legend item view, reports whether to show the
 * symbol, and exposes the data point, selected, unselected and text style options along with a
 * color builder. It measures its own size with a render. A builder creates it for a legend item
 * view and a plot definition, and also supplies an equality comparer for plot config options.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendSymbolView : IView,
        IModelView,
        IViewWithHitTest,
        IRectangleLayoutView
    {
        bool _showSymbol();
        ILegendItemView _legendItemView();
        IDataPointStyleOption _getDataPointStyleOption();
        ILegendSymbolColorBuilder _colorBuilder { get; }
        ISelectionStyleOption _getSelectedStyle();
        ISelectionStyleOption _getUnselectedStyle();

        ITextStyleOption _getTextStyle();
        ISize _calculateSymbolSize(IRender render);
    }

    public interface ILegendSymbolViewBuilder
    {
        ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition);
        IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; }
    }
}
