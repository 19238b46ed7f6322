/*
 * Turns a stored style into the style of a rectangle legend symbol by copying the stroke, fill,
 * dash pattern and width that are set onto a fresh style, so unset values stay empty.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 矩形强调图例符号样式构建器
    /// </summary>
    internal class RectSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle _style;
        public RectSymbolStyleBuilder(IStyle style)
        {
            _style = style;
        }

        /// <summary>
        /// 构建符号样式
        /// </summary>
        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbolView, IRenderContext renderContext, bool underOtherView)
        {
            // A new style built with null for every argument, so each property below is set only
            // when the stored style has it.
            var style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (_style.stroke != null)
            {
                style.stroke = _style.stroke;
            }
            if (_style.fill != null)
            {
                style.fill = _style.fill;
            }
            if (_style.strokeDasharray != null)
            {
                style.strokeDasharray = _style.strokeDasharray;
            }
            if (_style.strokeWidth != null)
            {
                style.strokeWidth = (double)_style.strokeWidth;
            }
            else
            {
                // With no width in the stored style the symbol still gets a one-unit outline.
                style.strokeWidth = (double)1;
            }

            return style;
        }
    }
}
