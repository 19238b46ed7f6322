/*
 * Contract for a Cartesian point view that combines model, hit testing, rectangle, text format,
 * token, style, clipping and animation behaviour in one interface. It adds settable optional
 * offsets and a measuring step.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextCartesianPointView : ICartesianPointView, IModelView, IWithContains,
        IRectangleView, IBoundingRectangle,
        ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode,
        IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView,
        INumberTextGraphicsShape, ISymbolGraphicsShape, IRectangleGraphicsShape1, IWithStyle, IWithClipping
    {
        /// <summary>
        /// Both offsets are nullable, so a point can carry no offset on either axis.
        /// </summary>
        double? xOffset { get; set; }
        double? yOffset { get; set; }

        /// <summary>
        /// Takes the render and a suggested size and returns rectangle metrics rather than a plain
        /// size.
        /// </summary>
        IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize);

        /// <summary>
        /// 返回正确的布局中心坐标,布局方向可能会影响X值。
        /// </summary>
        IDimensionValue _getXDimensionValue();
    }
}
