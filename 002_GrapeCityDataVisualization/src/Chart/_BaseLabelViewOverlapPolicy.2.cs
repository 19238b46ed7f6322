using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for label overlap policies: subclasses decide which labels get an overlap flag, and
    /// these helpers test one label against data labels, legend entries, header and footer.
    /// </summary>
    public abstract class _BaseLabelViewOverlapPolicy : ILabelViewOverlapPolicy
    {
        public abstract void _applyOverlap(IWithLabelViewTraversal traversal);

        /// <summary>
        /// Determine whether the checking label view is overlapped with the data label views.
        /// 
        /// If the checking label view is nul or can not get its rotated rectangle, do not thinking
        /// is overlap with the data label view, because we can not detect.
        /// </summary>
        protected bool _isOverlapWithDataLabelViews(ILayoutListView layoutList, IOverlapLabelView checkingLabelView)
        {
            // A null label or a missing rotated rectangle counts as no overlap, since there is
            // nothing to test against.
            IRectangleShape checkingRect = checkingLabelView?._getRotatedRectangle();
            if (checkingRect == null)
            {
                return false;
            }

            // One context is shared by every traversal below, so a single hit sets _cancel and the
            // result is that flag.
            var context = new _TraverseContext();

            foreach (var layoutView in layoutList._getLayoutViews())
            {
                layoutView._traversePlotView((p, c) =>
                {
                    var plotList = p._getLayoutView();
                    // Skips plot views that belong to another point layout list, so nested point
                    // layouts are checked only from their own list.
                    if (plotList != layoutView && plotList._getOwnerView() is IPointLayoutListView)
                    {
                        return;
                    }

                    p._traverseLabelView(
                        (label, c2) =>
                        {
                            #region Traverse

                            if (label._isVisible() == false)
                            {
                                return;
                            }

                            // The checking label must not be compared with itself, which would
                            // always intersect.
                            if (label == checkingLabelView)
                            {
                                return;
                            }

                            if (label is IOverlapLabelView)
                            {
                                var overlapLabelView = label as IOverlapLabelView;

                                bool? overlap = overlapLabelView._getOverlap();
                                // A label whose flag is still unset (null) or already marked
                                // overlapped is compared; only labels already set to false are
                                // skipped.
                                if (overlap == null || overlap == true)
                                {
                                    var rect = overlapLabelView._getRotatedRectangle();
                                    if (_ShapeUtil._whetherIntersect(checkingRect, rect))
                                    {
                                        // Setting _cancel both records the overlap and asks the
                                        // traversal to stop early.
                                        c2._cancel = true;
                                    }
                                }
                            }

                            #endregion Traverse
                        },
                        context
                    );
                }, context);
            }

            // False when no visible label intersected, including when the layout list has no
            // views.
            return context._cancel;
        }

        /// <summary>
        /// Determine whether the checking label view is overlapped with the legend label views.
        /// 
        /// If the checking label view is nul or can not get its rotated
        /// rectangle, do not thinking is overlap with the legend label view, because we can
        /// not detect.
        /// </summary>
        protected bool _isOverlapWithLegendLabelViews(List<ILegendView> legendViews, IOverlapLabelView checkingLabelView)
        {
            IRectangleShape checkingRect = checkingLabelView?._getRotatedRectangle();
            if (checkingRect == null)
            {
                return false;
            }

            // Shared across all legends, so an overlap in any legend makes the whole result true.
            var context = new _TraverseContext();

            foreach (var legendView in legendViews)
            {
                legendView._traverseLabelView(
                    (label, c) =>
                    {
                        #region Traverse

                        if (label == checkingLabelView)
                        {
                            return;
                        }

                        if (label._isVisible() == false)
                        {
                            return;
                        }

                        // Legend titles and items keep axis-aligned rectangles, so each is turned
                        // into a centre-based shape with rotation 0 before the intersect test.
                        if (label is ILegendTitleView)
                        {
                            var legendTitleLabel = label as ILegendTitleView;
                            if (legendTitleLabel._getRectangle() != null)
                            {
                                var rect = legendTitleLabel._getRectangle();
                                // Example: left 10, right 30, top 0, bottom 20 gives centre (20,
                                // 10), size 20 by 20.
                                var rectShape = new _RectangleShape(
                                    (rect.left + rect.right) / 2,
                                    (rect.top + rect.bottom) / 2,
                                    rect.width,
                                    rect.height,
                                    0
                                );

                                if (_ShapeUtil._whetherIntersect(checkingRect, rectShape))
                                {
                                    c._cancel = true;
                                    // Returning here skips the item check for this label; the
                                    // title hit already decides the result.
                                    return;
                                }
                            }
                        }

                        if (label._isVisible() == false)
                        {
                            return;
                        }

                        if (label is ILegendItemLabelView)
                        {
                            var labelViewItem = label as ILegendItemLabelView;
                            if (labelViewItem._getRectangle() != null)
                            {
                                var rect = labelViewItem._getRectangle();
                                var rectShape = new _RectangleShape(
                                    (rect.left + rect.right) / 2,
                                    (rect.top + rect.bottom) / 2,
                                    rect.width,
                                    rect.height,
                                    0
                                );

                                if (_ShapeUtil._whetherIntersect(checkingRect, rectShape))
                                {
                                    c._cancel = true;
                                }
                            }
                        }

                        #endregion Traverse
                    },
                    context
                );
            }

            return context._cancel;
        }

        /// <summary>
        /// Determine whether the checking label view is overlapped with the header view.
        /// 
        /// If header view is null or it's not visible or it's rectangle is null, the checking
        /// label view is not overlapped with the header view.
        /// 
        /// When following require is satisfied, the checking label view is not overlap with the
        /// header view.
        /// <para>
        /// 1. The header view is not null
        /// 2. The header view is visible
        /// 3. The checking label view is not null
        /// 4. The checking label view can get its rotated rectangle.
        /// 5. Header view's rectangle is not null
        /// 6. Not intersect between rotated rectangle and header view rectangle.
        /// </para>
        /// </summary>
        protected bool _isOverlapWithHeaderView(IHeaderView headerView, IOverlapLabelView checkingLabelView)
        {
            // A missing header, a hidden header or one with no rectangle is treated as no overlap.
            if (headerView == null)
            {
                return false;
            }

            IRectangleShape checkingRect = checkingLabelView?._getRotatedRectangle();
            if (checkingRect == null)
            {
                return false;
            }

            if (headerView._isVisible() == true)
            {
                if (headerView._getRectangle() != null)
                {
                    var rect = headerView._getRectangle();
                    // Header rectangle is converted to an unrotated centre-based shape so it can
                    // be tested against the label's rotated rectangle.
                    var rectShape = new _RectangleShape(
                        (rect.left + rect.right) / 2,
                        (rect.top + rect.bottom) / 2,
                        rect.width,
                        rect.height,
                        0
                    );

                    if (_ShapeUtil._whetherIntersect(checkingRect, rectShape) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determine whether the checking label view is overlapped with the footer view.
        /// 
        /// If footer view is null or it's not visible or it's rectangle is null, the checking
        /// label view is not overlapped with the footer view.
        /// 
        /// When following require is satisfied, the checking label view is not overlap with the
        /// footer view.
        /// <para>
        /// 1. The footer view is not null
        /// 2. The footer view is visible
        /// 3. The checking label view is not null
        /// 4. The checking label view can get its rotated rectangle.
        /// 5. Footer view's rectangle is not null
        /// 6. Not intersect between rotated rectangle and footer view rectangle.
        /// </para>
        /// </summary>
        protected bool _isOverlapWithFooterView(IFooterView footerView, IOverlapLabelView checkingLabelView)
        {
            // A missing footer, a hidden footer or one with no rectangle is treated as no overlap.
            if (footerView == null)
            {
                return false;
            }

            IRectangleShape checkingRect = checkingLabelView?._getRotatedRectangle();
            if (checkingRect == null)
            {
                return false;
            }

            if (footerView._isVisible() == true)
            {
                if (footerView._getRectangle() != null)
                {
                    var rect = footerView._getRectangle();
                    // Footer rectangle is converted to an unrotated centre-based shape, as for the
                    // header.
                    var rectShape = new _RectangleShape(
                        (rect.left + rect.right) / 2,
                        (rect.top + rect.bottom) / 2,
                        rect.width,
                        rect.height,
                        0
                    );

                    if (_ShapeUtil._whetherIntersect(checkingRect, rectShape) == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Clears every overlap flag back to null, the unset state, so the data label check
        /// compares all labels again on the next pass.
        /// </summary>
        public virtual void _resetOverlap(IWithLabelViewTraversal traversal)
        {
            traversal._traverseLabelView<ITraverseContext>((label, c) =>
            {
                if (label is IOverlapLabelView)
                {
                    (label as IOverlapLabelView)._setOverlap(null);
                }
            }, null);
        }
    }
}
