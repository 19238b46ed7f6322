/*
 * View for the Sankey radial coordinate system: it keeps the polar view's behaviour and adds a
 * typed accessor for the Sankey plot inside it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialCoordinateSystemView<TDefinition> : _PolarCoordinateSystemView<TDefinition>, ISankeyRadialCoordinateSystemView where TDefinition : class, ISankeyRadialCoordinateSystemDefinition
    {

        public _SankeyRadialCoordinateSystemView(ILayoutView ownerView, TDefinition coordinateSystemDefinition) : base(
            ownerView,
            coordinateSystemDefinition
        )
        {

        }

        public ISankeyRadialPlotView _getSankeyPlotView()
        {
            // Only the first plot view is considered; the "as" cast yields null when that view is
            // not a Sankey radial plot view.
            return ArrayExtension.get<IPlotView>(_getPlotViews(), 0) as ISankeyRadialPlotView;
        }
    }
}
