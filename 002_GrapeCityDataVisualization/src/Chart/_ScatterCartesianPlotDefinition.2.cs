using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// cartesian scatter definition
    /// </summary>
    /// <typeparam name="TOwner">Layout definition type</typeparam>
    public class _ScatterCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, IScatterCartesianPlotDefinition where TOwner : class, ILayoutDefinition
    {
        public _ScatterCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
            : base(layoutDefinition, schema, option, legendSymbolViewBuilder)
        {
        }

        /// <summary>
        /// override for new encoding definition builder
        /// </summary>
        /// <param name="option">Option of plot encoding</param>
        /// <returns>Encoding definition for cartesian plot</returns>
        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(GrapeCity.DataVisualization.Options.IPlotEncodingsOption option)
        {
            /// The default scatter encoding definitions is same as line chart. 
            return new _LineScatterCartesianEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        /// <summary>
        /// Create a new plot view to display definition
        /// </summary>
        /// <param name="ownerView">Owner view which own created plot view</param>
        /// <param name="plotData">Plot data for display</param>
        /// <returns>Scatter plot view</returns>
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            if (plotData is ICartesianPlotData)
            {
                return new _ScatterCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
            }
            return null;
        }
    }
}
