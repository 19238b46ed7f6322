/*
 * Wires rectangle annotations into the overlay base class by pairing the option with a rectangle
 * legend symbol view builder and a rectangle legend items builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 矩形强调基类
    /// </summary>
    public class _RectangleAnnotationDefinition : _BaseAnnotationOverlayDefinition<IRectangleOverlayOption>
    {
        /// <summary>
        /// construct
        /// </summary>
        public _RectangleAnnotationDefinition(IPlotDefinition plotDefinition, IRectangleOverlayOption option)
            : base(plotDefinition, option, new _RectangleOverlayLegendSymbolViewBuilder())
        {
        }

        /// <summary>
        /// 获取图例项构建器
        /// </summary>
        public override IOverlayLegendItemsBuilder _getLegendItemsBuilder()
        {
            // A new builder is returned on every call.
            return new _RectangleOverlayLegendItemsBuilder();
        }
    }
}
