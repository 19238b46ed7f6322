/*
 * Implements the empty cartesian plot view. It forwards its layout view, definition and data to
 * the base class and returns null for every group view it is asked to create.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _EmptyCartesianPlotView : _BaseCartesianPlotView<
        IPlotListLayoutView,
        ICartesianGroupView,
        ICartesianSeriesView,
        ICartesianPointView
    >
    {
        public _EmptyCartesianPlotView(
            IPlotListLayoutView layoutView,
            ICartesianPlotDefinition definition,
            ICartesianPlotData plotData
        )
            : base(
                layoutView,
                definition,
                plotData
            )
        {
        }

        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            return null;
        }
    }
}
