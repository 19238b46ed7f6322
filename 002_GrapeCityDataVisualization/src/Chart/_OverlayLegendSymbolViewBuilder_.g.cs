namespace GrapeCity.DataVisualization.Chart
{
    internal class OverlayItemLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle _overlayItemStyle;

        public OverlayItemLegendSymbolStyleBuilder(IStyle overlayItemStyle)
        {
            this._overlayItemStyle = overlayItemStyle;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext renderContext, bool isHighlight)
        {
            IStyle result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

            if (this._overlayItemStyle.stroke != null)
            {
                result.stroke = this._overlayItemStyle.stroke;
            }

            if (this._overlayItemStyle.fill != null)
            {
                result.fill = this._overlayItemStyle.fill;
            }

            if (this._overlayItemStyle.strokeDasharray != null)
            {
                result.strokeDasharray = this._overlayItemStyle.strokeDasharray;
            }

            if (this._overlayItemStyle.strokeWidth != null)
            {
                result.strokeWidth = this._overlayItemStyle.strokeWidth.Value;
            }
            else
            {
                result.strokeWidth = 1;
            }

            return result;
        }
    }
}
