/*
 * A connecting-line overlay definition for waterfall plots that creates a view only for bar
 * cartesian plot views and returns null for any other plot view. The constructor passes the plot
 * and the line option straight to the base definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelWaterfallConnectingLineDefinition : _WaterfallConnectLineDefinition
    {
        public _ExcelWaterfallConnectingLineDefinition(IPlotDefinition plotDefinition, IWaterfallConnectLineOverlayOption option) : base(plotDefinition, option)
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            if (plotView is IBarCartesianPlotView)
            {
                return new _ExcelWaterfallConnectingLineOverlayView(plotView as IBarCartesianPlotView, this);
            }
            return null;
        }
    }
}
