/*
 * Hides each data label that overlaps the chart regions around it. For each visible label in a
 * data label container it tests, in turn, the plot area, the plot's own rectangle, the owning
 * layout list, every series rectangle, and the header and footer when present. The first overlap
 * found sets the label Hidden and skips the remaining tests. Labels are never made visible again
 * here, and labels already hidden are not tested.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DataLabelViewHideAllOverlapPolicy: _BaseLabelViewOverlapPolicy
    {
        public override void _applyOverlap(IWithLabelViewTraversal traversal)
        {
            // Only a data label container can supply the plot view that every test is measured
            // against; any other traversal fails with an assert error.
            if (!(traversal is IDataLabelContainerView))
                throw new AssertError(ErrorCode._Unknown);

            var container = traversal as IDataLabelContainerView;
            var plotView = container._getPlotView();
            var layoutView = plotView._getLayoutView();
            // When the layout view is owned by a point layout list, that list is tested; otherwise
            // p is the plot area view, the same view the first test uses.
            ILayoutListView p = layoutView._getOwnerView() is IPointLayoutListView ? (ILayoutListView)layoutView._getOwnerView() : layoutView._getPlotAreaView();
            var plotAreaView = layoutView._getPlotAreaView();
            // Header and footer may be null, which is why their tests are guarded below.
            var headerView = plotAreaView._getDvView()._getHeaderView();
            var footerView = plotAreaView._getDvView()._getFooterView();

            traversal._traverseLabelView<ITraverseContext>(
                (labelView, f) =>
                {
                    // A label that is already hidden, whether by this pass or earlier, is left as
                    // it is.
                    if (!labelView._isVisible())
                        return;

                    // The order of these tests only decides which one fires first; the outcome,
                    // hidden or not, is the same either way.
                    if (_isLabelOverlapWithListView(labelView, plotAreaView))
                    {
                        labelView._setVisibility(_Visibility.Hidden);
                        return;
                    }

                    if (_isLabelOverlapWithPlotView(labelView, plotView))
                    {
                        labelView._setVisibility(_Visibility.Hidden);
                        return;
                    }

                    if (_isLabelOverlapWithListView(labelView, p))
                    {
                        labelView._setVisibility(_Visibility.Hidden);
                        return;
                    }

                    if (_isLabelOverlapWithSeriesView(labelView, plotAreaView))
                    {
                        labelView._setVisibility(_Visibility.Hidden);
                        return;
                    }

                    if (headerView != null)
                    {
                        if (_isLabelOverlapWithListView(labelView, headerView))
                        {
                            labelView._setVisibility(_Visibility.Hidden);
                            return;
                        }
                    }

                    if (footerView != null)
                    {
                        if (_isLabelOverlapWithListView(labelView, footerView))
                        {
                            labelView._setVisibility(_Visibility.Hidden);
                            return;
                        }
                    }
                },
                null
            );
        }

        private bool _isOverlapWithAxisLabelViews(ICoordinateSystemView coordinateSystemView, IOverlapLabelView overlapLabelView)
        {
            var rotatedRectangle = overlapLabelView._getRotatedRectangle();
            if (rotatedRectangle == null)
                return false;

            var traverseContext = new _TraverseContext();
            if (coordinateSystemView is IWithAxisViewTraversal)
            {
                (coordinateSystemView as IWithAxisViewTraversal)._traverseAxisView<ITraverseContext>(
                    (axisView, c) =>
                    {
                        if (!axisView._isVisible() || axisView._position() == _AxisPosition.None)
                            return;

                        (axisView as IWithLabelViewTraversal)._traverseLabelView<ITraverseContext>(
                            (labelView, context) =>
                            {
                                if (!labelView._isVisible() || labelView == overlapLabelView)
                                    return;

                                if (labelView is IAxisLabelView)
                                {
                                    if (_ShapeUtil._whetherIntersect(rotatedRectangle, (labelView as IAxisLabelView)._getRotatedRectangle()))
                                    {
                                        traverseContext._cancel = true;
                                    }
                                }
                            },
                            traverseContext
                        );
                    },
                    traverseContext
                );
            }

            return traverseContext._cancel;
        }

        /// <summary>
        /// A label overlaps a list view if it touches either the view's outer rectangle or the
        /// rectangle of its inner list layout.
        /// </summary>
        private bool _isLabelOverlapWithListView(ILabelView labelView, ILayoutListView listView)
        {
            var listRect = listView._getRect();

            var listViewRect = listView._getListLayoutView()._getRect();

            return labelView._isOverlapRectangleView(listRect) || labelView._isOverlapRectangleView(listViewRect);
        }

        private bool _isLabelOverlapWithPlotView(ILabelView labelView, IPlotView plotView)
        {
            var plotRect = plotView._getRect();

            return labelView._isOverlapRectangleView(plotRect);
        }

        /// <summary>
        /// Returns true when the label overlaps any series rectangle, as recorded in the shared
        /// context's _cancel flag. The return inside the callback only ends the check for that one
        /// series.
        /// </summary>
        private bool _isLabelOverlapWithSeriesView(ILabelView labelView, IPlotAreaView plotAreaView)
        {
            var traverseContext = new _TraverseContext();
            plotAreaView._traverseSeriesView(
                (seriesView, c) =>
                {
                    var series = seriesView._series();
                    var seriesChangeableProperty = seriesView._seriesChangeableProperty();
                    // The series rectangle is derived from the plot rectangle and the series'
                    // changeable properties. It is then narrowed to its sizing position unless
                    // that position is None.
                    var seriesRect = _PlotUtil._calcSeriesRect(seriesView._plotRect(), series, seriesChangeableProperty);
                    var sizingPosition = seriesView._sizingPosition();
                    if (sizingPosition != _Constants._SizePosition.None)
                    {
                        seriesRect = _SizeUtil._getSizingRectByPosition(seriesRect, sizingPosition);
                    }

                    if (labelView._isOverlapRectangleView(seriesRect))
                    {
                        traverseContext._cancel = true;
                        return;
                    }
                },
                traverseContext
            );

            return traverseContext._cancel;
        }
    }
}
