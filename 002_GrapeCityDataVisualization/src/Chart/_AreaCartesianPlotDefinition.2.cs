/*
 * Area plot definition part that creates the plot view, pairing the owner layout view with this
 * definition and the cartesian plot data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  ///  X/Y Cartesian area plot definition class.
  /// </summary>
  public partial class _AreaCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner>, IAreaCartesianPlotDefinition where TOwner : ILayoutDefinition
  {
    // Create plot view.
    protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
    {
      // Plot data that is not cartesian yields null, so no area view is created.
      if (plotData is ICartesianPlotData)
      {
        return new _AreaCartesianPlotView<IPlotListLayoutView, IAreaCartesianGroupView>(ownerView, this, plotData as ICartesianPlotData);
      }
      return null;
    }
  }
}
