/*
 * Acts as both builder and policy for view sizes. It accepts only layout views that convert to a
 * plots pane model, and then returns the sizes it is given unchanged.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultViewSizePolicy: IViewSizePolicy, IViewSizePolicyBuilder
    {
        /// <summary>
        /// Returns itself, not a new object, when the view is accepted; otherwise null.
        /// </summary>
        public IViewSizePolicy build(ILayoutView layoutView)
        {
            return _ViewModelUtility._toPlotsPaneModel(layoutView) != null ? this : null;
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }

        /// <summary>
        /// The width argument is ignored here, and the height argument is ignored in
        /// verticalViewSize.
        /// </summary>
        public double horizontalViewSize(double viewSize, ILayoutView layoutView, double? width)
        {
            return viewSize;
        }

        public double verticalViewSize(double viewSize, ILayoutView layoutView, double? height)
        {
            return viewSize;
        }
    }
}
