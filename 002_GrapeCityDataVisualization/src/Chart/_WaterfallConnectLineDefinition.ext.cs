/*
 * Definition of the waterfall connector-line overlay, set to display at the rear.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallConnectLineDefinition
        : _BaseOverlayDefinition<IWaterfallConnectLineOverlayOption>
    {
        public _WaterfallConnectLineDefinition(IPlotDefinition plotDefinition, IWaterfallConnectLineOverlayOption option)
            : base(plotDefinition, option,OverlayDisplay.Rear)
        {
        }

        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Only bar cartesian plots get a connect-line overlay view; any other plot view yields
            // null.
            if(plotView is IBarCartesianPlotView)
            {
                return new _ConnectLineWaterfallOverlayView<IBarCartesianPlotView, IWaterfallConnectLineOverlayOption, _WaterfallConnectLineDefinition>(plotView as IBarCartesianPlotView, this);
            }

            return null;
        }
    }
}
