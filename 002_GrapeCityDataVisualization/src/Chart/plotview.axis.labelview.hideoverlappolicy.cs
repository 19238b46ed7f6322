/*
 * Marks an axis label view as overlapping when it collides with other labels on its axis, the plot
 * area border, the legend border, legend labels, the header or the footer. _applyOverlap finds the
 * plot area once and stores the result of _isOverlapping for each axis label through _setOverlap.
 */
using GrapeCity.DataVisualization.Options;

using ___E = GrapeCity.DataVisualization.Chart._ExceptionUtil;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabelViewHideAllOverlapPolicy : _BaseAxisLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            if ((traversal is IAxisView) == false)
            {
                throw ___E._newAssertError(
                    ErrorCode.InvalidData
                    );
            }

            var axis = traversal as IAxisView;

            // The plot area is reached through the coordinate system and layout views before the
            // traversal starts, and every label then uses it.
            var plotArea = axis!._getCoordinateSystemView()._getLayoutView()._getPlotAreaView();

            traversal._traverseLabelView<ITraverseContext>(
                (labelView, context) =>
                {
                    if (labelView is IAxisLabelView == false)
                    {
                        return;
                    }

                    var viewb = labelView as IAxisLabelView;

                    var overlap = this._isOverlapping(
                        viewb!,
                        plotArea);

                    viewb!._setOverlap(overlap);
                },
                null);
        }

        private bool _isOverlapping(
            ILabelView labelView,
            IPlotAreaView plotArea
            )
        {
            // The caller already filters out other label types, so this guard only asserts,
            // passing the offending label.
            if ((labelView is IAxisLabelView) == false)
            {
                throw ___E._newAssertError(
                    ErrorCode.InvalidData,
                    labelView
                    );
            }

            var viewa = labelView as IAxisLabelView;

            // Uses the label's own axis view, not the traversal's.
            var axis = viewa!._getAxisView();

            // The checks run from the cheapest scope outward and stop at the first collision.
            // Later checks, such as header and footer, run only if all earlier ones found nothing.
            if (_isOverlapWithOtherAxisLabelViews(viewa, axis) == true)
            {
                return true;
            }

            if (_isOverlapWithPlotAreaBorder(viewa, plotArea) == true ||
                _isOverlapWithLegendViewBorder(viewa, plotArea) == true)
            {
                return true;
            }

            if (_isOverlapWithLegendLabelViews(plotArea._getLegendViews(),viewa) == true ||
                _isOverlapWithHeaderView(plotArea._getDvView()._getHeaderView(), viewa) == true ||
                _isOverlapWithFooterView(plotArea._getDvView()._getFooterView(), viewa) == true)
            {
                return true;
            }else
            {
                return false;
            }
        }
    }
}
