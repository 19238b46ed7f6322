/*
 * Produces the legend symbol style for text annotation overlays. Each call builds a fresh style
 * whose text fill comes from the stored color and whose font size is a fixed 12px.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    internal class _TextAnnotationOverlaySymbolStyleBuilder : ILegendSymbolStyleBuilder
    {
        private readonly string _color;
        public _TextAnnotationOverlaySymbolStyleBuilder(string color)
        {
            this._color = color;
        }

        public IStyle _buildLegendSymbolStyle(ILegendSymbolView legendSymbolView, IRenderContext renderContext, bool isEmphasized)
        {
            IStyle style = _StyleUtility._buildStyle();
            // An empty color skips conversion and leaves the text fill empty; any other value is
            // passed through _ColorUtility._toStringColor.
            if (this._color == "")
            {
                style.textFill = "";
            }
            else
            {
                style.textFill = _ColorUtility._toStringColor(this._color);
            }
            style.fontSize = "12px";
            return style;
        }
    }
}
