/*
 * Supplies the default donut layout for bar data points. It offers itself only to bar plot views
 * whose axis mode is polygonal or radial.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultBarDonutDataPointViewLayout
        : _BaseBarDonutDataPointViewLayout
        , IViewLayoutBuilder
        , IQueryInterface
    {
        #region IViewLayoutBuilder
        public IQueryInterface buildViewLayout(IViewModel owner)
        {
            // Owners that do not resolve to a plot view, views that are not bar views, and any
            // other axis mode, such as Cartesian, all get null.
            var plotView = _ViewUtility._toPlotView(owner);
            if (plotView != null)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    var axisMode = (plotView as IBarCartesianPlotView)._getAxisMode();
                    if (axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polygonal || axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial)
                    {
                        return this;
                    }
                }
            }

            return null;
        }
        #endregion

        #region IQueryInterface
        public override IQueryInterface queryInterface(string name)
        {
            // Adds the layout builder name on top of the base class's donut layout name, and
            // passes other names on to the base class.
            if (name == "IViewLayoutBuilder")
                return this;
            return base.queryInterface(name);
        }
        #endregion
    }
}
