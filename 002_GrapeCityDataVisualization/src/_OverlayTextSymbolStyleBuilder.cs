/*
 * Builds the legend symbol style for a text overlay from one fixed color, filling the text at
 * 10px. The symbol view, render context and selection state are ignored.
 */
using GrapeCity.DataVisualization.Chart;

internal class _OverlayTextSymbolStyleBuilder : GrapeCity.DataVisualization.Chart.ILegendSymbolStyleBuilder
{
    private readonly string _color;
    public _OverlayTextSymbolStyleBuilder(string color)
    {
        this._color = color;
    }
    public GrapeCity.DataVisualization.Chart.IStyle _buildLegendSymbolStyle(GrapeCity.DataVisualization.Chart.ILegendSymbolView symbolView, GrapeCity.DataVisualization.Chart.IRenderContext renderContext, bool selected)
    {
        var style = GrapeCity.DataVisualization.Chart._StyleUtility._buildStyle();
        // The literal "transparent" bypasses color conversion and is used as is.
        if (this._color == "transparent")
        {
            style.textFill = "transparent";
        }
        else
        {
            style.textFill = GrapeCity.DataVisualization.Chart._ColorUtility._toStringColor(this._color);
        }
        style.fontSize = "10px";
        return style;
    }
}
