/*
 * A reference-line overlay definition whose view is built only for stock plot views.
 * _buildOverlayView returns a _StockReferenceLineOverlayView when the plot view implements
 * IStockPlotView, and null otherwise.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  public class _StockReferenceLineDefinition : _ReferenceLineDefinition
  {
    public _StockReferenceLineDefinition(IPlotDefinition plotDefinition, IReferenceLineOverlayOption option) : base(plotDefinition, option)
    {}

    public override IOverlayView _buildOverlayView(IPlotView plotView)
    {
      if (plotView is IStockPlotView stockPlotView)
        return new _StockReferenceLineOverlayView(stockPlotView, this);
      return null;
    }
  }
}
