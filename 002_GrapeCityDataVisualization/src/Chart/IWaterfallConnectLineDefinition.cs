/*
 * Defines the waterfall connector-line overlay. It holds the overlay option and is placed at the
 * back of the plot. It creates a connector-line view only for bar cartesian plot views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

  public class _WaterfallConnectLineDefinition: _BaseOverlayDefinition<IWaterfallConnectLineOverlayOption>, IWaterfallConnectLineDefinition
  {
    public _WaterfallConnectLineDefinition(IPlotDefinition plotDefinition, IWaterfallConnectLineOverlayOption option) : base(plotDefinition, option, OverlayDisplay.BackOfPlot)
    {
 
    }

    public IWaterfallConnectLineOverlayOption _getWaterfallConnectLineOverlayOption()
    {
      return this._option;
    }

    public override IOverlayView _buildOverlayView(IPlotView plotView)
    {
      // Any other kind of plot view yields null, so no overlay view is built.
      if (plotView is IBarCartesianPlotView)
      {
        return new _WaterfallConnectLineOverlayView(plotView as IBarCartesianPlotView, this);
      }
      return null;
    }
  }
}
