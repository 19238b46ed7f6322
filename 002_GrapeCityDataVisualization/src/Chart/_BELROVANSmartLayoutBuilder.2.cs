/*
 * Picks the smart label layouter for a plot view: a cartesian plot whose axis mode is neither XY
 * nor Y gets the cartesian layouter, while XY and Y cartesian plots and every non-cartesian plot
 * get the general label layouter.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
  public partial class _BELROVANSmartLayoutBuilder
  {
    public static IGCESLineSmartLayouter build(IPlotView plotView, Options.IGCESDataLabelOption option)
    {
      if (plotView is ICartesianPlotView)
      {
        ICartesianPlotView cartesianPlotView = plotView as ICartesianPlotView;
        switch (cartesianPlotView._getCartesianPlotDefinition()._getAxisMode())
        {
          case Options.AxisMode.XY:
          case Options.AxisMode.Y:
                break;

          default:
            return (IGCESLineSmartLayouter) new _BELROVANCartesianSmartLayouter(cartesianPlotView, option);
        }
      }
            return (IGCESLineSmartLayouter)new _BELROVANLabelSmartLayouter(plotView, option);
        }
  }
}
