/*
 * Supplies the default rectangle layout for bar data points. It offers itself only to bar plot
 * views that report rectangular bars.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultBarRectangleDataPointViewLayout
        : _BaseBarRectangleDataPointViewLayout
        , IViewLayoutBuilder
        , IQueryInterface
    {
        #region IViewLayoutBuilder
        public IQueryInterface buildViewLayout(IViewModel owner)
        {
            var plotView = _ViewUtility._toPlotView(owner);
            // A null plot view or one that is not a bar view fails the type test and gets null.
            if (plotView is IBarCartesianPlotView)
            {
                if ((plotView as IBarCartesianPlotView)._isRectangleBar())
                {
                    return this;
                }
            }

            return null;
        }
        #endregion

        #region IQueryInterface
        public override IQueryInterface queryInterface(string name)
        {
            // Answers for the layout builder name, then defers to the base class for the rectangle
            // layout name.
            if (name == "IViewLayoutBuilder")
                return this;
            return base.queryInterface(name);
        }
        #endregion
    }
}
