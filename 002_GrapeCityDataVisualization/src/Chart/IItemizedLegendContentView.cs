/*
 * Legend content built from legend item views; it can measure its inner content size and be
 * initialized from a size.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IItemizedLegendContentView: ILegendContentView
    {
        List<ILegendItemView> _legendItemViews();
        ISize calcInnerContentSize();
        _ItemizedLegendView _itemizedLegendView();

        void _init(ISize rect);
    }
}
