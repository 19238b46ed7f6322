/*
 * Lays out an X/Y cartesian coordinate system by searching for a plot rectangle such that the
 * plot, every axis view and (at first) the plot shapes all fit inside the available rectangle.
 * _layoutCoordinateSystemView drives three stages: shrink, shift, then extend. Each trial calls
 * _layoutAxisViewsOfCoordinateSystemView, which sets axis ranges and tick counts, lays out
 * vertical and then horizontal axes, may lay out plots, and returns the bounding rectangle of
 * everything drawn. Rectangles are compared with a half-pixel tolerance. The render context is
 * shared state: fields such as _checkOverlap, _innerPlotAreaRect, _otherSideRect and
 * _lineCartesianCoordinateSystemContent are set before calls and cleared after them.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DefaultXyCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IXyCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Shared comparer, built with 0.5, that decides when two rectangles count as equal during
        /// layout. The shrink, shift and extend loops rely on it to detect convergence, so a
        /// stricter tolerance could keep them iterating on sub-pixel differences.
        /// </summary>
        public static readonly IEqualityComparer<IRectangle> _rectanglePixelRoundEqualityComparer = new _RectanglePixelRoundEqualityComparer(0.5);

        /// <summary>
        /// Narrows the generic view only when it implements both cartesian interfaces and its
        /// definition type is the string "cartesian". Any other view yields null.
        /// </summary>
        protected override IXyCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is ICartesianCoordinateSystemView && view is IXyCartesianCoordinateSystemView && view._getCoordinateSystemDefinition()._getType() == "cartesian")
            {
                return view as IXyCartesianCoordinateSystemView;
            }

            return null;
        }

        /// <summary>
        /// Finds the plot rectangle and client rectangle for one layout pass. rect1 is the space
        /// the plot and axes must fit into, and rect2 is the current candidate plot rectangle.
        /// axisRangePhy is the bounding box last measured around axes (and plots) for that
        /// candidate. Each stage moves rect2 and re-measures until the bounding box fits rect1,
        /// stops changing, or a loop limit is hit.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // A scrollable view works in a per-view space: width is divided by the horizontal view
            // size and height by the vertical one. For example, an 800 by 600 rectangle with view
            // sizes 2 and 1 gives an rect1 that is 400 by 600 at the same left and top.
            var rect1 = coordinateSystemView._canScroll() ? _adjustRectValue(rectangle, coordinateSystemView._getHorizontalViewSize(), coordinateSystemView._getVerticalViewSize()) : rectangle;
            // flag is passed as includePlots, so while it is true the plot shapes count toward the
            // measured extent. Scrollable views start with it false. A true flag also marks the
            // first phase, which can fall back once to measuring axes only.
            var flag = !coordinateSystemView._canScroll();
            // The size of rect1 is the target. A candidate is accepted in the shrink stage once
            // its measured extent is no larger than this, within half a pixel.
            var size = rect1.size;
            // The first candidate is the whole available area. The axes are then measured around
            // it to learn how much they overflow.
            var rect2 = rect1.clone();
            // Element 0 is the extent including plot shapes (when flag is set) and element 1 is
            // the axes-plus-plot-rectangle extent only. The second is kept so the loop can restart
            // without plots.
            var result1 = _calculateBathAxisRange(render, rectangle, context, coordinateSystemView, rect2, flag);
            var axisRangePhy = result1[0];
            var axisRangeLog = result1[1];

            // _checkOverlap stays true for every trial layout below and is reset just before
            // returning.
            context._checkOverlap = true;
            IRectangle plotsRect = null;
            // Shrink stage: each pass pulls the candidate's edges inward by how far the last
            // extent overflowed rect1, then re-measures. It ends with plotsRect set when the
            // extent size fits. It can also end with plotsRect null when the candidate stops
            // changing after plots were already dropped, or when the candidate collapses to zero
            // width or height.
            while (plotsRect == null)
            {
                // rect2 is cloned so the previous candidate survives for the no-change comparison
                // below. _shrinkRectangle mutates its first argument.
                var plotLogicRect = _shrinkRectangle(rect2.clone(), axisRangePhy, rect1);
                plotLogicRect = _applyInnerMinSize(plotLogicRect, rectangle, coordinateSystemView);
                var visitor = _rectanglePixelRoundEqualityComparer;
                // No movement means shrinking has converged without fitting. The first time, the
                // loop drops plot shapes, restarts from the full rect1 and uses the axes-only
                // extent. The second time, it gives up.
                if (visitor._equalsWith(plotLogicRect, rect2))
                {
                    if (!flag) break;
                    flag = false;
                    rect2 = rect1.clone();
                    axisRangePhy = axisRangeLog;
                }
                else if (!(plotLogicRect.width <= 0 || plotLogicRect.height <= 0) || !flag)
                {
                    rect2 = plotLogicRect;
                    // Re-measures with scaleDirty true, so axis ranges are set with _setRange and
                    // tick counts are recomputed for the new size.
                    axisRangePhy = _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, rect2, flag, true, null)[0];
                    // A collapsed candidate cannot be improved, so the loop exits with plotsRect
                    // still null. rect2 and axisRangePhy keep this last trial for the later steps.
                    if (rect2.width <= 0 || rect2.height <= 0) break;
                    // Only width and height are compared here. An extent of the right size but
                    // offset from rect1 is moved into place by the shift stage that follows.
                    if (_isSizeWithin(axisRangePhy.size, size))
                    {
                        plotsRect = rect2;
                    }
                }
                else
                {
                    // Shrinking with plot shapes made the candidate empty, so the search restarts
                    // from rect1 measuring axes only.
                    flag = false;
                    rect2 = rect1.clone();
                    axisRangePhy = axisRangeLog;
                }
            }

            // Shift stage: if the extent already coincides with rect1, the candidate is final.
            // Otherwise the candidate is moved without resizing until the move is zero or the
            // extent lies inside rect1. These trials pass scaleDirty false, so tick counts from
            // the shrink stage are kept.
            IRectangle maxPlotRect = null;
            if (plotsRect != null)
            {
                var visitor = _rectanglePixelRoundEqualityComparer;
                if (visitor._equalsWith(axisRangePhy, rect1))
                {
                    maxPlotRect = plotsRect;
                }
                else
                {
                    rect2 = plotsRect;
                    while (true)
                    {
                        // Moves a clone of the candidate toward the side where the extent has
                        // room, by the smaller of the two side offsets.
                        var plotLogicRect = _shiftRectangle(rect2.clone(), axisRangePhy, rect1);
                        var visitor1 = _rectanglePixelRoundEqualityComparer;
                        if (visitor1._equalsWith(plotLogicRect, rect2))
                        {
                            maxPlotRect = rect2;
                            break;
                        }

                        rect2 = plotLogicRect;
                        axisRangePhy = _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, rect2, flag, false, null)[0];
                        // Containment uses the half-pixel comparer, so an extent that pokes out by
                        // less than the tolerance still counts as inside.
                        if (_isInsideRectangle(axisRangePhy, rect1))
                        {
                            maxPlotRect = rect2;
                            break;
                        }
                    }
                }
            }

            // Replaces the 24-pixel-inflated area set by _calculateBathAxisRange with the exact
            // target area for the remaining layouts.
            context._innerPlotAreaRect = rect1;
            // Extend stage: grows the candidate back toward rect1 wherever the extent leaves a
            // gap, without letting the extent escape rect1. history holds the accepted candidates
            // so a bad step can be undone.
            if (maxPlotRect != null)
            {
                rect2 = maxPlotRect;
                var history = new List<IRectangle>();
                history.Add(rect2);
                var scale = 1.0;
                var lastAxisRange = axisRangePhy;
                // Bounded three ways: the extent matching rect1, at most nine accepted extensions
                // (history starts with one entry and stops at ten), and the step scale. Rejected
                // steps halve the scale, so after seven rejections it drops from 1 to about 0.0078
                // and the loop stops.
                while (!_rectanglePixelRoundEqualityComparer._equalsWith(axisRangePhy, rect1) && history.Count < 10 && scale > 0.01)
                {
                    // Each side grows by scale times its gap. For example, a 40-pixel gap on the
                    // left at scale 1 moves the left edge 40 pixels outward, and after one
                    // rejection the next try moves it 20.
                    var extendedRect = _extendRectangle(rect2.clone(), axisRangePhy, rect1, scale);
                    // A step that moves every edge by less than half a pixel can no longer change
                    // anything, so extension stops.
                    if (_isRectangleClose(extendedRect, rect2))
                    {
                        break;
                    }

                    rect2 = extendedRect;
                    history.Add(rect2.clone());
                    axisRangePhy = _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, rect2, flag, false, null)[0];
                    // A step is kept only if the new extent still contains the previous one and
                    // stays inside rect1. The containment check stops a step that re-lays out axes
                    // into a smaller or shifted extent from being accepted.
                    if (_containsRectangle(axisRangePhy, lastAxisRange) && _isInsideRectangle(axisRangePhy, rect1))
                    {
                        lastAxisRange = axisRangePhy;
                        continue;
                    }

                    // Rejection restores the last accepted candidate and its extent, then halves
                    // the step. The loop therefore retries the same direction with half the
                    // growth.
                    history.RemoveAt(history.Count - 1);
                    rect2 = history[history.Count - 1];
                    axisRangePhy = lastAxisRange;
                    scale /= 2.0;
                }
            }

            // Final corrections: limits how much of the area axes may take on opposite sides, then
            // enforces the configured inner minimum plot size.
            rect2 = _adjustPlotRect(rect2, axisRangePhy, rectangle, coordinateSystemView);
            IRectangle clientRect = null;
            // Optional margins around the plots, read from the context and applied to the final
            // plot or client rectangle.
            var _plotsMarginRectangle = context._plotsMarginRectangle;
            // For a scrollable view, margins the axes took in per-view space are transferred to
            // the full-size rectangle. For example, rect1.left 0 and rect2.left 50 shift the
            // padding rectangle's left by 50, and its width shrinks by the absolute width
            // difference. The axes are then laid out on the per-view plot rectangle, with
            // paddingRectangle as the real plot rectangle.
            if (coordinateSystemView._canScroll())
            {
                var paddingRectangle = rectangle.clone();
                paddingRectangle.left += Math.abs(rect1.left - rect2.left);
                paddingRectangle.top += Math.abs(rect1.top - rect2.top);
                paddingRectangle.width -= Math.abs(rect1.width - rect2.width);
                paddingRectangle.height -= Math.abs(rect1.height - rect2.height);
                if (_plotsMarginRectangle != null)
                {
                    _applyPlotsMarginRectangle(paddingRectangle, _plotsMarginRectangle);
                }
                // Last layout for the scrollable case. includePlots is true and scaleDirty is
                // false, so plots are laid out at the final geometry without recomputing tick
                // counts.
                _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, _adjustRectValue(paddingRectangle, coordinateSystemView._getHorizontalViewSize(), coordinateSystemView._getVerticalViewSize()), true, false, paddingRectangle);
                clientRect = paddingRectangle;
            }
            else
            {
                // Non-scrollable case: margins shrink the chosen plot rectangle itself, and that
                // rectangle doubles as the client rectangle.
                if (_plotsMarginRectangle != null)
                {
                    _applyPlotsMarginRectangle(rect2, _plotsMarginRectangle);
                }
                _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, rect2, true, false, null);
                clientRect = rect2;
            }

            context._checkOverlap = false;
            // The first rectangle is the plot rectangle in layout space and the second is the
            // client rectangle. They differ only for scrollable views, where the client rectangle
            // is full size.
            return new _CoordinateSystemLayoutResult(rect2, clientRect);
        }

        /// <summary>
        /// The range is listed bottom first, then top. The scale therefore runs from the larger
        /// pixel y to the smaller for a rectangle with positive height. scaleDirty chooses
        /// _setRange on the first measurement and _internalSetRange on later repositioning passes.
        /// </summary>
        protected void _setVerticalAxisRange(ILineAxisView verticalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                verticalAxisView._scaleModel._setRange(new List<double>(new double[2]
                {
                    plotLogicRect.bottom,
                    plotLogicRect.top
                }));
            }
            else
            {
                verticalAxisView._scaleModel._internalSetRange(new List<double>(new double[2]
                {
                    plotLogicRect.bottom,
                    plotLogicRect.top
                }));
            }
        }

        /// <summary>
        /// Horizontal counterpart of the vertical method, with the range listed left then right. It
        /// is virtual so a subclass can change how horizontal ranges are applied.
        /// </summary>
        protected virtual void _setHorizontalAxisRange(ILineAxisView horizontalAxisView, IRectangle plotLogicRect, bool scaleDirty)
        {
            if (scaleDirty)
            {
                horizontalAxisView._scaleModel._setRange(new List<double>(new double[2]
                {
                    plotLogicRect.left,
                    plotLogicRect.right
                }));
            }
            else
            {
                horizontalAxisView._scaleModel._internalSetRange(new List<double>(new double[2]
                {
                    plotLogicRect.left,
                    plotLogicRect.right
                }));
            }
        }

        /// <summary>
        /// Places one horizontal axis and returns axisRangeRect with its top and height grown to
        /// include the axis band. Axes called in sequence stack outward because top1 and bottom1
        /// start from the edges reached by earlier axes. The loop runs up to _getLayoutCount times.
        /// If labels overlap and passes remain, it sets _autoAngle and lays out again. Edge growth
        /// happens only on the pass that ends with the break.
        /// </summary>
        protected virtual IRectangle _layoutHorizontalAxisView(ILineAxisView axisView, IRender render, IRectangle rectangle, IRenderContext context, IRectangle axisRangeRect, IRectangle plotLogicRect, IRectangle realPlotRect, ILineAxisView verticalBaseAxisView)
        {
            // top1 and bottom1 are the outer edges accumulated so far. Axes above the plot go
            // above top1, and axes below go at bottom1.
            double top1 = axisRangeRect.top;
            double bottom1 = axisRangeRect.bottom;
            // Stored as a double, so the last-pass test below compares index with axisViewCount -
            // 1.0.
            double axisViewCount = axisView._getLayoutCount();
            // The axis may be as long as the candidate plot and as thick as the whole available
            // height. The measure step then caps the thickness.
            var constraintSize = DrawingFactory.buildSize(plotLogicRect.width, rectangle.height);
            for (var index = 0; index < axisViewCount; ++index)
            {
                // Element 0 is the axis thickness and element 1 is the height of labels drawn on
                // the other side (0 when there is no other side).
                var results = _measureHorizontalAxisView(axisView, constraintSize, render);
                double position1 = results[0];
                double position2 = results[1];
                var viewPosition = axisView.getViewPosition();
                double top2 = top1;
                var actualOrigin = axisView._getAcutalOrigin();
                var hasOtherSide = axisView._hasOtherSide();
                var labelPosition = axisView.getLabelPosition();

                // With no origin, a Bottom axis starts at the accumulated bottom edge and a Top
                // axis ends at the accumulated top edge. Any other position is drawn as a 1-pixel
                // band.
                if (actualOrigin == null)
                {
                    if (viewPosition == Position.Bottom)
                    {
                        top2 = bottom1;
                    }
                    else if (viewPosition == Position.Top)
                    {
                        top2 = top1 - position1;
                    }
                    else
                    {
                        position1 = 1.0;
                    }
                }
                else if (verticalBaseAxisView != null)
                {
                    // With an origin, the axis is anchored at the origin's pixel y on the first
                    // vertical axis's scale. A null or NaN value falls back to the stacked edge.
                    // For example, an origin at y=300 gives a Bottom axis top of 300, or 270 for a
                    // Top axis 30 pixels thick.
                    double? axisRealOrigin = verticalBaseAxisView._scaleModel._value(actualOrigin);
                    var hasRealOrigin = axisRealOrigin.HasValue && !Functions.isNaN(axisRealOrigin);
                    if (viewPosition == Position.Bottom)
                    {
                        top2 = hasRealOrigin ? axisRealOrigin.Value : bottom1;
                    }
                    else if (viewPosition == Position.Top)
                    {
                        top2 = hasRealOrigin ? axisRealOrigin.Value - position1 : top1 - position1;
                    }
                    else
                    {
                        position1 = 1.0;
                    }
                }

                // Refreshes the automatic overflow choice before each layout attempt, so a retry
                // after an angle change can pick a different overflow.
                axisView._autoOverflow = axisView._autoChangeOverflow();

                // The band spans the plot width, starting at top2 with the measured thickness.
                var axisRect = DrawingFactory.buildRectangle(plotLogicRect.left, top2, plotLogicRect.width, position1);
                // Set only for the duration of the axis _layout call and cleared afterwards. It
                // uses the candidate plot's left, top and width with the real plot height, which
                // matters in the scrollable case where they differ.
                context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, plotLogicRect.width, realPlotRect.height);
                // Labels on the other side get their own band, above top1 for Top labels or from
                // bottom1 for Bottom labels. The band is exposed through the context only while
                // this axis lays out.
                if (hasOtherSide)
                {
                    var top3 = top1;
                    if (labelPosition == Position.Top)
                    {
                        top3 = top1 - position2;
                    }
                    else if (labelPosition == Position.Bottom)
                    {
                        top3 = bottom1;
                    }

                    context._otherSideRect = DrawingFactory.buildRectangle(plotLogicRect.left, top3, plotLogicRect.width, position2);
                    axisView._layout(render, axisRect, context);
                    context._otherSideRect = null;
                }
                else
                {
                    axisView._layout(render, axisRect, context);
                }

                context._lineCartesianCoordinateSystemContent = null;

                // Before the last allowed pass, overlapping labels trigger a new automatic angle
                // and a fresh measure and layout. On the last pass the overlap is accepted.
                if (index != axisViewCount - 1.0)
                {
                    if (axisView._isLabelViewsOverlapped())
                    {
                        axisView._autoAngle = axisView._autoChangeAngle();
                        continue;
                    }
                }

                // Grows the stacked edge by the axis thickness. For example, bottom1 400 with a
                // 30-pixel axis becomes 430.
                if (actualOrigin == null)
                {
                    if (viewPosition == Position.Bottom)
                        bottom1 += position1;
                    else if (viewPosition == Position.Top)
                        top1 -= position1;
                }
                else if (verticalBaseAxisView != null)
                {
                    // An axis anchored at an origin only grows the edge by the part that sticks
                    // out of the plot. For example, plot bottom 400, origin y 390 and thickness 30
                    // give 390 + 30 - 400 = 20. An axis fully inside the plot adds 0. A null or
                    // NaN origin is treated as y 0 here.
                    double? axisRealOrigin = verticalBaseAxisView._scaleModel._value(actualOrigin);
                    var doubleValue = axisRealOrigin.HasValue && !Functions.isNaN(axisRealOrigin) ? axisRealOrigin.Value : 0.0;
                    if (viewPosition == Position.Bottom)
                    {
                        bottom1 = bottom1 + Math.max(0.0, doubleValue + position1 - plotLogicRect.bottom);
                    }
                    else if (viewPosition == Position.Top)
                    {
                        top1 = top1 - Math.max(0.0, plotLogicRect.top - (doubleValue - position1));
                    }
                }

                // Other-side labels extend whichever edge they were placed on.
                if (hasOtherSide)
                {
                    if (labelPosition == Position.Bottom)
                    {
                        bottom1 = bottom1 + position2;
                    }
                    else if (labelPosition == Position.Top)
                    {
                        top1 = top1 - position2;
                    }
                }
                // Reached only on a pass that was not retried, so the growth above is applied once
                // per axis.
                break;
            }

            // Only the vertical extent is updated. The left and width passed in are returned
            // unchanged.
            axisRangeRect.top = top1;
            axisRangeRect.height = bottom1 - top1;
            return axisRangeRect;
        }

        /// <summary>
        /// Vertical counterpart of _layoutHorizontalAxisView. It makes a single pass with no
        /// overlap retry, grows axisRangeRect's left and right, and positions the axis against the
        /// first horizontal axis when an origin is set.
        /// </summary>
        protected virtual IRectangle _layoutVerticalAxisView(
          ILineAxisView axisView,
          IRender render,
          IRectangle rectangle,
          IRenderContext context,
          IRectangle axisRangeRect,
          IRectangle plotLogicRect,
          IRectangle realPlotRect,
          ILineAxisView horizontalBaseAxisView)
        {
            var left1 = axisRangeRect.left;
            // The axis may be as long as the plot height and as wide as the whole available width.
            var constraintSize = DrawingFactory.buildSize(rectangle.width, plotLogicRect.height);
            var results = _measureVerticalAxisView(axisView, constraintSize, render);
            var position1 = results[0];
            var position2 = results[1];
            var labelPosition = axisView.getLabelPosition();
            var viewPosition = axisView.getViewPosition();
            var right1 = axisRangeRect.right;
            var actualOrigin = axisView._getAcutalOrigin();
            var hasOtherSide = axisView._hasOtherSide();
            var left2 = left1;
            // With an origin and a base axis, a Left axis ends at the origin's pixel x and a Right
            // axis starts there. A null or NaN value falls back to the stacked edge. With an
            // origin but no base axis, left2 stays at left1 and the thickness is unchanged.
            if (actualOrigin != null)
            {
                if (horizontalBaseAxisView != null)
                {
                    double? axisRealOrigin = horizontalBaseAxisView._scaleModel._value(actualOrigin);
                    var hasRealOrigin = axisRealOrigin.HasValue && !Functions.isNaN(axisRealOrigin);
                    if (viewPosition == Position.Left)
                    {
                        left2 = hasRealOrigin ? axisRealOrigin.Value - position1 : left1;
                    }
                    else if (viewPosition == Position.Right)
                    {
                        left2 = hasRealOrigin ? axisRealOrigin.Value : right1;
                    }
                    else
                    {
                        position1 = 1.0;
                    }
                }
            }
            else if (viewPosition == Position.Left)
            {
                left2 = left1 - position1;
            }
            else if (viewPosition == Position.Right)
            {
                left2 = right1;
            }
            else
            {
                position1 = 1.0;
            }

            // As in the horizontal case, the third argument is the axis length (here the plot
            // height) and the fourth is the measured thickness.
            var axisRect = DrawingFactory.buildRectangle(left2, plotLogicRect.top, plotLogicRect.height, position1);
            // Set only while the axis lays out. It uses the candidate plot's left, top and height
            // with the real plot width.
            context._lineCartesianCoordinateSystemContent = DrawingFactory.buildRectangle(plotLogicRect.left, plotLogicRect.top, realPlotRect.width, plotLogicRect.height);
            if (hasOtherSide)
            {
                var left3 = left1;
                if (labelPosition == Position.Left)
                {
                    left3 = left1 - position2;
                }
                else if (labelPosition == Position.Right)
                {
                    left3 = right1;
                }

                context._otherSideRect = DrawingFactory.buildRectangle(left3, plotLogicRect.top, plotLogicRect.height, position2);
                axisView._layout(render, axisRect, context);
                context._otherSideRect = null;
            }
            else
            {
                axisView._layout(render, axisRect, context);
            }

            context._lineCartesianCoordinateSystemContent = null;

            // An anchored axis only grows the edge by the amount it extends past the plot's left
            // or right. For example, plot left 100, origin x 120 and thickness 40 give 100 - (120
            // - 40) = 20 added on the left.
            if (actualOrigin != null)
            {
                if (horizontalBaseAxisView != null)
                {
                    double? axisRealOrigin = horizontalBaseAxisView._scaleModel._value(actualOrigin);
                    var doubleValue = axisRealOrigin.HasValue && !Functions.isNaN(axisRealOrigin) ? axisRealOrigin.Value : 0.0;
                    if (viewPosition == Position.Left)
                    {
                        left1 = left1 - Math.max(0.0, plotLogicRect.left - (doubleValue - position1));
                    }
                    else if (viewPosition == Position.Right)
                    {
                        right1 = right1 + Math.max(0.0, doubleValue + position1 - plotLogicRect.right);
                    }
                }
            }
            else if (viewPosition == Position.Left)
            {
                left1 = left1 - position1;
            }
            else if (viewPosition == Position.Right)
            {
                right1 = right1 + position1;
            }

            if (hasOtherSide)
            {
                if (labelPosition == Position.Right)
                {
                    right1 = right1 + position2;
                }
                else if (labelPosition == Position.Left)
                {
                    left1 = left1 - position2;
                }
            }

            // Only the horizontal extent is written back. The top and height passed in are kept.
            axisRangeRect.left = left1;
            axisRangeRect.width = right1 - left1;
            return axisRangeRect;
        }

        /// <summary>
        /// Returns the axis thickness and the other-side label height for a horizontal axis.
        /// Without a forced or forced-max height, the usable height is capped at 90% of the
        /// available height. For example, 500 available with a suggested 80 gives min(450, 80) =
        /// 80.
        /// </summary>
        private List<double> _measureHorizontalAxisView(ILineAxisView axisView, ISize size, IRender render)
        {
            double num1 = 0.0;
            double labelsHeight = 0.0;
            var width = size.width;
            double height1 = 0.0;
            double height2 = 0.0;
            var flag = true;
            if (axisView._getForceHeight(size.height).HasValue || axisView._getForceMaxHeight(size.height).HasValue)
                flag = false;
            var axisSuggestLength = axisView._getSuggestHeight(size.height);
            var viewPosition = axisView.getViewPosition();
            var num4 = size.height * (flag ? 0.9 : 1.0);
            if (viewPosition == Position.Bottom)
                height1 = Math.min(num4, axisSuggestLength);
            else if (viewPosition == Position.Top)
                height2 = Math.min(num4, axisSuggestLength);
            else
                axisSuggestLength = Math.min(num4, axisSuggestLength);
            // The constraint height depends on the axis's Near or Far position and on the heights
            // chosen above for Bottom and Top view positions.
            ISize constraintSize = null;
            if (axisView.position == AxisPosition.Near)
            {
                constraintSize = DrawingFactory.buildSize(width, height1);
            }
            else if (axisView.position == AxisPosition.Far)
            {
                constraintSize = DrawingFactory.buildSize(width, height2);
            }
            else
            {
                constraintSize = DrawingFactory.buildSize(width, Math.min(num4, axisSuggestLength));
            }

            // The measured thickness is capped at the suggested length. With another side, only
            // the lines part counts toward thickness, and the labels height is reported
            // separately.
            var metricsResult = axisView._measure(render, constraintSize);
            if (axisView._hasOtherSide())
            {
                num1 = metricsResult._linesSize.height > axisSuggestLength ? axisSuggestLength : metricsResult._linesSize.height;
                labelsHeight = metricsResult._lablesSize.height;
            }
            else
            {
                num1 = metricsResult._size.height > axisSuggestLength ? axisSuggestLength : metricsResult._size.height;
            }

            // A forced height replaces the measurement outright, and a forced maximum then caps
            // it. For example, a measured 60 with a maximum of 40 gives 40.
            var nullable1 = axisView._getForceHeight(size.height);
            if (nullable1.HasValue)
                num1 = nullable1.Value;

            var nullable2 = axisView._getForceMaxHeight(size.height);
            if (nullable2.HasValue && num1 > nullable2.Value)
                num1 = nullable2.Value;

            return new List<double>(new double[2]
            {
                num1,
                labelsHeight
            });
        }

        /// <summary>
        /// Vertical counterpart of the horizontal measure. The thickness is read from the measured
        /// height fields, as in the horizontal case. The suggested width bounds both the measure
        /// constraint and the result, without a 90% cap.
        /// </summary>
        private List<double> _measureVerticalAxisView(ILineAxisView axisView, ISize size, IRender render)
        {
            double width = 0.0;
            double labelsWidth = 0.0;
            var suggestWidth = axisView._getSuggestWidth(size.width);
            var metricsResult = axisView._measure(render, DrawingFactory.buildSize(suggestWidth, size.height));
            if (axisView._hasOtherSide())
            {
                width = metricsResult._linesSize.height > suggestWidth ? suggestWidth : metricsResult._linesSize.height;
                labelsWidth = metricsResult._lablesSize.height;
            }
            else
            {
                width = metricsResult._size.height > suggestWidth ? suggestWidth : metricsResult._size.height;
            }

            // A forced width overrides the measurement and a forced maximum caps it, in that
            // order.
            var nullable3 = axisView._getForceWidth(size.width);
            if (nullable3.HasValue)
                width = nullable3.Value;

            var nullable4 = axisView._getForceMaxWidth(size.width);
            if (nullable4.HasValue && width > nullable4.Value)
                width = nullable4.Value;

            return new List<double>(new double[2]
            {
                width,
                labelsWidth
            });
        }

        /// <summary>
        /// Sets a tick count only when the major unit is automatic (NaN), or when it would produce
        /// more than 15 ticks. For example, nice range 0 to 100 with unit 5 gives ceil(20) + 1 =
        /// 21. The count is the height divided by the tallest label plus 20 pixels, with a minimum
        /// of 1. For example, height 400 and labels 20 high give 400 / 40 = 10.
        /// </summary>
        private void _setVerticalAxisLayoutCount(ILineAxisView axisView, ISize size, IRender render)
        {
            var height = size.height;
            var constraintSize = DrawingFactory.buildSize(axisView._getSuggestWidth(size.width), height);
            var axisLabelsSize = axisView._measureMaxLabelSize(render, constraintSize);
            var scale = axisView._scaleModel._scale;
            var majorUnit = scale._getMajorUnit();
            var autoTickNumber = Functions.isNaN(majorUnit);
            if (!autoTickNumber && Math.ceil((scale.niceMax() - scale.niceMin()) / majorUnit) + 1.0 > 15.0)
                autoTickNumber = true;
            if (!autoTickNumber)
                return;
            // A zero or negative height still sets one tick, so the scale never receives a count
            // below 1.
            if (height > 0.0)
            {
                var num = height / (axisLabelsSize.height + 20.0);
                axisView._scaleModel._setTickNumber(num < 1.0 ? 1.0 : num);
            }
            else
            {
                axisView._scaleModel._setTickNumber(1.0);
            }
        }

        /// <summary>
        /// Horizontal counterpart, dividing the width by the widest label plus 20. For example, 600
        /// wide with 40-wide labels gives 10 ticks. The label measure uses the same constraint
        /// rules as _measureHorizontalAxisView.
        /// </summary>
        private void _setHorizontalAxisLayoutCount(ILineAxisView axisView, ISize size, IRender render)
        {
            var width = size.width;
            double height1 = 0.0;
            double height2 = 0.0;
            var flag2 = true;
            if (axisView._getForceHeight(size.height).HasValue || axisView._getForceMaxHeight(size.height).HasValue)
                flag2 = false;
            var axisSuggestLength = axisView._getSuggestHeight(size.height);
            var viewPosition = axisView.getViewPosition();
            var num = size.height * (flag2 ? 0.9 : 1.0);
            if (viewPosition == Position.Bottom)
                height1 = Math.min(num, axisSuggestLength);
            else if (viewPosition == Position.Top)
                height2 = Math.min(num, axisSuggestLength);
            else
                axisSuggestLength = Math.min(num, axisSuggestLength);
            ISize constraintSize = null;
            if (axisView.position == AxisPosition.Near)
            {
                constraintSize = DrawingFactory.buildSize(width, height1);
            }
            else if (axisView.position == AxisPosition.Far)
            {
                constraintSize = DrawingFactory.buildSize(width, height2);
            }
            else
            {
                constraintSize = DrawingFactory.buildSize(width, Math.min(num, axisSuggestLength));
            }

            var axisLabelsSize = axisView._measureMaxLabelSize(render, constraintSize);
            var scale = axisView._scaleModel._scale;
            var majorUnit = scale._getMajorUnit();
            var autoTickNumber = Functions.isNaN(majorUnit);
            if (!autoTickNumber && Math.ceil((scale.niceMax() - scale.niceMin()) / majorUnit) + 1.0 > 15.0)
                autoTickNumber = true;
            if (!autoTickNumber)
                return;
            if (width > 0.0)
            {
                var num1 = width / (axisLabelsSize.width + 20.0);
                axisView._scaleModel._setTickNumber(num1 < 1.0 ? 1.0 : num1);
            }
            else
            {
                axisView._scaleModel._setTickNumber(1.0);
            }
        }

        /// <summary>
        /// Lets each cartesian plot initialize its axis scales after the axis ranges have been set
        /// for the current candidate.
        /// </summary>
        private void _initPlotAxisScales(IPlotListView plotListView, IRender render)
        {
            foreach (IPlotView plotView in plotListView._getPlotViews())
            {
                if (plotView is ICartesianPlotView)
                {
                    (plotView as ICartesianPlotView)._initAxisScale(render);
                }
            }
        }

        /// <summary>
        /// Applies the candidate plot rectangle as the pixel range of every axis, vertical ones
        /// first. When scaleDirty is set, it also recomputes their automatic tick counts for the
        /// new size.
        /// </summary>
        private void _setAxisRanges(IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle rectangle, IRectangle plotRect, IRender render, bool scaleDirty)
        {
            var verticalSize = DrawingFactory.buildSize(rectangle.width, plotRect.height);
            foreach (var axisView in coordinateSystemView._getVerticalAxisViews())
            {
                _setVerticalAxisRange((ILineAxisView)axisView, plotRect, scaleDirty);
                if (scaleDirty)
                {
                    _setVerticalAxisLayoutCount((ILineAxisView)axisView, verticalSize, render);
                }
            }

            var horizontalSize = DrawingFactory.buildSize(plotRect.width, rectangle.height);
            foreach (var axisView in coordinateSystemView._getHorizontalAxisViews())
            {
                _setHorizontalAxisRange((ILineAxisView)axisView, plotRect, scaleDirty);
                if (scaleDirty)
                {
                    _setHorizontalAxisLayoutCount((ILineAxisView)axisView, horizontalSize, render);
                }
            }
        }

        /// <summary>
        /// Lays out the plot list over the whole available rectangle, then collects the layout
        /// shapes of cartesian plots so their extent can be measured.
        /// </summary>
        private List<_RectangleShape> _layoutPlotsAndGetShapes(IRender render, IRectangle rectangle, IRenderContext context, IPlotListView plotListView)
        {
            var shapes = new List<_RectangleShape>();
            plotListView._layout(render, rectangle, context);
            foreach (IPlotView plotView in plotListView._getPlotViews())
            {
                if (plotView is ICartesianPlotView)
                {
                    var cartesianPlotView = plotView as ICartesianPlotView;
                    ArrayExtension.push<_RectangleShape>(shapes, ArrayExtension.toArray<_RectangleShape>(cartesianPlotView._getLayoutShapes()));
                }
            }

            return shapes;
        }

        /// <summary>
        /// Prepares the first measurement. It exposes the plot rectangle inflated by 24 in both
        /// directions as the inner plot area, and clears each horizontal axis's automatic angle and
        /// overflow so overlap handling starts fresh.
        /// </summary>
        private List<IRectangle> _calculateBathAxisRange(IRender render, IRectangle rectangle, IRenderContext context, IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle plotRect, bool includePlots)
        {
            context._innerPlotAreaRect = _RectangleUtility._inflateRectangle(plotRect, 24.0, 24.0);
            foreach (var axisView in coordinateSystemView._getHorizontalAxisViews())
            {
                axisView._autoAngle = null;
                axisView._autoOverflow = null;
            }

            return _layoutAxisViewsOfCoordinateSystemView(render, rectangle, context, coordinateSystemView, plotRect, includePlots, true, null);
        }

        /// <summary>
        /// One trial layout for a candidate plot rectangle. It sets ranges and scales, lays out
        /// each axis around realPlotRect (plotRect when none is given), optionally lays out plots,
        /// and returns two extents: element 0 includes plot shapes, element 1 covers axes and
        /// plotRect only. Both are clipped by _limitAxisRangeRect.
        /// </summary>
        private List<IRectangle> _layoutAxisViewsOfCoordinateSystemView(IRender render, IRectangle rectangle, IRenderContext context, IXyCartesianCoordinateSystemView coordinateSystemView, IRectangle plotRect, bool includePlots, bool scaleDirty, IRectangle realPlotRect = null)
        {
            if (realPlotRect == null)
            {
                realPlotRect = plotRect;
            }

            _setAxisRanges(coordinateSystemView, rectangle, plotRect, render, scaleDirty);
            _initPlotAxisScales(coordinateSystemView._getPlotListView(), render);
            // Each axis is positioned against the first axis of the other orientation, whose scale
            // converts an origin value to a pixel position.
            var horizontalAxisViews = ArrayExtension.asArray<ILineAxisView>(coordinateSystemView._getHorizontalAxisViews());
            var verticalAxisViews = ArrayExtension.asArray<ILineAxisView>(coordinateSystemView._getVerticalAxisViews());
            var axisRangeRect = realPlotRect.clone();
            foreach (var verticalAxisView in verticalAxisViews)
            {
                axisRangeRect = _layoutVerticalAxisView(verticalAxisView, render, rectangle, context, axisRangeRect, plotRect, realPlotRect, ArrayExtension.@get<ILineAxisView>(horizontalAxisViews, 0));
            }

            // The accumulated rectangle is restarted for horizontal axes, so their stacking begins
            // from the plot rectangle rather than from the widened vertical result.
            axisRangeRect = realPlotRect.clone();
            foreach (var horizontalAxisView in horizontalAxisViews)
            {
                axisRangeRect = _layoutHorizontalAxisView(horizontalAxisView, render, rectangle, context, axisRangeRect, plotRect, realPlotRect, ArrayExtension.@get<ILineAxisView>(verticalAxisViews, 0));
            }

            // Plot shapes are laid out and measured only when includePlots is true. Otherwise an
            // empty list gives a null shapes rectangle, which the null-tolerant union ignores.
            var shapes = includePlots ? _layoutPlotsAndGetShapes(render, rectangle, context, coordinateSystemView._getPlotListView()) : new List<_RectangleShape>();
            var verticalAxisViewsRect = _measureVerticalAxisViewsRect(verticalAxisViews, rectangle.width, plotRect);
            var horizontalAxisViewsRect = _measureHorizontalAxisViewsRect(horizontalAxisViews, rectangle.height, plotRect);
            var axisViewsRect = _unionRectangles(verticalAxisViewsRect, horizontalAxisViewsRect);
            var plotsRect = _getShapesBoundingRect(shapes);
            // The axes-only extent always includes the plot rectangle, so it is never null even
            // when no axis produced shapes.
            var axisRange = _unionRectangles(axisViewsRect, plotRect.clone());
            var range = _unionRectangles(plotsRect, axisRange);
            range = _limitAxisRangeRect(rectangle, range, plotRect, horizontalAxisViews, verticalAxisViews);
            axisRange = _limitAxisRangeRect(rectangle, axisRange, plotRect, horizontalAxisViews, verticalAxisViews);
            return new List<IRectangle>(new IRectangle[2]
            {
                range,
                axisRange
            });
        }

        /// <summary>
        /// Limits how far an extent may reach beyond plotRect on each side to the sum of the
        /// suggested sizes of the axes placed there. That sum is capped at 90% of the available
        /// size, or 100% if any axis on that orientation has a forced size. For example, left axes
        /// suggesting 60 and 40 with an 800-wide area allow 100. A left overhang of 130 moves the
        /// extent's left edge right by 30. Sides with no axes are not limited.
        /// </summary>
        private IRectangle _limitAxisRangeRect(IRectangle rectangle, IRectangle axisRange, IRectangle plotRect, List<ILineAxisView> horizontalAxisViews, List<ILineAxisView> verticalAxisViews)
        {
            double? leftWidth = null;
            double? rightWidth = null;
            var flag1 = true;
            foreach (var axisView in verticalAxisViews)
            {
                // One forced width or forced maximum among the vertical axes switches the cap from
                // 90% to the full width.
                if (axisView._getForceWidth(rectangle.width).HasValue || axisView._getForceMaxWidth(rectangle.width).HasValue)
                    flag1 = false;
                var suggestWidth = axisView._getSuggestWidth(rectangle.width);
                var viewPosition = axisView.getViewPosition();
                if (viewPosition == Position.Left)
                {
                    leftWidth = _Utility._toNonNullNumber(leftWidth, 0.0) + suggestWidth;
                }
                else if (viewPosition == Position.Right)
                {
                    rightWidth = _Utility._toNonNullNumber(rightWidth, 0.0) + suggestWidth;
                }
            }

            var maxWidth = rectangle.width * (flag1 ? 0.9 : 1.0);
            if (leftWidth.HasValue)
            {
                var maxLeft = Math.min(maxWidth, leftWidth.Value);
                var left = plotRect.left - axisRange.left;
                if (left > maxLeft)
                {
                    axisRange.left += left - maxLeft;
                    axisRange.width -= left - maxLeft;
                }
            }

            // The right overhang is trimmed by reducing width alone, because the left edge must
            // stay put.
            if (rightWidth.HasValue)
            {
                var maxRight = Math.min(maxWidth, rightWidth.Value);
                var right = axisRange.right - plotRect.right;
                if (right > maxRight)
                {
                    axisRange.width -= right - maxRight;
                }
            }

            // The same limiting for the top and bottom, using horizontal axes and suggested
            // heights.
            double? bottomHeight = null;
            double? topHeight = null;
            var flag2 = true;
            foreach (var axisView in horizontalAxisViews)
            {
                if (axisView._getForceHeight(rectangle.height).HasValue || axisView._getForceMaxHeight(rectangle.height).HasValue)
                    flag2 = false;
                var suggestHeight = axisView._getSuggestHeight(rectangle.height);
                var viewPosition = axisView.getViewPosition();
                if (viewPosition == Position.Bottom)
                {
                    bottomHeight = _Utility._toNonNullNumber(bottomHeight, 0.0) + suggestHeight;
                }
                else if (viewPosition == Position.Top)
                {
                    topHeight = _Utility._toNonNullNumber(topHeight, 0.0) + suggestHeight;
                }
            }

            var maxHeight = rectangle.height * (flag2 ? 0.9 : 1.0);
            if (bottomHeight.HasValue)
            {
                var maxBottom = Math.min(maxHeight, bottomHeight.Value);
                var bottom = axisRange.bottom - plotRect.bottom;
                if (bottom > maxBottom)
                {
                    axisRange.height -= bottom - maxBottom;
                }
            }

            if (topHeight.HasValue)
            {
                var maxTop = Math.min(maxHeight, topHeight.Value);
                var top = plotRect.top - axisRange.top;
                if (top > maxTop)
                {
                    axisRange.top += top - maxTop;
                    axisRange.height -= top - maxTop;
                }
            }

            return axisRange;
        }

        /// <summary>
        /// Union of all vertical axis extents. It is null when there are no axes or every axis has
        /// position None.
        /// </summary>
        private IRectangle _measureVerticalAxisViewsRect(List<ILineAxisView> axisViews, double width, IRectangle plotRect)
        {
            IRectangle result = null;
            foreach (var axisView in axisViews)
            {
                result = _unionRectangles(result, _measureVerticalAxisViewRect(axisView, width));
            }
            return result;
        }

        private IRectangle _measureHorizontalAxisViewsRect(List<ILineAxisView> axisViews, double height, IRectangle plotRect)
        {
            IRectangle result = null;
            foreach (var axisView in axisViews)
            {
                result = _unionRectangles(result, _measureHorizontalAxisViewRect(axisView, height));
            }
            return result;
        }

        /// <summary>
        /// Measures one vertical axis from its laid-out shapes. Axes with position None contribute
        /// nothing. With another side, the line shapes are trimmed to any forced width and then
        /// joined with the label shapes.
        /// </summary>
        private IRectangle _measureVerticalAxisViewRect(ILineAxisView axisView, double width)
        {
            var position = axisView._getDefinition()._option.position;
            if (position.HasValue && position.Value == AxisPosition.None)
            {
                return null;
            }

            if (axisView._hasOtherSide())
            {
                var linesRect = _getShapesBoundingRect(axisView._getLayoutLineShapes());
                _setForceWidthAndSuggestWidth(linesRect, axisView, width);
                var labelsRect = _getShapesBoundingRect(axisView._getLayoutLabelShapes());
                return _unionRectangles(linesRect, labelsRect);
            }

            // Without another side, the shapes' extent is joined with the axis rectangle, trimmed
            // so it does not reach past the shapes' outer edge (right for Right axes, left for
            // Left axes). The inner edge can thus still come from the axis rectangle.
            var lineRect = _getShapesBoundingRect(axisView._getLayoutShapes(true));
            if (lineRect != null)
            {
                var viewPosition = axisView.getViewPosition();
                var axisRect = axisView._rectangle().clone();
                if (viewPosition == Position.Right)
                {
                    if (axisRect.right > lineRect.right)
                    {
                        axisRect.width = axisRect.width - (axisRect.right - lineRect.right);
                    }

                    lineRect = _unionRectangles(lineRect, axisRect);
                }
                else if (viewPosition == Position.Left)
                {
                    if (axisRect.left < lineRect.left)
                    {
                        var offset = lineRect.left - axisRect.left;
                        axisRect.left = axisRect.left + offset;
                        axisRect.width = axisRect.width - offset;
                    }

                    lineRect = _unionRectangles(lineRect, axisRect);
                }
            }

            // Runs on a null rectangle too. It only narrows the rectangle when a forced or
            // forced-max width applies.
            _setForceWidthAndSuggestWidth(lineRect, axisView, width);

            return lineRect;
        }

        /// <summary>
        /// Horizontal counterpart: the outer edge trimmed is the bottom for Bottom axes and the top
        /// for Top axes, and forced heights are applied instead of widths.
        /// </summary>
        private IRectangle _measureHorizontalAxisViewRect(ILineAxisView axisView, double height)
        {
            var position = axisView._getDefinition()._option.position;
            if (position.HasValue && position.Value == AxisPosition.None)
            {
                return null;
            }

            if (axisView._hasOtherSide())
            {
                var linesRect = _getShapesBoundingRect(axisView._getLayoutLineShapes());
                _setForceHeightAndSuggestHeight(linesRect, axisView, height);
                var labelsRect = _getShapesBoundingRect(axisView._getLayoutLabelShapes());
                return _unionRectangles(linesRect, labelsRect);
            }

            var lineRect = _getShapesBoundingRect(axisView._getLayoutShapes(true));
            if (lineRect != null)
            {
                var viewPosition = axisView.getViewPosition();
                var axisRect = axisView._rectangle().clone();
                if (viewPosition == Position.Bottom)
                {
                    if (axisRect.bottom > lineRect.bottom)
                    {
                        axisRect.height = axisRect.height - (axisRect.bottom - lineRect.bottom);
                    }

                    lineRect = _unionRectangles(lineRect, axisRect);
                }
                else if (viewPosition == Position.Top)
                {
                    if (axisRect.top < lineRect.top)
                    {
                        var offset = lineRect.top - axisRect.top;
                        axisRect.top = axisRect.top + offset;
                        axisRect.height = axisRect.height - offset;
                    }

                    lineRect = _unionRectangles(lineRect, axisRect);
                }
            }

            _setForceHeightAndSuggestHeight(lineRect, axisView, height);

            return lineRect;
        }

        /// <summary>
        /// When a forced or forced-max width is set and the measured extent is wider than the
        /// suggestion, narrows it to the suggested width. The side kept depends on alignment: Right
        /// alignment, or no alignment on a Left axis, keeps the right edge, Center keeps the
        /// middle, and anything else keeps the left edge. For example, width 100, suggestion 60 and
        /// Center move left by 20.
        /// </summary>
        private void _setForceWidthAndSuggestWidth(IRectangle rectangle, ILineAxisView axisView, double width)
        {
            var nullable1 = axisView._getForceWidth(width);
            var nullable2 = axisView._getForceMaxWidth(width);
            if (!nullable1.HasValue && !nullable2.HasValue)
                return;
            if (rectangle != null)
            {
                var suggestWidth = axisView._getSuggestWidth(width);
                var position = axisView.getViewPosition();
                var labelAlignment = axisView._getDefinition()._option.labelAlignment;
                if (!(rectangle.width > suggestWidth))
                    return;
                if (!labelAlignment.HasValue)
                {
                    if (position == Position.Left)
                    {
                        rectangle.left += rectangle.width - suggestWidth;
                    }
                }
                else if (labelAlignment.Value == HAlign.Right)
                {
                    rectangle.left += rectangle.width - suggestWidth;
                }
                else if (labelAlignment.Value == HAlign.Center)
                {
                    rectangle.left += (rectangle.width - suggestWidth) / 2.0;
                }

                rectangle.width = suggestWidth;
            }
        }

        /// <summary>
        /// Height counterpart: a Top axis keeps its bottom edge and a Bottom axis keeps its top
        /// edge when narrowed to the suggested height. Other positions are left alone.
        /// </summary>
        private void _setForceHeightAndSuggestHeight(IRectangle rectangle, ILineAxisView axisView, double height)
        {
            if (rectangle != null)
            {
                var nullable1 = axisView._getForceHeight(height);
                var nullable2 = axisView._getForceMaxHeight(height);
                if (!nullable1.HasValue && !nullable2.HasValue)
                    return;
                var suggestHeight = axisView._getSuggestHeight(height);
                var position = axisView.getViewPosition();
                if (position == Position.Top && rectangle.height > suggestHeight)
                {
                    rectangle.top = rectangle.top + (rectangle.height - suggestHeight);
                    rectangle.height = suggestHeight;
                    return;
                }

                if (position == Position.Bottom && rectangle.height > suggestHeight)
                    rectangle.height = suggestHeight;
            }
        }

        /// <summary>
        /// A null argument means no extent, so the other argument is returned as is. Two nulls give
        /// null.
        /// </summary>
        private IRectangle _unionRectangles(IRectangle a, IRectangle b)
        {
            if (a != null && b != null)
            {
                return _RectangleUtility._unionOfRectangles(new IRectangle[2] { a, b });
            }

            if (a != null) return a;
            return b;
        }

        /// <summary>
        /// True when each dimension of a is smaller than b's or within 0.5 of it. For example,
        /// width 800.3 against 800 passes, 801 does not.
        /// </summary>
        private bool _isSizeWithin(ISize a, ISize b)
        {
            var tolerance = 0.5;
            if (!(a.width < b.width) && !(Math.abs(a.width - b.width) < tolerance))
                return false;
            if (a.height < b.height)
                return true;
            return Math.abs(a.height - b.height) < tolerance;
        }

        /// <summary>
        /// True when the intersection of a and b equals a within tolerance, meaning a lies inside
        /// b, or when a itself matches b.
        /// </summary>
        private bool _isInsideRectangle(IRectangle a, IRectangle b)
        {
            var rectangle = _RectangleUtility._intersectionOfRectangle(new IRectangle[2] { a, b });
            if (!_rectanglePixelRoundEqualityComparer._equalsWith(a, rectangle))
                return _rectanglePixelRoundEqualityComparer._equalsWith(a, b);
            return true;
        }

        /// <summary>
        /// Exact containment with no tolerance: every edge of a must be at or beyond the matching
        /// edge of b.
        /// </summary>
        private bool _containsRectangle(IRectangle a, IRectangle b)
        {
            if (a.width < b.width || a.height < b.height)
                return false;
            if (a.left > b.left)
                return false;
            if (a.top > b.top)
                return false;
            if (a.bottom < b.bottom)
                return false;
            return !(a.right < b.right);
        }

        /// <summary>
        /// True only when all four edges differ by less than half a pixel.
        /// </summary>
        private bool _isRectangleClose(IRectangle a, IRectangle b)
        {
            var tolerance = 0.5;
            if (!(Math.abs(b.right - a.right) < tolerance))
                return false;
            if (!(Math.abs(b.left - a.left) < tolerance))
                return false;
            if (!(Math.abs(b.top - a.top) < tolerance))
                return false;
            return Math.abs(b.bottom - a.bottom) < tolerance;
        }

        /// <summary>
        /// Pulls each edge of candidate a inward by the amount extent b overflows bound c on that
        /// side, clamping to zero size. For example, a at left 50 and width 600 with b.left 20 left
        /// of c.left becomes left 70 and width 580. An overflow at least as large as the width
        /// leaves width 0 at the old right edge.
        /// </summary>
        private IRectangle _shrinkRectangle(IRectangle a, IRectangle b, IRectangle c)
        {
            var num1 = b.left - c.left;
            var num2 = b.right - c.right;
            var num3 = b.top - c.top;
            var val2 = b.bottom - c.bottom;
            var num4 = Math.abs(num1);
            if (num1 < 0.0)
            {
                if (num4 < a.width)
                {
                    a.left = a.left + num4;
                    a.width = a.width - num4;
                }
                else
                {
                    a.left += a.width;
                    a.width = 0.0;
                }
            }

            // Right overflow only reduces width, because the left edge is already settled.
            double num5 = Math.abs(num2);
            if (num2 > 0.0)
            {
                if (num5 < a.width)
                {
                    a.width = a.width - num5;
                }
                else
                {
                    a.width = 0.0;
                }
            }

            var num6 = Math.abs(num3);
            if (num3 < 0.0)
            {
                if (num6 < a.height)
                {
                    a.top = a.top + num6;
                    a.height = a.height - num6;
                }
                else
                {
                    a.top = a.top + a.height;
                    a.height = 0.0;
                }
            }

            // Bottom overflow reduces height only, clamping at 0 when it exceeds the height.
            double num7 = Math.abs(val2);
            if (val2 <= 0.0) return a;
            if (num7 < a.height)
            {
                a.height = a.height - num7;
                return a;
            }

            a.height = 0.0;
            return a;
        }

        /// <summary>
        /// Grows the plot rectangle to the configured inner minimum size. Percentages multiply the
        /// available size (for example, 0.5 of a 600 height is 300), and pixel values are used
        /// directly. Nothing changes when no minimum is configured or the plot is already large
        /// enough.
        /// </summary>
        private IRectangle _applyInnerMinSize(IRectangle plotRect, IRectangle rectangle, IXyCartesianCoordinateSystemView coordinateSystemView)
        {
            var innerMinSize = coordinateSystemView._innerMinSize();
            if (innerMinSize == null)
                return plotRect;
            var horizontalAxisViews = coordinateSystemView._getHorizontalAxisViews();
            var verticalAxisViews = coordinateSystemView._getVerticalAxisViews();
            double? minHeight = null;
            var height = innerMinSize.height;
            if (height != null)
            {
                if (height.type == ValueOptionType.Percentage)
                {
                    minHeight = height.value * rectangle.height;
                }
                else if (height.type == ValueOptionType.Pixel)
                {
                    minHeight = height.value;
                }
            }

            double? minWidth = null;
            var width = innerMinSize.width;
            if (width != null)
            {
                if (width.type == ValueOptionType.Percentage)
                {
                    minWidth = width.value * rectangle.width;
                }
                else if (width.type == ValueOptionType.Pixel)
                {
                    minWidth = width.value;
                }
            }

            // Growth direction follows the vertical axes. Near and Far together grow both sides
            // equally. Near alone grows rightward into the free space and pushes any remainder
            // leftward: for example, width 200, minimum 300 and 60 free on the right move left by
            // 40 and add 100 to the width. Far alone moves the left edge into the free left space,
            // and its width still grows by the full shortfall. Neither leaves the width unchanged.
            if (minWidth.HasValue && plotRect.width < minWidth.Value)
            {
                var leftSpace = plotRect.left - rectangle.left;
                var rightSpace = rectangle.right - plotRect.right;
                var delta = minWidth.Value - plotRect.width;
                var hasNear = false;
                var hasFar = false;
                foreach (var axisView in verticalAxisViews)
                {
                    if (axisView.position == AxisPosition.Near)
                        hasNear = true;
                    else if (axisView.position == AxisPosition.Far)
                        hasFar = true;
                }

                if (hasNear & hasFar)
                {
                    plotRect.left = plotRect.left - delta * 0.5;
                    plotRect.width = plotRect.width + delta;
                }
                else if (hasNear)
                {
                    if (rightSpace < delta)
                    {
                        var num7 = delta - rightSpace;
                        plotRect.left = plotRect.left - num7;
                        plotRect.width = plotRect.width + (rightSpace + num7);
                    }
                    else
                    {
                        plotRect.width = plotRect.width + delta;
                    }
                }
                else if (hasFar)
                {
                    if (leftSpace < delta)
                    {
                        var num7 = delta - leftSpace;
                        plotRect.left = plotRect.left - leftSpace;
                        plotRect.width = plotRect.width + (leftSpace + num7);
                    }
                    else
                    {
                        plotRect.left = plotRect.left - delta;
                        plotRect.width = plotRect.width + delta;
                    }
                }
            }

            // Height growth follows the horizontal axes. Both positions grow it equally above and
            // below. Far alone grows it downward and shifts the top up by any shortfall beyond the
            // free bottom space. Near alone grows it upward when enough top space exists and
            // otherwise extends the height downward.
            if (minHeight.HasValue && plotRect.height < minHeight.Value)
            {
                var topSpace = plotRect.top - rectangle.top;
                var bottomSpace = rectangle.bottom - plotRect.bottom;
                var delta = minHeight.Value - plotRect.height;
                var hasFar = false;
                var hasNear = false;
                foreach (var axisView in horizontalAxisViews)
                {
                    if (axisView.position == AxisPosition.Near)
                        hasNear = true;
                    else if (axisView.position == AxisPosition.Far)
                        hasFar = true;
                }

                if (hasFar & hasNear)
                {
                    plotRect.top = plotRect.top - delta * 0.5;
                    plotRect.height = plotRect.height + delta;
                }
                else if (hasFar)
                {
                    if (bottomSpace < delta)
                    {
                        var num9 = delta - bottomSpace;
                        plotRect.top = plotRect.top - num9;
                        plotRect.height = plotRect.height + delta;
                    }
                    else
                    {
                        plotRect.height = plotRect.height + delta;
                    }
                }
                else if (hasNear)
                {
                    if (topSpace < delta)
                    {
                        plotRect.height = plotRect.height + delta;
                    }
                    else
                    {
                        plotRect.top = plotRect.top - delta;
                        plotRect.height = plotRect.height + delta;
                    }
                }
            }

            return plotRect;
        }

        /// <summary>
        /// Moves candidate a without resizing it, toward the side where extent b has room inside
        /// bound c. If b overflows on the right but has room on the left, a shifts left by the
        /// smaller of the two distances. For example, 10 of room and 30 of overflow shift it left
        /// by 10. The vertical direction works the same way. When both sides overflow or both have
        /// room, that direction is not moved.
        /// </summary>
        private IRectangle _shiftRectangle(IRectangle a, IRectangle b, IRectangle c)
        {
            var leftOffset = b.left - c.left;
            var rightOffset = c.right - b.right;
            var topOffset = b.top - c.top;
            var bottomOffset = c.bottom - b.bottom;
            var leftDistance = Math.abs(leftOffset);
            var rightDistance = Math.abs(rightOffset);
            if (leftOffset >= 0.0 && rightOffset <= 0.0)
            {
                if (leftDistance > rightDistance)
                {
                    a.left = a.left - rightDistance;
                }
                else
                {
                    a.left = a.left - leftDistance;
                }
            }
            else if (rightOffset >= 0.0 && leftOffset <= 0.0)
            {
                if (rightDistance > leftDistance)
                {
                    a.left = a.left + leftDistance;
                }
                else
                {
                    a.left = a.left + rightDistance;
                }
            }

            var topDistance = Math.abs(topOffset);
            var bottomDistance = Math.abs(bottomOffset);
            if (topOffset >= 0.0 && bottomOffset <= 0.0)
            {
                if (topDistance > bottomDistance)
                {
                    a.top = a.top - bottomDistance;
                }
                else
                {
                    a.top = a.top - topDistance;
                }
            }
            else if (bottomOffset >= 0.0 && topOffset <= 0.0)
            {
                if (bottomDistance > topDistance)
                {
                    a.top = a.top + topDistance;
                }
                else
                {
                    a.top = a.top + bottomDistance;
                }
            }

            return a;
        }

        /// <summary>
        /// Grows candidate a outward on each side where extent b sits inside bound c, by d times
        /// the gap. For example, a 30-pixel gap on the left at d 0.5 moves the left edge out by 15
        /// and widens it by 15. Sides without a gap are untouched.
        /// </summary>
        private IRectangle _extendRectangle(IRectangle a, IRectangle b, IRectangle c, double d)
        {
            var val1_1 = b.left - c.left;
            var val1_2 = c.right - b.right;
            var val1_3 = b.top - c.top;
            var val1_4 = c.bottom - b.bottom;
            if (val1_1 > 0.0)
            {
                a.left = a.left - val1_1 * d;
                a.width = a.width + val1_1 * d;
            }

            if (val1_2 > 0.0)
                a.width = a.width + val1_2 * d;
            if (val1_3 > 0.0)
            {
                a.top = a.top - val1_3 * d;
                a.height = a.height + val1_3 * d;
            }

            if (!(val1_4 > 0.0))
                return a;
            a.height = a.height + val1_4 * d;
            return a;
        }

        /// <summary>
        /// Adjusts width only when vertical axes exist and height only when horizontal axes exist.
        /// It then re-applies the inner minimum size, which may regrow a rectangle these steps
        /// collapsed.
        /// </summary>
        private IRectangle _adjustPlotRect(IRectangle a, IRectangle b, IRectangle c, IXyCartesianCoordinateSystemView d)
        {
            var horizontalAxisViews = d._getHorizontalAxisViews();
            var verticalAxisViews = d._getVerticalAxisViews();
            if (verticalAxisViews.Count > 0)
                a = _adjustPlotRectHorizontally(a, b, c, verticalAxisViews);
            if (horizontalAxisViews.Count > 0)
                a = _adjustPlotRectVertically(a, b, c, horizontalAxisViews);
            return _applyInnerMinSize(a, c, d);
        }

        /// <summary>
        /// Guards against vertical axes eating nearly all the width. Margins are measured from the
        /// plot edges to the farther of the extent and bound edges. With forced widths, margins
        /// summing to more than the width collapse the plot to zero width. Otherwise, a sum above
        /// 90% resets the plot width to 0.375 of the width. For example, width 800 with margins 0.6
        /// and 0.35 on a Left axis gives a 300-wide plot at 800 - 280 - 300 = 220.
        /// </summary>
        private IRectangle _adjustPlotRectHorizontally(
          IRectangle a,
          IRectangle b,
          IRectangle c,
          List<IAxisView> d)
        {
            var canSetMinSpace = false;
            var hasLeft = false;
            var hasRight = false;
            var width = c.width;
            foreach (ILineAxisView axisView in d)
            {
                if (!canSetMinSpace)
                {
                    if (axisView._getForceWidth(width).HasValue || axisView._getForceMaxWidth(width).HasValue)
                        canSetMinSpace = true;
                }

                var labelPosition = axisView.getLabelPosition();
                var viewPosition = axisView.getViewPosition();
                if (labelPosition == Position.Left || viewPosition == Position.Left)
                    hasLeft = true;
                if (labelPosition == Position.Right || viewPosition == Position.Right)
                    hasRight = true;
            }

            // Taking the smaller left and larger right of extent and bound keeps the margins
            // measured against whichever reaches farther, and max with 0 ignores plots that extend
            // past it.
            var leftSpace = Math.max(0.0, a.left - Math.min(b.left, c.left));
            var rightSpace = Math.max(0.0, Math.max(b.right, c.right) - a.right);
            var leftRatio = leftSpace / width;
            var rightRatio = rightSpace / width;
            // In the forced case, both sides at half or more of the width put the zero-width plot
            // at the center. Otherwise it is placed against the side that is not too wide, and
            // only when axes exist on that side.
            if (canSetMinSpace)
            {
                if (leftRatio + rightRatio > 1.0)
                {
                    var half = 0.5;
                    var leftTooWide = hasLeft && leftRatio >= half;
                    var rightTooWide = hasRight && rightRatio >= half;
                    if (leftTooWide & rightTooWide)
                    {
                        a.left = c.left + width * half;
                        a.width = 0.0;
                    }
                    else if (leftTooWide & hasRight)
                    {
                        a.left = c.right - rightSpace;
                        a.width = 0.0;
                    }
                    else if (rightTooWide & hasLeft)
                    {
                        a.left = c.left + leftSpace;
                        a.width = 0.0;
                    }
                }
            }
            else
            {
                var num6 = 0.75 * 0.5;
                if (leftRatio + rightRatio > 0.9)
                {
                    var newWidth = 0.49;
                    var leftTooWide = hasLeft && leftRatio >= newWidth;
                    var rightTooWide = hasRight && rightRatio >= newWidth;
                    if (leftTooWide & rightTooWide)
                    {
                        a.left = c.left + width * newWidth;
                        a.width = width * num6;
                    }
                    else if (leftTooWide)
                    {
                        a.left = c.right - rightSpace - width * num6;
                        a.width = width * num6;
                    }
                    else if (rightTooWide)
                    {
                        a.left = c.left + leftSpace;
                        a.width = width * num6;
                    }
                }
            }

            return a;
        }

        /// <summary>
        /// Vertical counterpart using horizontal axes, top and bottom margins, and forced heights.
        /// For example, height 600 with margins 0.5 and 0.45 and no forced height gives a 225-high
        /// plot.
        /// </summary>
        private IRectangle _adjustPlotRectVertically(
          IRectangle a,
          IRectangle b,
          IRectangle c,
          List<IAxisView> d)
        {
            var canSetMinSpace = false;
            var hasTop = false;
            var hasBottom = false;
            var height = c.height;
            foreach (ILineAxisView axisView in d)
            {
                if (!canSetMinSpace)
                {
                    if (axisView._getForceHeight(height).HasValue || axisView._getForceMaxHeight(height).HasValue)
                        canSetMinSpace = true;
                }

                var labelPosition = axisView.getLabelPosition();
                var viewPosition = axisView.getViewPosition();
                if (labelPosition == Position.Top || viewPosition == Position.Top)
                    hasTop = true;
                if (labelPosition == Position.Bottom || viewPosition == Position.Bottom)
                    hasBottom = true;
            }

            var topSpace = Math.max(0.0, a.top - Math.min(b.top, c.top));
            var bottomSpace = Math.max(0.0, Math.max(b.bottom, c.bottom) - a.bottom);
            var num4 = topSpace / height;
            var num5 = bottomSpace / height;
            if (canSetMinSpace)
            {
                if (!(num4 + num5 > 1.0))
                    return a;
                var num7 = 0.5;
                var topTooHigh = hasTop && num4 >= num7;
                var bottomTooHigh = hasBottom && num5 >= num7;
                if (topTooHigh & bottomTooHigh)
                {
                    a.top = c.top + height * num7;
                    a.height = 0.0;
                }
                else if (topTooHigh & hasBottom)
                {
                    a.top = c.bottom - bottomSpace;
                    a.height = 0.0;
                }
                else if (bottomTooHigh & hasTop)
                {
                    a.top = c.top + topSpace;
                    a.height = 0.0;
                }
            }
            else
            {
                var num8 = 0.75 * 0.5;
                if (!(num4 + num5 > 0.9))
                    return a;
                var num10 = 0.49;
                var topTooHigh = hasTop && num4 >= num10;
                var bottomTooHigh = hasBottom && num5 >= num10;
                if (topTooHigh & bottomTooHigh)
                {
                    a.top = c.top + height * num10;
                    a.height = height * num8;
                }
                else if (topTooHigh)
                {
                    a.top = c.bottom - bottomSpace - height * num8;
                    a.height = height * num8;
                }
                else if (bottomTooHigh)
                {
                    a.top = c.top + topSpace;
                    a.height = height * num8;
                }
            }

            return a;
        }

        /// <summary>
        /// Bounding box of all shapes, taking the minimum and maximum of all four corners, so
        /// shapes in any orientation are covered. An empty list gives null.
        /// </summary>
        private IRectangle _getShapesBoundingRect(List<_RectangleShape> shapes)
        {
            IRectangle result = null;
            foreach (_RectangleShape rectangleShape in shapes)
            {
                var left = Math.min(rectangleShape.leftTop.x, rectangleShape.rightTop.x, rectangleShape.rightBottom.x,
                    rectangleShape.leftBottom.x);
                var right = Math.max(rectangleShape.leftTop.x, rectangleShape.rightTop.x, rectangleShape.rightBottom.x,
                    rectangleShape.leftBottom.x);
                var top = Math.min(rectangleShape.leftTop.y, rectangleShape.rightTop.y, rectangleShape.rightBottom.y,
                    rectangleShape.leftBottom.y);
                var bottom = Math.max(rectangleShape.leftTop.y, rectangleShape.rightTop.y, rectangleShape.rightBottom.y,
                    rectangleShape.leftBottom.y);
                var rectangle = DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
                result = _unionRectangles(result, rectangle);
            }

            return result;
        }

        /// <summary>
        /// Divides width and height by the horizontal and vertical view sizes, keeping left and
        /// top, to convert a full-size rectangle into the per-view space of a scrollable view.
        /// </summary>
        private IRectangle _adjustRectValue(IRectangle a, double b, double c)
        {
            return DrawingFactory.buildRectangle(a.left, a.top, a.width / b, a.height / c);
        }
    }
}
