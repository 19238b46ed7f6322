/*
 * Turns a reference line's style into the style of its legend symbol. The stroke color is used for
 * both fill and stroke, the dash pattern is copied, and the width defaults to 1. The symbol,
 * render context and active flag are not used.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class _ReferenceLineOverlayLegendLineStyleBuilder : ILegendSymbolStyleBuilder {
        /// <summary>
        /// The reference line's style; it is read again on every build, so later changes to it show
        /// in new symbol styles.
        /// </summary>
        private readonly IStyle _style;

        public _ReferenceLineOverlayLegendLineStyleBuilder(IStyle _style)
        {
            this._style = _style;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbol, IRenderContext renderContext, bool active)
        {
            // Starts from a new style with every property null, so only the values copied below
            // are set.
            IStyle _legendItemStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            if (_style.stroke != null)
            {
                // The fill also takes the stroke color, so a filled symbol shape matches the line
                // color.
                _legendItemStyle.fill = _style.stroke;
                _legendItemStyle.stroke = _style.stroke;
            }
            if (_style.strokeDasharray != null)
            {
                _legendItemStyle.strokeDasharray = _style.strokeDasharray;
            }
            if (_style.strokeWidth != null)
            {
                _legendItemStyle.strokeWidth = _style.strokeWidth.Value;
            }
            else
            {
                // A line with no stroke width still gets a visible symbol: a null width becomes 1.
                _legendItemStyle.strokeWidth = 1;
            }
            return _legendItemStyle;
        }
    }
}
