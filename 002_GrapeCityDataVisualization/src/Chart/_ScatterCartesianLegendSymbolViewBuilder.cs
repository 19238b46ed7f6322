using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para xml:lang="en">
    /// <includegraphics>doc_files/LegendSymbolViews/ScatterCartesianLegendSymbolView.png</includegraphics>
    /// Use this class if you extend scatter plot and your <see cref="IPlotLegendSymbolView"/> based on this class.
    /// </para>
    /// <para xml:lang="zh">
    /// <includegraphics>doc_files/LegendSymbolViews/ScatterCartesianLegendSymbolView.png</includegraphics>
    /// 当您扩展散点图并且您的<see cref="IPlotLegendSymbolView"/>基于此类时请使用此类。
    /// </para>
    /// 
    /// </summary>
    public class _ScatterCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
    {
        /// <inheritdoc cref="_ScatterCartesianLegendSymbolViewBuilder"/>
        public _ScatterCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
            : base(showSymbols, useSymbolStyle)
        {
        }

        /// <inheritdoc />
        protected override ILegendSymbolView _buildPlotLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            return new _CartesianScatterLegendSymbolView(legendItemView);
        }
    }
}
