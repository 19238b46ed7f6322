/*
 * Creates the legend symbol view for reference line legend items. It draws a line symbol styled by
 * the style builder that the item's overlay data model supplies.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    /// <summary>
    /// ReferenceLine图例符号构建器
    /// </summary>
    public class _ReferenceLineOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        private IEqualityComparer<IPlotConfigOption> __plotConfigOptionUsageEqualityComparer;
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get { return this.__plotConfigOptionUsageEqualityComparer; } private set { this.__plotConfigOptionUsageEqualityComparer = value; } }

        /// <summary>
        /// ReferenceLine图例符号构建器
        /// </summary>
        public _ReferenceLineOverlayLegendSymbolViewBuilder()
        {
            // The equality comparer is set to null.
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        /// <summary>
        /// 获取ReferenceLine符号
        /// </summary>
        /// <param name="legendItemView">ReferenceLine图例项</param>
        /// <param name="plotDefinition">绘图定义</param>
        /// <returns>ReferenceLine图例符号</returns>
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // Only items whose data is an `IOverlayLegendItemDataModel` get a symbol; any other
            // data yields null.
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                ILegendSymbolStyleBuilder legendSymbolStyleBuilder = ((IOverlayLegendItemDataModel)
                                                                      legendItemView._data)._getLegendSymbolStyleBuilder();
                // The symbol's style comes from the data model's style builder, not from
                // `plotDefinition`, which this method does not use.
                return new _OverlayLineSymbol(legendItemView, legendSymbolStyleBuilder);
            }

            return null;
        }
    }
}
