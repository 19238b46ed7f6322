using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// View for one legend item, made of a label and a symbol.
    /// </summary>
    public interface ILegendItemView : IView, IHoverView, ISelectingView, IRectangleViewMetrics,
        ILegendItemModel, IShapeModel
    {
        // 设置 sizes
        ISize itemSize { get; set; }

        /// <summary>
        /// Size of the symbol alone, within the item size.
        /// </summary>
        ISize symbolSize { get; set; }

        // data model
        ILegendItemDataModel _data { get; }

        ILegendView _getLegendView();
        ILegendItemLabelView _getLabelView();
        ILegendSymbolView _getSymbolView();
        // 整个矩形区域包含 文字标签和符号
        IRectangle _rectangle();
        TextOverflow _textOverflow();
        /// <summary>
        /// Places the item within the given rectangle.
        /// </summary>
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);


        // 初始化所有属性（起始点 本来要通过动画 设置成 终值，但是现在 range shape bar shape bubble 的初始动画直接由 series 负责了，所以可以markDone）
        // 使用这个 option 和 option 上的数据，设置item的 title, 以及label symbol shape
        // 设置为 visible
        // 并且 markDone (以免动画)
        void _initWithOption(ILegendItemOption option);

        /// <summary>
        /// Space around the item.
        /// </summary>
        IMargin _itemMargin();

        ITextStyleOption _textStyle();

        // filter
        void _setFilteredOutLabelStyleByOption(ITextStyleOption option);
        /// <summary>
        /// Style for the label when the item is filtered out.
        /// </summary>
        IStyle _getFilteredOutLabelStyle();
        /// <summary>
        /// Style for the symbol when the item is filtered out.
        /// </summary>
        IStyle _filteredOutSymbolStyle { get; set; }
    }
}
