/*
 * Bar plot definition for waterfall charts: it turns cartesian plot data into a waterfall plot
 * view and exposes the waterfall settings from the bar section of the plot config.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotDefinition<TOwner> : _BarCartesianPlotDefinition<TOwner>, IWaterfallPlotDefinition where TOwner : ILayoutDefinition
    {
        public _WaterfallPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder = null) : base(layoutDefinition, schema, option, legendSymbolViewBuilder)
        {
        }

        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Plot data that is not cartesian gets no view, and null is returned.
            if (plotData is ICartesianPlotData cpd)
                return new _WaterfallPlotView<IPlotListLayoutView>(ownerView, (IWaterfallPlotDefinition)this, cpd);
            else
                return null;
        }

        public IWaterfallOption _getWaterfallOption()
        {
            // This can be null when the config has no waterfall entry, and the plugin then drops
            // the definition.
            return _plotConfigOption.bar.waterfall;
        }
    }
}
