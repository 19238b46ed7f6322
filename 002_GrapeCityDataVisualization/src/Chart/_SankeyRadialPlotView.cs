using GrapeCity.DataVisualization.Drawing;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the SankeyRadial plot view.
    /// </summary>
    /// <typeparam name="TDefinition">plot list layout definition.</typeparam>
    public partial class _SankeyRadialPlotView<TDefinition> :_BaseSankeyPlotView<TDefinition>,ISankeyRadialPlotView  where TDefinition : IPlotListLayoutView
   {
        /// <summary>
        /// Initialize a new instance of the plot view.
        /// </summary>
        /// <param name="ownerView">plot list layout definition.</param>
        /// <param name="plotDefinition">plot definition.</param>
        /// <param name="sankeyPlotData">sankey plot data contains node list and link list</param>
        public _SankeyRadialPlotView(TDefinition ownerView, ISankeyRadialPlotDefinition plotDefinition, ISankeyPlotData sankeyPlotData) : base(ownerView, plotDefinition, sankeyPlotData)
        {
        }
    }
}
