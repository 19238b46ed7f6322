/*
 * Places a row of parallel line axes inside a coordinate system's inner rectangle, along with each
 * axis's title band. _layoutCoordinateSystemView collects the axis views and reads the title
 * position and gap. It then gets a shrunken plot rectangle from _calculatePlotRectangle, which
 * makes room for the outer axes' titles and labels and for the titles above or below the plot. The
 * plot width divided by the number of gaps between axes gives an even spacing. That spacing places
 * each axis at its own x position and sizes a title band around it. Axes and titles are measured
 * again with the final sizes before any of them is laid out.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultVerticalXyParallelCoordinateSystemViewLayoutPolicy : _BaseXyParallelCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Returns the distance between neighbouring axes: the plot width over the number of gaps
        /// between them. For example, width 600 with 4 axes gives 200. Layout returns early for
        /// fewer than two axes, so the divisor is at least one there.
        /// </summary>
        double _calculateMaxTitleSive(IRectangle plotRectangle, List<ILineParallelAxisView> axisViews)
        {
            return plotRectangle.width / (axisViews.Count - 1);
        }

        /// <summary>
        /// Starts from a copy of the inner rectangle and trims horizontal margins for the first and
        /// last axes, then enforces a minimum width. It measures every axis to find the tallest
        /// title and the largest label overhang at the top and bottom, and trims those vertically
        /// according to the title position. Finally it applies the margin or minimum size and
        /// remeasures axes and titles against the result.
        /// </summary>
        IRectangle _calculatePlotRectangle(IRectangle innerRectangle, IRender render, List<ILineParallelAxisView> axisViews, TitlePosition titlePosition, double titleGap, IRectangle plotsMarginRectangle, ISize minPlotRect)
        {
            // Working on a clone leaves innerRectangle unchanged, and every margin below is
            // measured against it.
            var plotRectangle = innerRectangle.clone();

            var maxVisibleAngle = 0.0;
            var maxTitleSizeWithoutAngle = 0.0;
            var maxBottomLabelSize = 0.0;
            var count = axisViews.Count;
            // The first and last axes are measured against the full inner size to learn how far
            // they reach past the outermost axis positions.
            var measureResult1 = axisViews.get(0)._measure(render, DrawingFactory.buildSize(innerRectangle.width, innerRectangle.height));
            var measureResult2 = axisViews.get(count - 1)._measure(render, DrawingFactory.buildSize(innerRectangle.width, innerRectangle.height));
            // The first title is centred on its axis, so only half its width hangs out to the
            // left.
            var titleSizeWidth1 = measureResult1._titleSize.width / 2;
            var titleSizeWidth2 = Math.max(measureResult2._titleSize.width / 2, measureResult2._lablesSize.height + measureResult2._linesSize.height);

            plotRectangle.left = innerRectangle.left + titleSizeWidth1;
            plotRectangle.width = innerRectangle.width - titleSizeWidth1 - titleSizeWidth2;

            // The minimum plot width is a fraction (0.25) of the inner width, so an 800-wide inner
            // rectangle gives 200.
            var minPlotWidth = innerRectangle.width * _XyParallelCoordinateSystemViewLayoutConstants._minInnerPlotAreaWidthOrHeight;
            if (plotRectangle.width < minPlotWidth)
            {
                var deltaWidth = minPlotWidth - plotRectangle.width;
                var rightSpace = innerRectangle.right - plotRectangle.right;
                // When the right margin can't absorb the growth, the left edge moves left by the
                // shortfall. Example: width 150, minimum 200, delta 50, right space 30 gives width
                // 200 and left moved 20, so the right edge lands exactly on the inner right.
                if (rightSpace > deltaWidth)
                {
                    plotRectangle.width = minPlotWidth;
                }
                else
                {
                    plotRectangle.width = minPlotWidth;
                    plotRectangle.left -= deltaWidth - rightSpace;
                }
            }

            // The spacing is taken after the minimum-width correction.
            var maxTitleSive = _calculateMaxTitleSive(plotRectangle, axisViews);
            for (var i = 0; i < count; i++)
            {

                var item = axisViews.get(i);
                // The last axis only has the right margin to its side; every other axis gets one
                // full spacing.
                var paddedWidth = i == count - 1 ? innerRectangle.right - plotRectangle.right : maxTitleSive;
                var measureResult = item._measure(render, DrawingFactory.buildSize(paddedWidth, innerRectangle.height));
                {
                    var titleView = item._titleView();
                    if (titleView != null)
                    {
                        if (i == 0)
                        {
                            // The first title can use the left margin plus half a spacing, which
                            // is the same band width that layout later gives it.
                            var currentSize = DrawingFactory.buildSize(plotRectangle.left - innerRectangle.left + maxTitleSive / 2, innerRectangle.height);
                            var titleViewMeasureResult1 = titleView._measure(render, currentSize);
                            maxTitleSizeWithoutAngle = Math.max(maxTitleSizeWithoutAngle, titleViewMeasureResult1._size.height);
                        }
                        else if (i == count - 1)
                        {
                            var currentSize = DrawingFactory.buildSize(innerRectangle.right - plotRectangle.right + maxTitleSive / 2, innerRectangle.height);
                            var titleViewMeasureResult1 = titleView._measure(render, currentSize);
                            maxTitleSizeWithoutAngle = Math.max(maxTitleSizeWithoutAngle, titleViewMeasureResult1._size.height);
                        }
                        else
                        {
                            // Middle axes take their title height from the axis measurement made
                            // with one spacing.
                            maxTitleSizeWithoutAngle = Math.max(maxTitleSizeWithoutAngle, measureResult._titleSize.height);
                        }
                    }
                }

                var majorTickLabelViews = item._majorTickLabelViews();
                var majorLabelsCount = majorTickLabelViews.Count;

                var labelPosition = item._labels();
                // Axes without major tick labels, or with labels on both sides, add nothing to the
                // label overhang.
                if (majorLabelsCount > 0)
                {
                    if (labelPosition != AxisPosition.Both)
                    {
                        double correctedAngle;
                        // A missing angle counts as 0 degrees.
                        if (item._getCorrectAngle() == null)
                        {
                            correctedAngle = 0;
                        }
                        else
                        {
                            correctedAngle = (double)item._getCorrectAngle();
                        }

                        var axisReversed = item._scaleModel._getReversed();
                        // label是否显示在右侧
                        var isRightLabel = ((labelPosition != AxisPosition.Far) && (item._position() == AxisPosition.Near)) ? true : false;
                        // On a reversed scale the first label sits at the top. The top and bottom
                        // labels are the ones that can stick out past the plot ends.
                        var topLabelView = (axisReversed) ? majorTickLabelViews.get(0) : majorTickLabelViews.get(majorLabelsCount - 1);
                        var bottomLabelView = (axisReversed) ? majorTickLabelViews.get(majorLabelsCount - 1) : majorTickLabelViews.get(0);
                        var topLabelViewSize = item._measureLabelSize(render, DrawingFactory.buildSize(paddedWidth, innerRectangle.height), topLabelView);
                        var bottomLabelViewSize = item._measureLabelSize(render, DrawingFactory.buildSize(paddedWidth, innerRectangle.height), bottomLabelView);

                        // At 0 degrees the labels are centred on their ticks, so half the height
                        // overhangs. At plus or minus 90 degrees or beyond, half the width
                        // overhangs.
                        if (correctedAngle == 0)
                        {
                            maxVisibleAngle = Math.max(maxVisibleAngle, topLabelViewSize.height / 2);
                            maxBottomLabelSize = Math.max(maxBottomLabelSize, bottomLabelViewSize.height / 2);
                        }
                        else if (correctedAngle >= 90 || correctedAngle <= -90)
                        {
                            maxVisibleAngle = Math.max(maxVisibleAngle, topLabelViewSize.width / 2);
                            maxBottomLabelSize = Math.max(maxBottomLabelSize, bottomLabelViewSize.width / 2);
                        }
                        else
                        {
                            // For other angles the overhang is a projection: sin times width when
                            // the angle's sign matches the label side, else cos times height, with
                            // the bottom label taking the other projection. For example, 30
                            // degrees with a 60x20 right-side label gives top 30 and bottom about
                            // 17.3.
                            maxVisibleAngle = Math.max(maxVisibleAngle, (correctedAngle > 0 == isRightLabel) ? (Math.sin(_Utility._degreeToRadian(Math.abs(correctedAngle))) * topLabelViewSize.width) : (Math.cos(_Utility._degreeToRadian(Math.abs(correctedAngle))) * topLabelViewSize.height));
                            maxBottomLabelSize = Math.max(maxBottomLabelSize, (correctedAngle > 0 == isRightLabel) ? (Math.cos(_Utility._degreeToRadian(Math.abs(correctedAngle))) * bottomLabelViewSize.height) : (Math.sin(_Utility._degreeToRadian(Math.abs(correctedAngle))) * bottomLabelViewSize.width));
                        }
                    }
                }
            }
            // This fixed 15 is added to the title height as extra padding.
            var lineParallelAxisMinWidth = 15;
            // The minimum plot height is a fraction (0.25) of the inner height.
            var lineParallelAxisMinHeight = innerRectangle.height * _XyParallelCoordinateSystemViewLayoutConstants._minInnerPlotAreaWidthOrHeight;
            if (titlePosition == TitlePosition.Top)
            {
                // With titles on top, the top padding is the tallest title plus 15, and the bottom
                // padding is the bottom label overhang.
                var paddingTop = maxTitleSizeWithoutAngle + lineParallelAxisMinWidth;
                var paddingBottom = maxBottomLabelSize;
                plotRectangle.top += paddingTop;
                plotRectangle.height -= paddingTop;
                plotRectangle.height -= paddingBottom;

                // 保证 plotRectangle height 正确
                if (plotRectangle.height < lineParallelAxisMinHeight)
                {
                    var deltaHeight = lineParallelAxisMinHeight - plotRectangle.height;
                    plotRectangle.height = lineParallelAxisMinHeight;
                    // Growing back to the minimum pulls the top upward, but never above the inner
                    // top.
                    plotRectangle.top = Math.max(innerRectangle.top, plotRectangle.top - deltaHeight);
                }
            }
            else
            {
                // 保证 plotRectangle 正确（正确的 top 和 height）
                var maxVisibleAngleTop = maxVisibleAngle;
                // With titles below, the top padding is the top label overhang, and the bottom
                // padding is the tallest title plus 15.
                var paddingBottom = maxTitleSizeWithoutAngle + lineParallelAxisMinWidth;
                plotRectangle.top += maxVisibleAngleTop;
                plotRectangle.height -= maxVisibleAngleTop;
                plotRectangle.height -= paddingBottom;

                // 保证 plotRectangle height 正确
                if (plotRectangle.height < lineParallelAxisMinHeight)
                {
                    // 保证最终的 plotRectangle 正确（height）
                    plotRectangle.height = lineParallelAxisMinHeight;

                    // After the height is forced back to the minimum, any part below the inner
                    // bottom is moved up by shifting the top. The top is not clamped here.
                    if (plotRectangle.bottom > innerRectangle.bottom)
                    {
                        var exceedingPartHeight = plotRectangle.bottom - innerRectangle.bottom;
                        plotRectangle.top -= exceedingPartHeight;
                    }
                }
            }

            // An explicit plots-margin rectangle takes precedence; the minimum size is only
            // applied when there is none.
            if (plotsMarginRectangle != null)
            {
                _applyPlotsMarginRectangle(plotRectangle, plotsMarginRectangle);
            }
            else if (minPlotRect != null)
            {
                _adjustIfLessThanInnerMinSize(plotRectangle, minPlotRect, innerRectangle);
            }

            // The margin or minimum-size step may change the width. When the spacing changes, axes
            // are remeasured, now with the plot height instead of the inner height.
            var adjustedMaxTitleSive = _calculateMaxTitleSive(plotRectangle, axisViews);
            if (adjustedMaxTitleSive != maxTitleSive)
            {
                for (var i = 0; i < count; i++)
                {
                    var item = axisViews.get(i);
                    var paddedWidth = i == count - 1 ? innerRectangle.right - plotRectangle.right : adjustedMaxTitleSive;
                    item._measure(render, DrawingFactory.buildSize(paddedWidth, plotRectangle.height));
                }
            }

            for (var i = 0; i < count; i++)
            {
                var titleView = axisViews.get(i)._titleView();
                if (titleView != null)
                {
                    // The title height is the space between the plot edge and the inner edge, less
                    // the gap. For example, plot top 60, inner top 0 and gap 15 give 45.
                    var titleHeight = titlePosition == TitlePosition.Top ? plotRectangle.top - innerRectangle.top - titleGap : innerRectangle.bottom - plotRectangle.bottom - titleGap;
                    if (i == 0)
                    {
                        titleView._measure(render, DrawingFactory.buildSize(plotRectangle.left - innerRectangle.left + adjustedMaxTitleSive / 2, titleHeight));
                    }
                    else if (i == count - 1)
                    {
                        titleView._measure(render, DrawingFactory.buildSize(innerRectangle.right - plotRectangle.right + adjustedMaxTitleSive / 2, titleHeight));
                    }
                    else
                    {
                        titleView._measure(render, DrawingFactory.buildSize(adjustedMaxTitleSive, titleHeight));
                    }
                }
            }

            return plotRectangle;
        }

        /// <summary>
        /// Widening moves the left edge left but clamps it at the inner left, while the width still
        /// grows by the full delta. Example: left 20, inner left 0, delta 50 gives left 0 and the
        /// right edge moved 30. Height grows downward when the space below allows; otherwise the
        /// top rises by the shortfall, without a clamp.
        /// </summary>
        void _adjustIfLessThanInnerMinSize(IRectangle plotRectangle, ISize innerMinSize, IRectangle innerRectangle)
        {
            var minWidth = innerMinSize.width;
            if (plotRectangle.width < minWidth)
            {
                var deltaWidth = minWidth - plotRectangle.width;
                plotRectangle.left = Math.max(innerRectangle.left, plotRectangle.left - deltaWidth);
                plotRectangle.width += deltaWidth;
            }

            var minHeight = innerMinSize.height;
            if (plotRectangle.height < minHeight)
            {
                var deltaHeight = minHeight - plotRectangle.height;
                var bottomSpace = innerRectangle.bottom - plotRectangle.bottom;

                if (bottomSpace >= deltaHeight)
                {
                    plotRectangle.height += deltaHeight;
                }
                else
                {
                    plotRectangle.top -= deltaHeight - bottomSpace;
                    plotRectangle.height += deltaHeight;
                }
            }
        }
        /// <summary>
        /// Returns an empty result and lays out nothing when there are fewer than two axes.
        /// Otherwise it sets context._checkOverlap for the duration of every axis and title layout,
        /// then clears it.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyParallelCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle innerRectangle)
        {
            var axisViews = new List<ILineParallelAxisView>();
            coordinateSystemView._traverseAxisView<ITraverseContext>((axisView, traverseContext) =>
            {
                if (axisView is ILineParallelAxisView)
                {
                    axisViews.push(axisView as ILineParallelAxisView);
                }
            }, null);
            if (axisViews.Count <= 1)
            {
                return new _CoordinateSystemLayoutResult(null, null);
            }

            context._checkOverlap = true;

            var parallelCoordinateSystemDefinition = (IParallelCoordinateSystemDefinition)(object)coordinateSystemView._getDefinition();
            var parallelAxisOption = parallelCoordinateSystemDefinition._getParallelAxisOption();
            // Without a parallel axis option, the title position is the enum's zero value and the
            // gap falls back to the 15 constant.
            TitlePosition titlePosition = parallelAxisOption != null ? (TitlePosition)parallelAxisOption.titlePosition : 0;
            double titleGap = (parallelAxisOption == null || parallelAxisOption.titleGap == null) ? _XyParallelCoordinateSystemViewLayoutConstants._titleGap : ((double)parallelAxisOption.titleGap);

            // The minimum plot size comes from the plot area option's innerMinSize, resolved
            // against the inner rectangle.
            var minPlotRect = _calculateMinSizeValue(innerRectangle, parallelCoordinateSystemDefinition._getPlotAreaOption().innerMinSize);
            var plotRect = _calculatePlotRectangle(innerRectangle, render, axisViews, titlePosition, titleGap, context._plotsMarginRectangle, minPlotRect);

            var left = plotRect.left;
            var width = _calculateMaxTitleSive(plotRect, axisViews);

            var count = axisViews.Count;
            for (var i = 0; i < count; i++)
            {
                // Axis i sits at plot left plus i spacings; with left 50 and spacing 200 that
                // gives 50, 250, 450 and so on. The last axis's area reaches to the inner right.
                var left1 = left + i * width;
                var width1 = i == count - 1 ? innerRectangle.right - left1 : width;

                double left2;
                double width2;
                // Title bands are the same widths used for measuring. The first runs from the
                // inner left to half a spacing past its axis, and the last from half a spacing
                // before its axis to the inner right. Middle bands are one spacing wide and
                // centred on their axis.
                if (i == 0)
                {
                    width2 = plotRect.left - innerRectangle.left + width / 2;
                    left2 = innerRectangle.left;
                }
                else if (i == count - 1)
                {
                    width2 = innerRectangle.right - plotRect.right + width / 2;
                    left2 = left1 - width / 2;
                }
                else
                {
                    width2 = width;
                    left2 = left1 - width / 2;
                }

                IRectangle plotArea, bounds;
                double height;
                // The title band fills the space between the inner edge and the plot on the title
                // side, kept titleGap away from the plot.
                if (titlePosition == TitlePosition.Top)
                {
                    plotArea = DrawingFactory.buildRectangle(left1, plotRect.top, width1, plotRect.height);
                    height = plotArea.top - titleGap - innerRectangle.top;
                    bounds = DrawingFactory.buildRectangle(left2, innerRectangle.top, width2, height);
                }
                else
                {
                    plotArea = DrawingFactory.buildRectangle(left1, plotRect.top, width1, plotRect.height);
                    height = innerRectangle.bottom - (plotArea.bottom + titleGap);
                    bounds = DrawingFactory.buildRectangle(left2, plotArea.bottom + titleGap, width2, height);
                }

                var item = axisViews.get(i);

                // The scale's range runs from the plot bottom to the plot top.
                item._scaleModel._setRange(new List<double> { plotArea.bottom, plotArea.top });

                // The plot rectangle is exposed in the context only while this axis lays itself
                // out, and it is cleared right after.
                context._lineCartesianCoordinateSystemContent = plotRect;
                var axisRect = DrawingFactory.buildRectangle(plotArea.left, plotArea.top, plotArea.height, plotArea.width);
                item._layout(render, axisRect, context);
                context._lineCartesianCoordinateSystemContent = null;

                var titleView = item._titleView();
                if (titleView != null)
                {
                    titleView._layout(render, bounds, context);
                }
            }
            context._checkOverlap = false;

            return new _CoordinateSystemLayoutResult(plotRect, plotRect);
        }
        /// <summary>
        /// Accepts a view only if it is a parallel coordinate system view whose definition has the
        /// parallel XY type; anything else yields null.
        /// </summary>
        protected override IXyParallelCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is IParallelCoordinateSystemView && view._getDefinition()._getType() == _ChartDefinitionType._parallelXyCoordinateSystemView)
            {
                return view as IXyParallelCoordinateSystemView;
            }

            return null;
        }
    }
}
