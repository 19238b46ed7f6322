/*
 * Turns a trendline item's style into its legend symbol's style. The stroke colour is used for
 * both fill and stroke, the dash pattern is copied when set, and the stroke width falls back to 1.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _LegendSymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly IStyle style;



        public _LegendSymbolStyleBuilder(IStyle style)
        {
            this.style = style;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView symbolView, IRenderContext context, bool flag)
        {
            IStyle result;
            result = _StyleUtility._buildStyle(null, null, null, null, null, null, null);

            if (this.style.stroke != null)
            {
                // Filling with the stroke colour makes a solid symbol match the line colour.
                result.fill = this.style.stroke;
                result.stroke = this.style.stroke;
            }
            if (this.style.strokeDasharray != null)
            {
                result.strokeDasharray = this.style.strokeDasharray;
            }
            if (this.style.strokeWidth != null)
            {
                result.strokeWidth = this.style.strokeWidth.Value;
            }
            else
            {
                result.strokeWidth = 1;
            }
            return result;
        }
    }
}
