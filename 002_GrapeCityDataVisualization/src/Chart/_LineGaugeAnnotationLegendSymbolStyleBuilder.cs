/*
 * Builds the legend symbol style for a line gauge annotation from the annotation's own style. The
 * stroke colour is used for both stroke and fill, and the dash pattern is carried over when set. A
 * missing stroke width becomes 1.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LineGaugeAnnotationLegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle _style = default(IStyle);

        public _LineGaugeAnnotationLegendSymbolStyleBuilder(IStyle style)
        {
            this._style = style;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbolView, IRenderContext context, bool flag)
        {
            IStyle result = default(IStyle);
            result = _StyleUtility._buildStyle((double?)null, (string)null, (double?)null, (string)null, (double?)null, (string)null, (bool?)null);
            // Fill is copied from stroke, not from the style's fill. When stroke is null, both
            // keep the null value _buildStyle gave them.
            if ((this._style.stroke != null))
            {
                result.stroke = this._style.stroke;
                result.fill = this._style.stroke;
            }

            if ((this._style.strokeDasharray != null))
                result.strokeDasharray = this._style.strokeDasharray;

            if (this._style.strokeWidth.HasValue)
                result.strokeWidth = this._style.strokeWidth.Value;
            else
                result.strokeWidth = 1;

            return result;
        }
    }
}
