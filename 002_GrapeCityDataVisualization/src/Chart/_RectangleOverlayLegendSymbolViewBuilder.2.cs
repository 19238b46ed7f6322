/*
 * Makes the symbol drawn beside a rectangle overlay's legend entry, taking its style builder from
 * the entry's data model.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 覆盖图形图例符号视图构建器
    /// </summary>
    internal class _RectangleOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        private IEqualityComparer<IPlotConfigOption> _usageEqualityComparer = null;
        public _RectangleOverlayLegendSymbolViewBuilder()
        {
            // The setter is private and only this constructor calls it, so the comparer stays
            // null.
            _plotConfigOptionUsageEqualityComparer = null;
        }

        /// <summary>
        /// plotConfigOption usage equality comparer
        /// </summary>
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get
            {
                return _usageEqualityComparer;
            }

            private set
            {
                _usageEqualityComparer = value;
            }
        }

        /// <summary>
        /// 构建图例符号视图
        /// </summary>
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // Only overlay legend item data carries a symbol style builder; any other data gives
            // no symbol and null is returned.
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                var styleBuilder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                // The style builder here is the one the legend items builder placed in the data
                // model, such as a RectSymbolStyleBuilder.
                return new _OverlayRectSymbol(legendItemView, styleBuilder);
            }
            return null;
        }
    }
}
