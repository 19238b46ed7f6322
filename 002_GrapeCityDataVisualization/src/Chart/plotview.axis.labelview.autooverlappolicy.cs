/*
 * Marks each axis label view as overlapping or not, checking it only against the other labels of
 * the same axis through the base class's _isOverlapWithOtherAxisLabelViews. The visitor runs over
 * the traversal's label views with a null context, and it stores each result with _setOverlap.
 */
using GrapeCity.DataVisualization.Options;
using ___E = GrapeCity.DataVisualization.Chart._ExceptionUtil;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabelViewAutoOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            // The overlap check needs the axis, so any traversal that is not an axis view fails
            // with an assert error.
            if ((traversal is IAxisView) == false)
            {
                throw ___E._newAssertError(
                    ErrorCode.InvalidData
                    );
            }

            var axis = traversal as IAxisView;

            traversal._traverseLabelView<ITraverseContext>(
                (labelView, context) =>
                {
                    // Label views that are not axis labels are skipped, and their overlap state is
                    // left as it was.
                    if (labelView is IAxisLabelView == false)
                    {
                        return;
                    }

                    var viewb = labelView as IAxisLabelView;

                    bool overlap = this._isOverlapWithOtherAxisLabelViews(
                        viewb!,
                        axis!);

                    viewb!._setOverlap(overlap);
                },
                null);
        }
    }
}
