/*
 * The view of one legend item, which also serves as its model. It holds settable item and symbol
 * sizes, its data model, and its label and symbol views, and it links back to its legend view. It
 * is initialized from an item option and laid out into a rectangle with a render and a context. It
 * keeps separate styles for filtered-out labels and symbols, and the symbol style may be null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemView : IView,
        IHoverView,
        ISelectingView,
        IRectangleViewMetrics,
        IViewWithHitTest,
        IViewModel, ILegendItemModel
    {
        ISize itemSize { get; set; }
        ISize symbolSize { get; set; }

        ILegendItemDataModel _data { get; }
        ILegendView _getLegendView();
        ILegendItemLabelView _getLabelView();
        ILegendSymbolView _getSymbolView();
        string _getTitle();
        int _getRelatedViewCount();
        IRectangle _rectangle();
        TextOverflow _textOverflow();

        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
        void _initWithOption(ILegendItemOption option);

        IMargin _itemMargin();
        ITextStyleOption _textStyle();

        IStyle _getFilteredOutLabelStyle();
        void _setFilteredOutLabelStyleByOption(ITextStyleOption option);

        IStyle? _filteredOutSymbolStyle { get; set; }
    }
}
