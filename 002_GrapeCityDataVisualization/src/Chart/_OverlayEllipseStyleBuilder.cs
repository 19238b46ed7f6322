/*
 * Produces the legend symbol style for an ellipse overlay by copying the overlay's own style into
 * a fresh, empty style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    class _OverlayEllipseStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle _targetStyle;

        public _OverlayEllipseStyleBuilder(IStyle targetStyle)
        {
            this._targetStyle = targetStyle;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbolView, IRenderContext context, bool isMarkerOnly)
        {
            var style = _StyleUtility._buildStyle(null, null, null, null);
            // Each property is copied only when the overlay sets it; the rest stay as the empty
            // style built above.
            if (this._targetStyle.stroke != null)
            {
                style.stroke = this._targetStyle.stroke;
            }
            if (this._targetStyle.fill != null)
            {
                style.fill = this._targetStyle.fill;
            }
            if (this._targetStyle.strokeDasharray != null)
            {
                style.strokeDasharray = this._targetStyle.strokeDasharray;
            }
            // Stroke width always gets a value: a target width of 3 yields 3, and a missing one
            // yields 1.0.
            if (this._targetStyle.strokeWidth != null)
            {
                style.strokeWidth = (double)this._targetStyle.strokeWidth;
            }
            else
            {
                style.strokeWidth = 1.0;
            }

            return style;
        }
    }
}
