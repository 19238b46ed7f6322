/*
 * The view of one legend. It exposes its option, title, position, label position, margin,
 * orientation, icon color and legends option. It holds a content view and a parent legend list
 * view, which is set through _internalParentView, and it reports whether it is vertical and
 * whether it can scroll. It also keeps a settable scroll rectangle and content logic size, a
 * refresh method, and its legend definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.Options;
    
    public interface ILegendView : IView,
        IRectangleView,
        IRectangleViewMetrics,
        IRectangleLayoutView,
        IDisposable,
        IWithLabelViewTraversal,
        IViewWithHitTest,
        IViewModel
    {
        ILegendOption _option { get; }

        string _getTitle();

        LegendPosition _position();

        Position _labelPosition();

        IMarginOption _margin();

        Orientation _orientation();

        IColor _iconColor();

        ILegendContentView _contentView();
        ILegendListView _legendListView();

        void _internalParentView(ILegendListView parent);

        ILegendsOption _legendsOption();

        IPlotAreaView _getPlotAreaView();

        bool _isVertical();

        bool _canScroll();

        ISize _getScrollContentSize();

        void _refresh();

        IRectangle __scrollRect { get; set; }

        ISize _contentLogicSize { get; set; }

        ILegendDefinition _getDefinition();
    }

    /// <summary>
    /// Builds a legend view from a plot area view and legend data.
    /// </summary>
    public interface ILegendViewBuilder : IQueryInterface
    {
        ILegendView _buildLegendView(IPlotAreaView plotAreaView, ILegendDataModel legend);
    }
}
