/*
 * Lays out a vertical parallel-coordinate chart, in which every line parallel axis is a vertical
 * line, the axes are spaced evenly across the plot, and each title sits above or below its axis.
 * _layoutCoordinateSystemView collects the axes and reads the title position and gap from the
 * parallel-axis option. It then calls _calculateContent, which shrinks the layout rectangle by the
 * room the edge axes need for labels, titles and end tick labels. Next it walks the axes left to
 * right, building each axis and title rectangle, setting the scale's pixel range and calling each
 * view's _layout. _titleBestGap gives the axis spacing for both steps, and context._checkOverlap
 * stays true for the whole placement pass.
 */
using System;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultVerticalXyParallelCoordinateSystemViewLayoutPolicy : _BaseXyParallelCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Horizontal distance between neighbouring axes: the width split into n-1 intervals, so
        /// width 300 with 4 axes gives 100. With one axis it returns half the width, which is where
        /// a lone axis is centred.
        /// </summary>
        private double _titleBestGap(IRectangle rectForLayout, System.Collections.Generic.List<ILineParallelAxisView> axisViews)
        {
            int numberOfAxis = axisViews.Count;
            if (numberOfAxis > 1)
                return rectForLayout.width / (numberOfAxis - 1);
            return rectForLayout.width / 2;
        }

        /// <summary>
        /// Returns the inner plot rectangle inside rectForLayout, measuring the axis views along
        /// the way so their last measure call uses the final spacing. It reads the first and last
        /// list entries, so it expects at least one axis.
        /// </summary>
        private IRectangle _calculateContent(IRectangle rectForLayout, IRender render, System.Collections.Generic.List<ILineParallelAxisView> axisViews, TitlePosition titlePosition, double titleGap, IRectangle plotsMarginRectangle, ISize innerMinSize)
        {
            IRectangle rect = rectForLayout.clone();
            double left = 0;
            double right = 0;

            // With a single axis, leftAxisView and rightAxisView are the same view.
            ILineParallelAxisView leftAxisView = (ILineParallelAxisView)ArrayExtension.get(axisViews, 0);
            ILineParallelAxisView rightAxisView = (ILineParallelAxisView)ArrayExtension.get(axisViews, axisViews.Count - 1);

            IAxisViewMetricsResult metrics = leftAxisView._measure(render, DrawingFactory.buildSize(rectForLayout.width, rectForLayout.height));
            // Left margin: none for a lone or unpositioned axis. A Far axis only needs half its
            // title width to overhang. A Near axis draws labels and tick lines on its left, so it
            // needs the larger of half the title width and the labels-plus-lines height.
            if (axisViews.Count == 1 || leftAxisView._position() == AxisPosition.None)
            {
                left = 0;
            }
            else
            {
                left = leftAxisView._position() == AxisPosition.Far ? metrics._titleSize.width / 2 : System.Math.Max(metrics._titleSize.width / 2, metrics._lablesSize.height + metrics._linesSize.height);
            }
            // The right margin mirrors the left one, with a Far axis putting its labels on the
            // right.
            if (axisViews.Count != 1)
            {
                IAxisViewMetricsResult rightMetrics = rightAxisView._measure(render, DrawingFactory.buildSize(rectForLayout.width, rectForLayout.height));
                right = rightAxisView._position() == AxisPosition.None ? 0 : rightAxisView._position() == AxisPosition.Far ? System.Math.Max(rightMetrics._titleSize.width / 2, rightMetrics._lablesSize.height + rightMetrics._linesSize.height) : rightMetrics._titleSize.width / 2;
            }
            else
            {
                right = 0;
            }

            rect.left = rectForLayout.left + left;
            rect.width = rectForLayout.width - left - right;

            // Keeps the plot at least a quarter of the layout width. If the right margin can
            // absorb the shortfall, the rect just widens into it; otherwise it also moves left by
            // what the margin lacks. Example: layout 400 gives a minimum of 100; with width 80 and
            // a right margin of 5, diff is 20, so width becomes 100 and left moves back 15.
            double minInnerPlotAreaWidth = rectForLayout.width * _XyParallelCoordinateSystemViewLayoutConstants._minInnerPlotAreaWidthOrHeight;
            if (rect.width < minInnerPlotAreaWidth)
            {
                double diff = minInnerPlotAreaWidth - rect.width;
                double outerRightValue = rectForLayout.right - rect.right;
                if (outerRightValue > diff)
                {
                    rect.width = minInnerPlotAreaWidth;
                }
                else
                {
                    rect.width = minInnerPlotAreaWidth;
                    rect.left -= diff - outerRightValue;
                }
            }

            // Spacing taken from the narrowed rect and used as the measuring width for each axis
            // below.
            double bestGap = _titleBestGap(rect, axisViews);

            // -1 means nothing was found yet; later steps reserve no space while a value stays
            // negative.
            double maxUpHeight = -1;
            double maxTopLabelHeight = -1;
            double maxBottomHeight = -1;
            for (int i = 0; i < axisViews.Count; i++)
            {
                ILineParallelAxisView axisView = (ILineParallelAxisView)ArrayExtension.get(axisViews, i);
                // Each axis is measured within one gap of width, except the last, which only has
                // the right margin.
                double width = i == axisViews.Count - 1 ? rectForLayout.right - rect.right : bestGap;
                metrics = axisView._measure(render, DrawingFactory.buildSize(width, rectForLayout.height));
                AxisPosition currentPos = axisView._position();
                if (axisView._titleView() != null && currentPos != AxisPosition.None)
                {
                    // Edge titles may spread over the outer margin plus half a gap (the whole
                    // width for a lone axis), so they are measured with that width. Inner titles
                    // use the title height from the axis metrics.
                    if (i == 0)
                    {
                        ISize newSize = DrawingFactory.buildSize(axisViews.Count == 1 ? rectForLayout.width : rect.left - rectForLayout.left + bestGap / 2, rectForLayout.height);
                        IRectangleViewMetricsResult r = axisView._titleView()._measure(render, newSize);
                        maxUpHeight = System.Math.Max(maxUpHeight, r._size.height);
                    }
                    else if (i == axisViews.Count - 1)
                    {
                        ISize newSize = DrawingFactory.buildSize(rectForLayout.right - rect.right + bestGap / 2, rectForLayout.height);
                        IRectangleViewMetricsResult r = axisView._titleView()._measure(render, newSize);
                        maxUpHeight = System.Math.Max(maxUpHeight, r._size.height);
                    }
                    else
                    {
                        maxUpHeight = System.Math.Max(maxUpHeight, metrics._titleSize.height);
                    }
                }
                var labelViews = axisView._majorTickLabelViews();
                int labelViewsCount = labelViews.Count;
                // The end tick labels of a vertical axis stick out above and below the plot, so
                // their overhang is collected here.
                AxisPosition? labels = axisView._labels();
                if (labelViewsCount > 0 && labels != AxisPosition.None)
                {
                    if (currentPos != AxisPosition.None)
                    {
                        double angle = _Utility._toNonNullNumber(axisView._getCorrectAngle(), 0);
                        bool reverse = axisView._scaleModel._getReversed();
                        // _upper is true for a Near axis whose labels are not set to Far.
                        bool _upper = labels != AxisPosition.Far && currentPos == AxisPosition.Near;
                        // Without reversal, the last label in the list is taken as the top one and
                        // the first as the bottom one; reversal swaps them.
                        var firstMajorTickLabel = (reverse ? ArrayExtension.get(labelViews, 0) : ArrayExtension.get(labelViews, labelViewsCount - 1));
                        var lastMajorTickLabel = (reverse ? ArrayExtension.get(labelViews, labelViewsCount - 1) : ArrayExtension.get(labelViews, 0));
                        var firstMajorTickLabelSize = axisView._measureLabelSize(render, DrawingFactory.buildSize(width, rectForLayout.height), firstMajorTickLabel);
                        var lastMajorTickLabelSize = axisView._measureLabelSize(render, DrawingFactory.buildSize(width, rectForLayout.height), lastMajorTickLabel);
                        // Unrotated labels overhang by half their height, and labels turned by 90
                        // degrees or more by half their width. In between, the overhang is the
                        // sine of the angle times the width or the cosine times the height, chosen
                        // by whether the angle's sign matches _upper. Example: at 30 degrees with
                        // _upper true, a top label 40 wide gives sin 30 × 40 = 20.
                        if (angle == 0)
                        {
                            maxTopLabelHeight = System.Math.Max(maxTopLabelHeight, firstMajorTickLabelSize.height / 2);
                            maxBottomHeight = System.Math.Max(maxBottomHeight, lastMajorTickLabelSize.height / 2);
                        }
                        else if (angle >= 90 || angle <= -90)
                        {
                            maxTopLabelHeight = System.Math.Max(maxTopLabelHeight, firstMajorTickLabelSize.width / 2);
                            maxBottomHeight = System.Math.Max(maxBottomHeight, lastMajorTickLabelSize.width / 2);
                        }
                        else
                        {
                            maxTopLabelHeight = System.Math.Max(maxTopLabelHeight, (angle > 0) == _upper ? System.Math.Sin(_Utility._degreeToRadian(System.Math.Abs(angle))) * firstMajorTickLabelSize.width : System.Math.Cos(_Utility._degreeToRadian(System.Math.Abs(angle))) * firstMajorTickLabelSize.height);
                            maxBottomHeight = System.Math.Max(maxBottomHeight, (angle > 0) == _upper ? System.Math.Cos(_Utility._degreeToRadian(System.Math.Abs(angle))) * lastMajorTickLabelSize.height : System.Math.Sin(_Utility._degreeToRadian(System.Math.Abs(angle))) * lastMajorTickLabelSize.width);
                        }
                    }
                }
            }

            // Fixed 15-unit space kept between a title and the plot edge on the title side.
            double axisOutLine = 15;
            double rectMinHeight = rectForLayout.height * _XyParallelCoordinateSystemViewLayoutConstants._minInnerPlotAreaWidthOrHeight;
            // Titles at the start take title height plus 15 from the top and the bottom label
            // overhang from the bottom. If the rect drops below a quarter of the layout height, it
            // is set to that minimum and moved up by the shortfall, but never above the layout
            // top.
            if (titlePosition == TitlePosition.Start)
            {
                double firstItemAxisWrap = maxUpHeight >= 0 ? maxUpHeight + axisOutLine : 0;
                double lastItemAxisWrap = maxBottomHeight >= 0 ? maxBottomHeight : 0;
                rect.top += firstItemAxisWrap;
                rect.height -= firstItemAxisWrap;
                rect.height -= lastItemAxisWrap;
                if (rect.height < rectMinHeight)
                {
                    double diff = rectMinHeight - rect.height;
                    rect.height = rectMinHeight;
                    rect.top = System.Math.Max(rectForLayout.top, rect.top - diff);
                }
            }
            else
            {
                // Titles at the end: the top loses the top label overhang and the bottom loses
                // title height plus 15. A rect raised to the minimum height moves up only if it
                // would pass the layout bottom.
                double firstItemAxisWrap = maxTopLabelHeight >= 0 ? maxTopLabelHeight : 0;
                double lastItemAxisWrap = maxUpHeight >= 0 ? maxUpHeight + axisOutLine : 0;
                rect.top += firstItemAxisWrap;
                rect.height -= firstItemAxisWrap;
                rect.height -= lastItemAxisWrap;
                if (rect.height < rectMinHeight)
                {
                    rect.height = rectMinHeight;
                    if (rect.bottom > rectForLayout.bottom)
                    {
                        double diff = rect.bottom - rectForLayout.bottom;
                        rect.top -= diff;
                    }
                }
            }

            // An explicit plot-margin rectangle takes precedence over innerMinSize; at most one of
            // them is applied.
            if (plotsMarginRectangle != null)
            {
                _applyPlotsMarginRectangle(rect, plotsMarginRectangle);
            }
            else if (innerMinSize != null)
            {
                _calculateInnerMinSize(rect, innerMinSize, rectForLayout);
            }

            // If margins or the minimum size changed the width, each axis is measured again with
            // the new spacing and rect height, so its last measure matches the final layout.
            double changedBestGap = _titleBestGap(rect, axisViews);
            if (changedBestGap != bestGap)
            {
                for (int i = 0; i < axisViews.Count; i++)
                {
                    ILineParallelAxisView axisView = (ILineParallelAxisView)ArrayExtension.get(axisViews, i);
                    double width = i == axisViews.Count - 1 ? rectForLayout.right - rect.right : changedBestGap;
                    axisView._measure(render, DrawingFactory.buildSize(width, rect.height));
                }
            }
            return rect;
        }

        /// <summary>
        /// Grows rect in place up to innerMinSize. Extra width is taken to the left, but left never
        /// passes outerRect.left, and width grows by the full shortfall either way. Extra height
        /// grows down into the space below, and whatever that space lacks is found by moving top
        /// up. Example: height 100, minimum 150 and 20 free below moves top up 30 and sets height
        /// to 150.
        /// </summary>
        private void _calculateInnerMinSize(IRectangle rect, ISize innerMinSize, IRectangle outerRect)
        {
            double innerMinSizeWidth = innerMinSize.width;
            double innerMinSizeHeight = innerMinSize.height;
            if (rect.width < innerMinSizeWidth)
            {
                double wrap = innerMinSizeWidth - rect.width;
                rect.left = System.Math.Max(outerRect.left, rect.left - wrap);
                rect.width += wrap;
            }
            if (rect.height < innerMinSizeHeight)
            {
                double wrap = innerMinSizeHeight - rect.height;
                double bottomWrap = outerRect.bottom - rect.bottom;
                if (bottomWrap < wrap)
                {
                    rect.top -= wrap - bottomWrap;
                }
                rect.height += wrap;
            }
        }

        /// <summary>
        /// Places every line parallel axis and its title inside innerRectangle, and returns the
        /// resulting plot rect as both rectangles of the result.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyParallelCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle innerRectangle)
        {
            var allAxisViews = new System.Collections.Generic.List<ILineParallelAxisView>();
            ISize innerMinSize = default(ISize);
            ((IWithAxisViewTraversal)coordinateSystemView)._traverseAxisView<ITraverseContext>(new ITraverseCallbackWithContext<IAxisView, ITraverseContext>(delegate (IAxisView view, ITraverseContext ctx) {
                if (view is ILineParallelAxisView)
                {
                    ArrayExtension.push(allAxisViews, (ILineParallelAxisView)view);
                }
            }), null);

            // With no axes there is nothing to place, so the result carries null rectangles.
            if (allAxisViews.Count <= 0)
            {
                return new _CoordinateSystemLayoutResult(null, null);
            }
            // Set for the axis and title layouts below, and cleared after the loop.
            context._checkOverlap = true;
            var def = (IParallelCoordinateSystemDefinition)coordinateSystemView._getCoordinateSystemDefinition();
            var axisOption = def._getParallelAxisOption();
            // Title position defaults to Start, and the gap defaults to 15 when the option or its
            // titleGap is absent.
            var titlePosition = axisOption == null ? TitlePosition.Start : axisOption.titlePosition;
            var titleGap = axisOption == null ? _XyParallelCoordinateSystemViewLayoutConstants._titleGap : axisOption.titleGap != null ? (double)axisOption.titleGap : _XyParallelCoordinateSystemViewLayoutConstants._titleGap;

            innerMinSize = _calculateMinSizeValue(innerRectangle, def._getPlotAreaOption().innerMinSize);

            var innerRect = _calculateContent(innerRectangle, render, allAxisViews, titlePosition, titleGap, context._plotsMarginRectangle, innerMinSize);

            // Recomputed from the final rect, so it matches the spacing of the last measuring pass
            // in _calculateContent.
            double gap = _titleBestGap(innerRect, allAxisViews);
            int count = allAxisViews.Count;

            // A lone axis is centred. Otherwise axis i sits at left + i × gap, so the last axis
            // lands on innerRect.right.
            double startLeft = count == 1 ? innerRect.left + (innerRect.width / 2) : innerRect.left;
            // Height of the title band: the space between the plot and the outer edge on the title
            // side, minus titleGap.
            double partYPos = titlePosition == TitlePosition.Start ? innerRect.top - innerRectangle.top - titleGap : innerRectangle.bottom - innerRect.bottom - titleGap;

            for (int i = 0; i < count; i++)
            {
                var pos = startLeft + i * gap;
                ILineParallelAxisView axisView = (ILineParallelAxisView)ArrayExtension.get(allAxisViews, i);
                var titleView = axisView._titleView();
                var isPosLeft = axisView._position() == AxisPosition.Near;
                var isPosRight = axisView._position() == AxisPosition.Far;
                double titleWidth, titleLeft, axisLeft, axisWidth;
                // First axis: its title may use the left margin plus half a gap. A narrower title
                // is centred on the axis, pulled back so it ends within half a gap of the axis (a
                // full gap for a lone axis), and kept inside the outer left edge. A wider title
                // starts at the outer left edge.
                if (i == 0)
                {
                    var no = count == 1 ? innerRectangle.width : innerRect.left - innerRectangle.left + (gap / 2);
                    titleWidth = titleView != null ? titleView._measure(render, DrawingFactory.buildSize(no, partYPos))._size.width : no;
                    titleLeft = innerRectangle.left;
                    if (titleWidth < no)
                    {
                        titleLeft = pos - titleWidth / 2;
                        var rightValue = count == 1 ? pos + gap : pos + (gap / 2);
                        if (titleLeft + titleWidth > rightValue)
                        {
                            titleLeft = rightValue - titleWidth;
                        }
                        if (titleLeft < innerRectangle.left) titleLeft = innerRectangle.left;
                    }
                    // A Near axis reaches from the outer left edge to its line, leaving the margin
                    // for its labels. A Far axis takes one gap to the right, and an unpositioned
                    // axis is one unit wide.
                    if (isPosLeft)
                    {
                        axisLeft = innerRectangle.left;
                        axisWidth = pos - innerRectangle.left;
                    }
                    else if (isPosRight)
                    {
                        axisLeft = pos;
                        axisWidth = gap;
                    }
                    else
                    {
                        axisLeft = pos;
                        axisWidth = 1;
                    }
                }
                else if (i == count - 1)
                {
                    // Last axis: its title may use the right margin plus half a gap and by default
                    // starts half a gap left of the axis. A narrower title is centred on the axis,
                    // clamped to the outer right edge, and then kept no further left than that
                    // half-gap start.
                    var no = innerRectangle.right - innerRect.right + gap / 2;
                    titleLeft = pos - (gap / 2);
                    titleWidth = titleView != null ? titleView._measure(render, DrawingFactory.buildSize(no, partYPos))._size.width : no;
                    if (titleWidth < no)
                    {
                        titleLeft = pos - titleWidth / 2;
                        if (titleLeft + titleWidth > innerRectangle.right)
                        {
                            titleLeft = innerRectangle.right - titleWidth;
                        }
                        if (titleLeft < pos - (gap / 2))
                        {
                            titleLeft = pos - (gap / 2);
                        }
                    }
                    // Here pos equals innerRect.right, so a Near axis spans the last gap and a Far
                    // axis reaches to the outer right edge.
                    if (isPosLeft)
                    {
                        axisLeft = innerRect.right - gap;
                        axisWidth = gap;
                    }
                    else if (isPosRight)
                    {
                        axisLeft = pos;
                        axisWidth = innerRectangle.right - pos;
                    }
                    else
                    {
                        axisLeft = pos;
                        axisWidth = 1;
                    }
                }
                else
                {
                    // Inner axes: the title is centred on the axis without clamping. A Near axis
                    // spans the gap to its left and a Far axis the gap to its right.
                    titleWidth = titleView != null ? titleView._measure(render, DrawingFactory.buildSize(gap, partYPos))._size.width : gap;
                    titleLeft = pos - titleWidth / 2;
                    if (isPosLeft)
                    {
                        axisLeft = pos - gap;
                        axisWidth = gap;
                    }
                    else if (isPosRight)
                    {
                        axisLeft = pos;
                        axisWidth = gap;
                    }
                    else
                    {
                        axisLeft = pos;
                        axisWidth = 1;
                    }
                }
                IRectangle axisRect;
                IRectangle titleRect;
                // The axis rect is the same for both title positions; only the title moves, either
                // from the outer top down or to titleGap below the axis.
                if (titlePosition == TitlePosition.Start)
                {
                    axisRect = DrawingFactory.buildRectangle(axisLeft, innerRect.top, axisWidth, innerRect.height);
                    titleRect = DrawingFactory.buildRectangle(titleLeft, innerRectangle.top, titleWidth, partYPos);
                }
                else
                {
                    axisRect = DrawingFactory.buildRectangle(axisLeft, innerRect.top, axisWidth, innerRect.height);
                    titleRect = DrawingFactory.buildRectangle(titleLeft, axisRect.bottom + titleGap, titleWidth, partYPos);
                }

                // The range is given bottom first, so the first bound is the axis rect's bottom
                // pixel.
                axisView._scaleModel._setRange(new System.Collections.Generic.List<double>() {axisRect.bottom, axisRect.top});
                // The plot rect is exposed on the context only while this axis lays out.
                context._lineCartesianCoordinateSystemContent = innerRect;
                // Width and height are swapped in the rectangle passed to the axis view's _layout,
                // while left and top stay the same.
                var newAxisRect = DrawingFactory.buildRectangle(axisRect.left, axisRect.top, axisRect.height, axisRect.width);
                axisView._layout(render, newAxisRect, context);
                context._lineCartesianCoordinateSystemContent = null;

                if (titleView != null)
                {
                    titleView._layout(render, titleRect, context);
                }
            }
            context._checkOverlap = false;
            return new _CoordinateSystemLayoutResult(innerRect, innerRect);
        }

        /// <summary>
        /// Returns the view only when it is a parallel view whose definition has the vertical type;
        /// otherwise it returns null.
        /// </summary>
        protected override IXyParallelCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            var r = (view as IParallelCoordinateSystemView) != null && view._getCoordinateSystemDefinition()._getType() == _XyParallelCoordinateSystemTypes._verticalType ? (view as IXyParallelCoordinateSystemView) : null;
            return r;
        }
    }
}
