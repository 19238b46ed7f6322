/*
 * Scrollable legend content that lists item views, is initialized with a size, and can compute its
 * inner content size.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendContentView : ILegendContentView, IScrollableView
    {
        List<ILegendItemView> _legendItemViews();
        ISize calcInnerContentSize();
        _ItemizedLegendView _itemizedLegendView();
        void _init(ISize rect);
    }
}
