/*
 * Defines bar plots on a Cartesian layout. When the layout asks for a plot view, it wraps
 * Cartesian plot data in a bar plot view bound to this definition.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianPlotDefinition<TOwner>
        : _BaseCartesianPlotDefinition<TOwner>
        where TOwner : class, ILayoutDefinition
    {
        protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
        {
            // Data that is not Cartesian yields null, so no view is made for it.
            if (plotData is ICartesianPlotData)
                return new _BarCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData)
                ;
            return null;
        }
    }
}
