/*
 * Plot definition for Hloc charts that inherits stock-plot behavior and chooses only which view to
 * build: an Hloc plot view owned by the plot-list layout view.
 */
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Style;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Chart.Label;
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.Models;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotDefinition<TOwner>: _BaseStockPlotDefinition<TOwner>
        where TOwner : class, ILayoutDefinition
    {
        /// <summary>
        /// The layout, schema and option go unchanged to the base stock definition, with null as
        /// its last argument.
        /// </summary>
        public _HlocPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option):base(layoutDefinition,schema,option,null) 
        {          
        }
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Plot data that is not cartesian plot data is passed on as null.
            return new _HlocPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
        }
    }
}
