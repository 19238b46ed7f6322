/*
 * Supplies the layout for rectangular bar data points. buildViewLayout returns this instance only
 * when the owner resolves to a bar cartesian plot view with rectangular bars, and null otherwise.
 * queryInterface answers "IDataPointViewLayout" with itself and defers other names to the base.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _DefaultBarRectangleDataPointViewLayout : _BaseBarRectangleDataPointViewLayout, IViewLayoutBuilder, IQueryInterface
  {

    public IQueryInterface buildViewLayout(IViewModel owner)
    {
      var plotView = GrapeCity.DataVisualization.Chart._PlotViewModelUtility._toPlotView(owner);
      if (plotView is IBarCartesianPlotView)
      {
        if ((plotView as IBarCartesianPlotView)._isRectangleBar())
        {
          return this;
        }
      }
      return null;
    }

    public override IQueryInterface queryInterface(string name)
    {
      if (name == "IDataPointViewLayout")
      {
        return this;
      }
      return base.queryInterface(name);
    }

  }
}
