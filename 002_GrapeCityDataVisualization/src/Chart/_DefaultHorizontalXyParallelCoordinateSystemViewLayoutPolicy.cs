/*
 * Lays out a parallel coordinate system whose axes are horizontal lines stacked top to bottom at
 * even spacing, with the axis titles in a column to the left or right of the plot.
 * _layoutCoordinateSystemView collects the axis views and reads the title position, gap and
 * minimum-size options. It then calls _calculatePlotAreaRectangle, which shrinks the inner
 * rectangle by how far the first and last axes and the labels and titles stick out, and keeps
 * minimum sizes through _calculateMaxSize and _confirmWithAxisMarginRectangle. Each axis then gets
 * a band rectangle and a title rectangle. The render context's _checkOverlap flag stays set for
 * the whole layout, and _lineCartesianCoordinateSystemContent is set only around each axis's own
 * layout call.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Handles only views that _convertCoordinateSystemView accepts, which are parallel systems of
    /// the horizontal type.
    /// </summary>
    public class _DefaultHorizontalXyParallelCoordinateSystemViewLayoutPolicy : _BaseXyParallelCoordinateSystemViewLayoutPolicy
    {

        /// <summary>
        /// Vertical distance between neighbouring axis lines: with n &gt; 1 axes the first sits on
        /// the top edge and the last on the bottom edge, so a height of 300 with 4 axes gives 100;
        /// a single axis gets half the height.
        /// </summary>
        private double _calculateMaxSize(IRectangle rectangle, List<ILineParallelAxisView> lineParallelAxisViews)
        {
            var axesCount = lineParallelAxisViews.Count;
            if (axesCount > 1)
            {
                return rectangle.height / (axesCount - 1);
            }
            return rectangle.height / 2;
        }

        /// <summary>
        /// Works on a clone, so innerRectangle is never changed. Vertical space is trimmed first
        /// and horizontal space second, and optional margins are applied last. Width keeps at least
        /// half the inner width, and height keeps at least half the inner height until margins are
        /// applied.
        /// </summary>
        private IRectangle _calculatePlotAreaRectangle(IRectangle innerRectangle, IRender render, List<ILineParallelAxisView> lineParallelAxisViews, GrapeCity.DataVisualization.Options.TitlePosition titlePosition, double gap, IRectangle plotMarginRectangle, ISize chartMarginSize)
        {
            var axesCount = lineParallelAxisViews.Count;
            var rectangle = innerRectangle.clone();

            // The caller returns early when the list is empty, so index 0 and axesCount - 1 are
            // valid here. Both are the same view when there is one axis.
            var firstAxis = lineParallelAxisViews[0];
            var lastAxis = lineParallelAxisViews[axesCount - 1];

            var firstAxisMeasureResult = firstAxis._measure(render, DrawingFactory.buildSize(innerRectangle.width, innerRectangle.height));
            var lastAxisMeasureResult = lastAxis._measure(render, DrawingFactory.buildSize(innerRectangle.width, innerRectangle.height));

            // Space the first axis needs above the plot. A Near axis reserves only half its title
            // height. Any other position reserves the larger of half the title and labels plus
            // tick lines. A lone axis, or one with position None, reserves nothing.
            var firstAxisLabelTitleHeight = axesCount == 1 || firstAxis._position() == GrapeCity.DataVisualization.Options.AxisPosition.None
                ? 0
                : firstAxis._position() == GrapeCity.DataVisualization.Options.AxisPosition.Near
                    ? firstAxisMeasureResult._titleSize.height / 2
                    : Math.max(firstAxisMeasureResult._titleSize.height / 2, firstAxisMeasureResult._lablesSize.height + firstAxisMeasureResult._linesSize.height);
            // Mirror of the rule above for the bottom edge: here a Near axis reserves labels plus
            // lines and any other position reserves half the title.
            var lastAxisLabelTitleHeight = axesCount == 1 || lastAxis._position() == GrapeCity.DataVisualization.Options.AxisPosition.None
                ? 0
                : lastAxis._position() == GrapeCity.DataVisualization.Options.AxisPosition.Near
                    ? Math.max(lastAxisMeasureResult._titleSize.height / 2, lastAxisMeasureResult._lablesSize.height + lastAxisMeasureResult._linesSize.height)
                    : lastAxisMeasureResult._titleSize.height / 2;

            rectangle.top += firstAxisLabelTitleHeight;
            rectangle.height -= firstAxisLabelTitleHeight;
            rectangle.height -= lastAxisLabelTitleHeight;

            // The band between the first and last axis lines never drops below half the inner
            // height.
            var minPlotAreaHeight = innerRectangle.height * 0.5;

            if (rectangle.height < minPlotAreaHeight)
            {
                // axisBottomAdd is the free space under the shrunk band. If it covers the deficit,
                // the band simply grows downward. If not, the top also moves up by the remainder.
                // Example: inner 0..200, first 110, last 20 gives top 110 and height 70; deficit
                // 30, free below 20, so top becomes 100 and height 100.
                var heightMinus = minPlotAreaHeight - rectangle.height;
                var axisBottomAdd = innerRectangle.bottom - rectangle.bottom;

                if (axisBottomAdd > heightMinus)
                {
                    rectangle.height = minPlotAreaHeight;
                }
                else
                {
                    rectangle.height = minPlotAreaHeight;
                    rectangle.top -= heightMinus - axisBottomAdd;
                }
            }

            // Spacing from the trimmed height; it also bounds how much height each middle axis may
            // use when measured below.
            var maxSize = this._calculateMaxSize(rectangle, lineParallelAxisViews);
            var maxTitleWidth = 0.0;
            var maxLeftLabelWidth = 0.0;
            var maxRightLabelWidth = 0.0;

            for (var i = 0; i < axesCount; i++)
            {
                var axis = lineParallelAxisViews[i];
                // The last axis is measured in the space left under the band rather than in one
                // spacing step.
                var axisMaxSize = i == axesCount - 1 ? innerRectangle.bottom - rectangle.bottom : maxSize;
                var measureResult = axis._measure(render, DrawingFactory.buildSize(innerRectangle.width, axisMaxSize));

                var position = axis._position();
                var titleView = axis._titleView();
                if (titleView != null && position != GrapeCity.DataVisualization.Options.AxisPosition.None)
                {
                    if (i == 0)
                    {
                        // The first title may use the space from the inner top down to halfway
                        // toward the next axis, or the full height when it is the only axis. Only
                        // widths are collected here, to size the title column.
                        var availableSize = DrawingFactory.buildSize(innerRectangle.width, axesCount == 1 ? innerRectangle.height : rectangle.top - innerRectangle.top + maxSize / 2);
                        var titleSize = titleView._measure(render, availableSize);
                        maxTitleWidth = Math.max(maxTitleWidth, titleSize._size.width);
                    }
                    else if (i == axesCount - 1)
                    {
                        // The last title may use the space below the band plus half a spacing step
                        // above the last line.
                        var availableSize = DrawingFactory.buildSize(innerRectangle.width, innerRectangle.bottom - rectangle.bottom + maxSize / 2);
                        var titleSize = titleView._measure(render, availableSize);
                        maxTitleWidth = Math.max(maxTitleWidth, titleSize._size.width);
                    }
                    else
                    {
                        maxTitleWidth = Math.max(maxTitleWidth, measureResult._titleSize.width);
                    }
                }

                var majorTickLabelViews = axis._majorTickLabelViews();
                var labelCount = majorTickLabelViews.Count;

                var labels = axis._labels();

                if (labelCount > 0)
                {
                    if (labels != GrapeCity.DataVisualization.Options.AxisPosition.None)
                    {
                        if (position != GrapeCity.DataVisualization.Options.AxisPosition.None)
                        {

                            // Left and right overhang come from the visually first and last tick
                            // labels, so a reversed scale swaps which end label is which.
                            var angle = _Utility._toNonNullNumber(axis._getCorrectAngle(), 0);
                            var isReversed = axis._scaleModel._getReversed();
                            // isRight is true only for a Near axis whose labels are not Far; it
                            // decides which side a tilted label leans toward.
                            var isRight = labels != GrapeCity.DataVisualization.Options.AxisPosition.Far && axis._position() == GrapeCity.DataVisualization.Options.AxisPosition.Near;

                            var labelView1 = isReversed ? majorTickLabelViews[labelCount - 1] : majorTickLabelViews[0];
                            var labelView2 = isReversed ? majorTickLabelViews[0] : majorTickLabelViews[labelCount - 1];

                            var size1 = axis._measureLabelSize(render, DrawingFactory.buildSize(innerRectangle.width, axisMaxSize), labelView1);
                            var size2 = axis._measureLabelSize(render, DrawingFactory.buildSize(innerRectangle.width, axisMaxSize), labelView2);

                            // Unrotated labels are centred on their tick, so half of each end
                            // label's width sticks out past the plot edge.
                            if (angle == 0)
                            {
                                maxLeftLabelWidth = Math.max(maxLeftLabelWidth, size1.width / 2);
                                maxRightLabelWidth = Math.max(maxRightLabelWidth, size2.width / 2);
                            }
                            else if (angle >= 90 || angle <= -90)
                            {
                                // At 90 degrees or beyond the label stands on end, so half its
                                // height sticks out instead.
                                maxLeftLabelWidth = Math.max(maxLeftLabelWidth, size1.height / 2);
                                maxRightLabelWidth = Math.max(maxRightLabelWidth, size2.height / 2);
                            }
                            else
                            {
                                // For a tilt in between, one end sticks out by the sine of the
                                // angle times the label height and the other by the cosine times
                                // the width, depending on whether the angle's sign matches
                                // isRight. Example: 30 degrees with a 40 by 10 label gives 5 on
                                // one side and about 34.6 on the other.
                                maxLeftLabelWidth = Math.max(maxLeftLabelWidth, ((angle > 0) == isRight) ? Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * size1.height : Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * size1.width);
                                maxRightLabelWidth = Math.max(maxRightLabelWidth, ((angle > 0) == isRight) ? Math.cos(_Utility._degreeToRadian(Math.abs(angle))) * size2.width : Math.sin(_Utility._degreeToRadian(Math.abs(angle))) * size2.height);
                            }
                        }
                    }
                }
            }

            // Extra padding after the widest title. Start puts titles on the left and only
            // right-end label overhang on the right; End mirrors this.
            var minAxisTitleWidth = 5.0;
            var minPlotAreaWidth = innerRectangle.width * 0.5;

            if (titlePosition == GrapeCity.DataVisualization.Options.TitlePosition.Start)
            {
                var axisTitleWidth = maxTitleWidth >= 0 ? maxTitleWidth + minAxisTitleWidth : 0;
                var axisLableWidth = maxRightLabelWidth >= 0 ? maxRightLabelWidth : 0;

                rectangle.left += axisTitleWidth;
                rectangle.width -= axisTitleWidth;
                rectangle.width -= axisLableWidth;

                if (rectangle.width < minPlotAreaWidth)
                {
                    var minus = minPlotAreaWidth - rectangle.width;
                    rectangle.width = minPlotAreaWidth;
                    // When the width is restored to half the inner width, the left edge moves back
                    // by the shortfall but never past the inner left edge.
                    rectangle.left = Math.max(innerRectangle.left, rectangle.left - minus);
                }
            }
            else if (titlePosition == GrapeCity.DataVisualization.Options.TitlePosition.End)
            {
                var axisLableWidth = maxLeftLabelWidth >= 0 ? maxLeftLabelWidth : 0;
                var axisTitleWidth = maxTitleWidth >= 0 ? maxTitleWidth + minAxisTitleWidth : 0;

                rectangle.left += axisLableWidth;
                rectangle.width -= axisLableWidth;
                rectangle.width -= axisTitleWidth;

                if (rectangle.width < minPlotAreaWidth)
                {
                    // For End, the width is restored in place and the rectangle slides left only
                    // if it would cross the inner right edge.
                    rectangle.width = minPlotAreaWidth;
                    if (rectangle.right > innerRectangle.right)
                    {
                        var minus = rectangle.right - innerRectangle.right;
                        rectangle.left -= minus;
                    }
                }
            }

            // An explicit plot margin rectangle from the context takes priority; the minimum-size
            // check runs only when there is none.
            if (plotMarginRectangle != null)
            {
                _applyPlotsMarginRectangle(rectangle, plotMarginRectangle);
            }
            else if (chartMarginSize != null)
            {
                this._confirmWithAxisMarginRectangle(rectangle, chartMarginSize, innerRectangle);
            }

            // Margins may have changed the height, so the spacing is computed again and the axes
            // are measured once more, with the same per-axis limits as before, only when it
            // differs.
            var updateMaxSize = this._calculateMaxSize(rectangle, lineParallelAxisViews);

            if (updateMaxSize != maxSize)
            {
                for (var i = 0; i < axesCount; i++)
                {
                    var axis = lineParallelAxisViews[i];
                    var axisMaxSize = i == axesCount - 1 ? innerRectangle.bottom - rectangle.bottom : updateMaxSize;
                    var measureResult = axis._measure(render, DrawingFactory.buildSize(innerRectangle.width, axisMaxSize));
                }
            }

            return rectangle;
        }

        /// <summary>
        /// Grows the plot rectangle to the minimum size. Width first grows right into free space,
        /// and if that is too little the left edge moves left. Example: inner right 500, rectangle
        /// 100..400, minimum 450 gives a deficit of 150 and 100 free, so left becomes 50 and width
        /// 450.
        /// </summary>
        private void _confirmWithAxisMarginRectangle(IRectangle rectangle, ISize chartMarginSize, IRectangle innerRectangle)
        {
            var width = chartMarginSize.width;
            if (rectangle.width < width)
            {
                var widthMinus = width - rectangle.width;
                var axisAxisMarginRight = innerRectangle.right - rectangle.right;
                if (axisAxisMarginRight >= widthMinus)
                {
                    rectangle.width += widthMinus;
                }
                else
                {
                    rectangle.left -= widthMinus - axisAxisMarginRight;
                    rectangle.width += widthMinus;
                }
            }

            // The height deficit is taken by moving the top up, clamped at the inner top. The
            // height still grows by the full deficit, so a clamped rectangle extends downward
            // instead.
            var height = chartMarginSize.height;
            if (rectangle.height < height)
            {
                var heightMinus = height - rectangle.height;
                rectangle.top = Math.max(innerRectangle.top, rectangle.top - heightMinus);
                rectangle.height += heightMinus;
            }
        }


        /// <summary>
        /// Returns null for anything that is not a parallel system of the horizontal type.
        /// </summary>
        protected override IXyParallelCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is IParallelCoordinateSystemView && view._getCoordinateSystemDefinition()._getType() == _XyParallelCoordinateSystemTypes._horizontalType)
            {
                return view as IXyParallelCoordinateSystemView;
            }
            return null;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyParallelCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle innerRectangle)
        {
            // The traversal callback collects only line parallel axis views, in traversal order,
            // which becomes their top-to-bottom order.
            var lineParallelAxisViews = new List<ILineParallelAxisView>();

            (coordinateSystemView as IWithAxisViewTraversal)._traverseAxisView<ITraverseContext>((g, e) =>
            {
                if (g is ILineParallelAxisView)
                {
                    lineParallelAxisViews.push(g as ILineParallelAxisView);

                }
            }, null);

            // With no axes there is nothing to place, so both areas of the result are null.
            if (lineParallelAxisViews.Count <= 0)
            {
                return new _CoordinateSystemLayoutResult(null, null);
            }

            // Set only after the early return and cleared at the end, so it covers every axis and
            // title layout below.
            context._checkOverlap = true;

            var coordinateSystemDefinition = (IParallelCoordinateSystemDefinition)coordinateSystemView._getCoordinateSystemDefinition();

            var parallelAxisOption = coordinateSystemDefinition._getParallelAxisOption();
            // Titles default to Start, the left side, and the gap between the title column and the
            // plot defaults to 5.
            var titlePosition = parallelAxisOption != null ? parallelAxisOption.titlePosition : GrapeCity.DataVisualization.Options.TitlePosition.Start;
            var gap = parallelAxisOption == null || parallelAxisOption.titleGap == null ? 5 : (double)parallelAxisOption.titleGap;

            // Minimum plot size from the plot area option, used by _confirmWithAxisMarginRectangle
            // when the context has no plot margin rectangle.
            var chartMarginSize = _calculateMinSizeValue(innerRectangle, coordinateSystemDefinition._getPlotAreaOption().innerMinSize);
            var plotMarginRectangle = context._plotsMarginRectangle;

            var coordinateArea = this._calculatePlotAreaRectangle(innerRectangle, render, lineParallelAxisViews, titlePosition, gap, plotMarginRectangle, chartMarginSize);

            var lineParallelAxisCount = lineParallelAxisViews.Count;

            var maxSize = this._calculateMaxSize(coordinateArea, lineParallelAxisViews);

            // A single axis goes in the vertical middle, which matches its spacing of half the
            // height; otherwise the first axis is on the top edge.
            var y = lineParallelAxisCount == 1 ? coordinateArea.top + coordinateArea.height / 2 : coordinateArea.top;
            // Width of the title column: the space between the inner edge and the plot on the
            // title side, less the gap.
            var ofssetX = titlePosition == GrapeCity.DataVisualization.Options.TitlePosition.Start ? coordinateArea.left - innerRectangle.left - gap : innerRectangle.right - coordinateArea.right - gap;
            // Available width given to each title measurement, one unit wider than the column
            // itself.
            var realWidth = ofssetX + 1;

            for (var i = 0; i < lineParallelAxisCount; i++)
            {

                // Axis line position; for n > 1 axes the last one lands exactly on
                // coordinateArea.bottom.
                var top = y + i * maxSize;

                var lineParallelAxisView = lineParallelAxisViews[i];
                var titleView = lineParallelAxisView._titleView();

                var isEnd = lineParallelAxisView._position() == GrapeCity.DataVisualization.Options.AxisPosition.Far;
                var isStart = lineParallelAxisView._position() == GrapeCity.DataVisualization.Options.AxisPosition.Near;

                double realHeight;
                double realTop;
                double realOfssetTop;
                double realOfssetHeight;

                // For each axis, realTop and realHeight give the title's vertical box, and
                // realOfssetTop and realOfssetHeight give the axis band. A single axis always
                // takes this first branch.
                if (i == 0)
                {
                    // Falls back to the whole available height when the axis has no title.
                    var availableSize = DrawingFactory.buildSize(realWidth, lineParallelAxisCount == 1 ? innerRectangle.height : coordinateArea.top - innerRectangle.top + maxSize / 2);
                    realHeight = titleView != null ? titleView._measure(render, availableSize)._size.height : availableSize.height;

                    realTop = innerRectangle.top;

                    // A title shorter than its space is centred on the axis line. It is then
                    // pushed up so it ends by halfway to the next axis, or one spacing below for a
                    // lone axis, and finally kept inside the inner top.
                    if (realHeight < availableSize.height)
                    {
                        realTop = top - realHeight / 2;
                        var max = lineParallelAxisCount != 1 ? top + maxSize / 2 : top + maxSize;
                        if (realTop + realHeight > max)
                        {
                            realTop = max - realHeight;
                        }
                        if (realTop < innerRectangle.top)
                        {
                            realTop = innerRectangle.top;
                        }
                    }

                    // Band direction follows position. Far spans from the inner top down to the
                    // line, Near spans one spacing below the line, and None gets a one-unit strip
                    // at the line.
                    if (isEnd)
                    {
                        realOfssetHeight = top - innerRectangle.top;
                        realOfssetTop = innerRectangle.top;
                    }
                    else
                    {
                        if (isStart)
                        {
                            realOfssetHeight = maxSize;
                            realOfssetTop = top;
                        }
                        else
                        {
                            realOfssetHeight = 1;
                            realOfssetTop = top;
                        }
                    }

                }
                else if (i == lineParallelAxisCount - 1)
                {
                    // The last title may use the space from half a spacing above its line to the
                    // inner bottom.
                    var availableSize = DrawingFactory.buildSize(realWidth, innerRectangle.bottom - coordinateArea.bottom + maxSize / 2);
                    realHeight = titleView != null ? titleView._measure(render, availableSize)._size.height : availableSize.height;
                    // The default top is halfway up to the previous axis. A shorter title is
                    // centred on the line, kept above the inner bottom, and then kept from
                    // crossing that halfway point.
                    realTop = top - maxSize / 2;

                    if (realHeight < availableSize.height)
                    {
                        realTop = top - realHeight / 2;
                        if (realTop + realHeight > innerRectangle.bottom)
                        {
                            realTop = innerRectangle.bottom - realHeight;
                        }
                        if (realTop < top - maxSize / 2)
                        {
                            realTop = top - maxSize / 2;
                        }
                    }

                    // For n > 1, coordinateArea.bottom equals top, so a Far band ends on the line.
                    // A Near band runs from the line to the inner bottom.
                    if (isEnd)
                    {
                        realOfssetHeight = maxSize;
                        realOfssetTop = coordinateArea.bottom - maxSize;
                    }
                    else
                    {
                        if (isStart)
                        {
                            realOfssetHeight = innerRectangle.bottom - top;
                            realOfssetTop = top;
                        }
                        else
                        {
                            realOfssetHeight = 1;
                            realOfssetTop = top;
                        }
                    }
                }
                else
                {
                    // Middle titles are measured within one spacing and centred on the line
                    // without clamping.
                    realHeight = titleView != null ? titleView._measure(render, DrawingFactory.buildSize(realWidth, maxSize))._size.height : maxSize;
                    realTop = top - realHeight / 2;

                    // Middle axes get a full spacing step above the line when Far and below it
                    // when Near.
                    if (isEnd)
                    {
                        realOfssetHeight = maxSize;
                        realOfssetTop = top - maxSize;
                    }
                    else
                    {
                        if (isStart)
                        {
                            realOfssetHeight = maxSize;
                            realOfssetTop = top;
                        }
                        else
                        {
                            realOfssetHeight = 1;
                            realOfssetTop = top;
                        }
                    }
                }

                IRectangle axisRectangle;
                IRectangle axisTitleRectangle;

                // Axis bands always span the plot width. A Start title sits at the inner left
                // edge, and an End title starts one gap to the right of the band.
                if (titlePosition == GrapeCity.DataVisualization.Options.TitlePosition.Start)
                {
                    axisRectangle = DrawingFactory.buildRectangle(coordinateArea.left, realOfssetTop, coordinateArea.width, realOfssetHeight);
                    axisTitleRectangle = DrawingFactory.buildRectangle(innerRectangle.left, realTop, ofssetX, realHeight);
                }
                else
                {

                    axisRectangle = DrawingFactory.buildRectangle(coordinateArea.left, realOfssetTop, coordinateArea.width, realOfssetHeight);
                    axisTitleRectangle = DrawingFactory.buildRectangle(axisRectangle.right + gap, realTop, ofssetX, realHeight);
                }

                // Scale range maps values across the band horizontally, from its left edge to its
                // right edge.
                lineParallelAxisView._scaleModel._setRange(new System.Collections.Generic.List<double>() { axisRectangle.left, axisRectangle.right });

                // The plot area is exposed on the context only while this axis lays out, then
                // cleared before the title layout and the next axis.
                context._lineCartesianCoordinateSystemContent = coordinateArea;
                lineParallelAxisView._layout(render, axisRectangle, context);
                context._lineCartesianCoordinateSystemContent = null;

                if (titleView != null)
                {
                    titleView._layout(render, axisTitleRectangle, context);
                }
            }

            // Restores the flag set before the loop; both result areas are the same plot
            // rectangle.
            context._checkOverlap = false;

            return new _CoordinateSystemLayoutResult(coordinateArea, coordinateArea);
        }
    }
}
