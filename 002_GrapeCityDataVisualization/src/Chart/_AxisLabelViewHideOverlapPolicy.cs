/*
 * Decides for each axis label whether it overlaps something and records the result on that label.
 * The traversal must be an axis view, otherwise an AssertError is thrown. Labels are checked in
 * traversal order, and only labels already marked as not overlapping count as obstacles. So an
 * earlier label that stays shown can hide a later one.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;

    public class _AxisLabelViewHideOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            IAxisView axisView = traversal as IAxisView;
            if (axisView == null)
                throw new AssertError(ErrorCode.A0);

            var plotAreaView = axisView._getCoordinateSystemView()._getLayoutView()._getPlotAreaView();
            traversal._traverseLabelView((ILabelView labelView, ITraverseContext context) =>
            {
                if (labelView is IAxisLabelView axisLabelView)
                {
                    bool isOverlap = _isOverlapWithOtherAxisLabelViews(axisLabelView, axisView);
                    // A label is also marked overlapping when all four of its corners lie inside
                    // the plot area, or when it crosses any legend's content view.
                    isOverlap = isOverlap || _isOverlapWithPlotAreaBorder(axisLabelView, plotAreaView) || _isOverlapWithLegendViewBorder(axisLabelView, plotAreaView);
                    axisLabelView._setOverlap(isOverlap);
                }
            }, null);
        }

    }
}
