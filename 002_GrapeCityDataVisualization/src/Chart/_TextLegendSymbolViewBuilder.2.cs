namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builder of Legend symbol view
    /// </summary>
    public class _TextLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        public _TextLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) : base(showSymbols, useSymbolStyle) {

        }
    }
}
