namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para xml:lang="en">
    /// <includegraphics>doc_files/LegendSymbolViews/CartesianTextLegendSymbolView.png</includegraphics>
    /// Use this class if you extend text plot and your <see cref="IPlotLegendSymbolView"/> based on this class.
    /// </para>
    /// <para xml:lang="zh">
    /// <includegraphics>doc_files/LegendSymbolViews/CartesianTextLegendSymbolView.png</includegraphics>
    /// 当您扩展文本图并且您的<see cref="IPlotLegendSymbolView"/>基于此类时请使用此类。
    /// </para>
    /// 
    /// </summary>
    public class _TextLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        /// <inheritdoc cref="_TextLegendSymbolViewBuilder"/>
        public _TextLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true) :
            base(showSymbols, useSymbolStyle)
        {
        }
    }
}
