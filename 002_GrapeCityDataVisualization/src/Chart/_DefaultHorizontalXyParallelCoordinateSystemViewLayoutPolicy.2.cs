/*
 * Lays out a horizontal parallel-coordinate chart, stacking two or more line axes from the top to
 * the bottom of one shared plot rectangle, each drawn as a horizontal line with its title beside
 * it. _layoutCoordinateSystemView collects the line axes and reads the title options. It then asks
 * _getPlotAreaRect for the plot rectangle and places each axis and title around it.
 * _getPlotAreaRect measures the axes and titles to reserve space above, below and beside the plot,
 * and enforces minimum sizes. It then measures everything again against the final rectangle, so
 * the later layout calls find measurements that match the sizes they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using Math = System.Math;
namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    public class _DefaultHorizontalXyParallelCoordinateSystemViewLayoutPolicy : _BaseXyParallelCoordinateSystemViewLayoutPolicy
    {
        /// <summary>
        /// Gives the vertical spacing between neighbouring axes: N axes sit on N-1 gaps, so the
        /// first is on the top edge and the last on the bottom edge. For example, height 300 and 4
        /// axes gives 100. Callers must pass at least two axes, or this divides by zero.
        /// </summary>
        private double _getLineHeight(IRectangle innerRect, List<ILineParallelAxisView> parallelAxisviews)
        {
            return (innerRect.height / (parallelAxisviews.Count - 1));
        }

        /// <summary>
        /// Reserves room for the end axes' titles and labels above and below, for the widest title
        /// on one side, and for label overhang on the other side. It keeps the result at least half
        /// the inner size in each direction and then applies the margin or minimum-size option.
        /// Every axis and title is measured again against the result before it is returned.
        /// </summary>
        private IRectangle _getPlotAreaRect(IRectangle innerRect, IRender render, System.Collections.Generic.List<ILineParallelAxisView> parallelAxisViews, TitlePosition titlePosition, double titleGap, IRectangle plotsMarginRectangle,ISize minValue)
        {
            var parallelAxisCount = parallelAxisViews.Count;
            var width = 0.0;
            var rect = null as IRectangle;
            // The first and last axes are measured against the whole inner area only to find how
            // far their titles and labels reach past the top and bottom axis lines.
            IAxisViewMetricsResult firstResult = parallelAxisViews[0]._measure(render, DrawingFactory.buildSize(innerRect.width, innerRect.height));
            IAxisViewMetricsResult lastResult = parallelAxisViews[parallelAxisCount - 1]._measure(render, DrawingFactory.buildSize(innerRect.width, innerRect.height));
            rect = innerRect.clone();
           
            double margin = firstResult._titleSize.height / 2;
            // The last axis line sits on the bottom edge, so below it goes either half its title
            // or its labels plus tick lines, whichever is taller.
            var titleHei = Math.Max(lastResult._titleSize.height / 2, lastResult._lablesSize.height + lastResult._linesSize.height);
            rect.top += margin;
            rect.height -= margin;
            rect.height -= titleHei;
            // If the reservations leave less than half the inner height, the plot grows to that
            // minimum. It grows downward into the space reserved below where that space is larger
            // than the shortfall. Otherwise the top moves up by the remainder. For example, height
            // 200, top margin 110 and bottom 10 give top 110 and height 80. The shortfall is 20
            // and only 10 is free below, so the result is top 100 and height 100.
            var minHeight = innerRect.height * 0.5;
            if (rect.height < minHeight)
            {
                var extendHei = minHeight - rect.height;
                var extendBottom = innerRect.bottom - rect.bottom;
                if (extendBottom > extendHei)
                {
                    rect.height = minHeight;
                } else
                {
                    rect.height = minHeight;
                    rect.top -= extendHei - extendBottom;
                }
            }
           
            var lineHeight = this._getLineHeight(rect, parallelAxisViews);
            double extendLeftBottom = 0.0, extendRightBottom = 0.0;

            for (int i = 0; i < parallelAxisCount; i++)
            {
                // The last axis is measured against only the space below the plot, because its
                // line lies on the plot's bottom edge.
                var height = (i == (parallelAxisCount - 1)) ? (innerRect.bottom - rect.bottom) : lineHeight;
                var axisViewHeight = height;
                IAxisViewMetricsResult axisViewResult = parallelAxisViews[i]._measure(render, DrawingFactory.buildSize(innerRect.width , axisViewHeight));
                IAxisTitleView axisTitleView = parallelAxisViews[i]._titleView();
                if (axisTitleView != null)
                {
                    // The first and last titles are measured against the strip that reaches from
                    // the outer edge to half a line past the plot edge, matching the rectangles
                    // used during layout. Middle titles take their width from the axis
                    // measurement. The field width ends as the widest title.
                    if (i == 0)
                    {
                        var axisTitleWidth = innerRect.width;
                        var axisTitleHeight = (rect.top - innerRect.top) + lineHeight / 2;
                        var axisTitleRec = DrawingFactory.buildSize(axisTitleWidth, axisTitleHeight);
                        var axisTitleViewResult = axisTitleView._measure(render, axisTitleRec);
                        width = Math.Max(width , axisTitleViewResult._size.width);
                    }
                    else if (i == (parallelAxisCount - 1))
                    {
                        var axisTitleWidth = innerRect.width;
                        var axisTitleHeight = (innerRect.bottom - rect.bottom) + lineHeight / 2;
                        var axisTitleRec = DrawingFactory.buildSize(axisTitleWidth, axisTitleHeight);
                        var axisTitleViewResult = axisTitleView._measure(render, axisTitleRec);
                        width = Math.Max(width, axisTitleViewResult._size.width);
                    }
                    else
                    {
                        width = Math.Max(width, axisViewResult._titleSize.width);
                    }
                }

                var labelViews = parallelAxisViews[i]._majorTickLabelViews();
                var labelCount = labelViews.Count;
                var position = parallelAxisViews[i]._labels();
                if (labelCount > 0)
                {
                    // For labels placed on one side only, the outermost labels (swapped when the
                    // scale is reversed) stick out past the two ends of the line. That overhang is
                    // kept as the largest value seen over all axes for each end.
                    if (position != AxisPosition.Both)
                    {
                        var angle = (double?)parallelAxisViews[i]._getCorrectAngle() ?? 0;
                        var reversed = parallelAxisViews[i]._scaleModel._getReversed();
                        var opposite = position != AxisPosition.opposite && parallelAxisViews[i]._position() == AxisPosition.bottom;
                        var firstLabelView = (reversed) ? labelViews[labelCount - 1] : labelViews[0];
                        var lastLabelView = (reversed) ? labelViews[0] : labelViews[labelCount - 1];
                        var firstLabelSize = parallelAxisViews[i]._measureLabelSize(render, DrawingFactory.buildSize(innerRect.width, axisViewHeight), firstLabelView);
                        var lastLabelSize = parallelAxisViews[i]._measureLabelSize(render, DrawingFactory.buildSize(innerRect.width, axisViewHeight), lastLabelView);
                        // Flat labels overhang by half their width, and labels turned 90 degrees
                        // or more overhang by half their height. At other angles the label's
                        // height or width is scaled by the sine or cosine of the angle, depending
                        // on whether the angle's sign matches the opposite flag.
                        if (angle == 0){
                            extendLeftBottom = Math.Max(extendLeftBottom, firstLabelSize.width/2);
                            extendRightBottom = Math.Max(extendRightBottom, lastLabelSize.width / 2);
                        }
                        else if (angle >= 90 || angle <= -90 )
                        {
                            extendLeftBottom = Math.Max(extendLeftBottom, firstLabelSize.height/2);
                            extendRightBottom = Math.Max(extendRightBottom, lastLabelSize.height / 2);
                        }else
                        {
                            extendLeftBottom = Math.Max(extendLeftBottom, (angle > 0 == opposite) ? Math.Sin(_Utility._degreeToRadian(Math.Abs(angle))) * (firstLabelSize.height): Math.Cos(_Utility._degreeToRadian(Math.Abs(angle))) *(firstLabelSize.width));
                            extendRightBottom = Math.Max(extendRightBottom, (angle > 0 == opposite) ? Math.Cos(_Utility._degreeToRadian(Math.Abs(angle))) * (lastLabelSize.width): Math.Sin(_Utility._degreeToRadian(Math.Abs(angle))) * (lastLabelSize.height));
                        }
                    }
                }
            }


            double titlePadding = 5;
            var minTiteWidth = innerRect.width * 0.5;


            // With titles on the left, the left edge moves right past the widest title plus
            // padding, and the right side gives up the end-label overhang. If that leaves less
            // than half the inner width, the plot widens back leftward, but never past the inner
            // left edge.
            if (titlePosition == TitlePosition.left_top)
            {

                var extendMost = width + titlePadding;
                var extendRightBottomValue = extendRightBottom;
                rect.left += extendMost;
                rect.width -= extendMost;
                rect.width -= extendRightBottomValue;

                if (rect.width < minTiteWidth)
                {
                    var extTitlePadding = minTiteWidth - rect.width;
                    rect.width = minTiteWidth;
                    rect.left = Math.Max(innerRect.left, rect.left - extTitlePadding);
                }
            }
            else if (titlePosition == TitlePosition.right_bottom)
            {

                var extendLeftBottomValue = extendLeftBottom;
                var extendMost = width + titlePadding;
                rect.left += extendLeftBottomValue;
                rect.width -= extendLeftBottomValue;
                rect.width -= extendMost;

                if (rect.width < minTiteWidth)
                {
                    rect.width = minTiteWidth;
                    if (rect.right > innerRect.right)
                    {
                        var tempWidth = rect.right - innerRect.right;
                        rect.left -= tempWidth;
                    }
                }
                 
            }
            // A plots margin rectangle, when given, takes precedence, and the minimum size is
            // applied only without one.
            if (plotsMarginRectangle != null)
            {
                this._applyPlotsMarginRectangle(rect, plotsMarginRectangle);
            }else  if (minValue != null)
            {
                this._applyMinValueRectangle(rect, minValue, innerRect);
            }
            // Margin or minimum-size changes can alter the height, so the axes are measured again
            // with the final spacing.
            var newHeight = this._getLineHeight(rect, parallelAxisViews);
            if (newHeight != lineHeight)
            {
                for (int i = 0; i < parallelAxisCount; i++)
                {
                    var height = (i == (parallelAxisCount - 1)) ? (innerRect.bottom - rect.bottom) : newHeight;
                    parallelAxisViews[i]._measure(render, DrawingFactory.buildSize(innerRect.width, height));
                }
            }

            // Titles are measured again with their real available width, which is the space
            // between the inner edge and the plot minus the gap. This matches the title rectangles
            // built in _layoutCoordinateSystemView.
            for (int i = 0; i < parallelAxisCount; i++)
            {
                IAxisTitleView axisTitleView = parallelAxisViews[i]._titleView();
                if (axisTitleView != null)
                {
                    var axisWidth = titlePosition == TitlePosition.left_top ? (rect.left - innerRect.left - titleGap) : (innerRect.right - rect.right - titleGap);
                    if (i == 0)
                    {
                        axisTitleView._measure(render, DrawingFactory.buildSize(axisWidth, rect.top - innerRect.top + newHeight / 2));
                    }
                    else if (i == (parallelAxisCount - 1))
                    {
                        axisTitleView._measure(render, DrawingFactory.buildSize(axisWidth, innerRect.bottom - rect.bottom + newHeight / 2));
                    }
                    else
                    {
                        axisTitleView._measure(render, DrawingFactory.buildSize(axisWidth, newHeight));
                    }
                }
            }
            return rect;
        }

        /// <summary>
        /// Grows the rectangle to a minimum size while keeping it inside the inner area where
        /// possible. Width grows to the right while there is room and otherwise also moves left by
        /// the shortfall. For example, min width 300, width 250 and 30 free on the right move the
        /// left edge by 20. Height grows upward, but the top is clamped at the inner top, so any
        /// rest extends downward.
        /// </summary>
        private void _applyMinValueRectangle(IRectangle destRect, ISize ramValueSize,  IRectangle innerRect)
        {

            var minRamWidth = ramValueSize.width;
            // Only the case where the width is below the minimum uses this, and there it equals
            // minimum minus width.
            var extendWidth = destRect.width > minRamWidth ? destRect.width - minRamWidth : minRamWidth - destRect.width;
            if(destRect.width < minRamWidth)
            {
                var extendRightWidth = innerRect.right - destRect.right;

                if (extendRightWidth >= extendWidth)
                {
                  
                    destRect.width += extendWidth;
                }
                else {
                    destRect.left -= (extendWidth - extendRightWidth);
                    destRect.width += extendWidth;
                }
            }

            var minRamHeight = ramValueSize.height;
            if (destRect.height < minRamHeight)
            {
                var extendHeight = minRamHeight - destRect.height;
                destRect.top = Math.Max(innerRect.top, destRect.top - extendHeight);
                destRect.height += extendHeight;
            }
        }
        /// <summary>
        /// Accepts only parallel coordinate systems whose definition type is the horizontal variant
        /// and returns null for every other view.
        /// </summary>
        protected override IXyParallelCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if(view is IParallelCoordinateSystemView)
            {
                if(view._getDefinition()._getType()== _ChartModelElementType._HorizontalXyParallelCoordinateSystem)
                {
                    return view as IXyParallelCoordinateSystemView;
                }
            }
            return null;
        }
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IXyParallelCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle innerRectangle)
        {
            // Only line parallel axes are kept, in traversal order, which becomes their
            // top-to-bottom order.
            var parallelAxisViews = new System.Collections.Generic.List<ILineParallelAxisView>();
            ((IWithAxisViewTraversal)coordinateSystemView)._traverseAxisView<ITraverseContext>((axisView, traverseContext) => {
                if (axisView is ILineParallelAxisView)
                {
                    parallelAxisViews.push(axisView as ILineParallelAxisView);
                }
            }, null);

            // At least two axes are needed, since the spacing divides by axis count minus one.
            // With fewer, the result carries no rectangles.
            if (parallelAxisViews.Count <= 1)
            {
                return new _CoordinateSystemLayoutResult(null, null);
            }
            // Overlap checking stays on only while these axes are laid out and is switched off
            // before returning.
            context._checkOverlap = true; ;

            var parallelCoordSystemDefinition =(IParallelCoordinateSystemDefinition)
                coordinateSystemView._getDefinition();

            var parallelAxisOption = parallelCoordSystemDefinition._getParallelAxisOption();
            // Titles default to the left side and the gap defaults to 5 when the options leave
            // them unset.
            var titlePosition = (TitlePosition)(parallelAxisOption != null ? parallelAxisOption.titlePosition : TitlePosition.left_top);
            var titleGap = (parallelAxisOption != null && parallelAxisOption.titleGap != null) ? parallelAxisOption.titleGap.Value : 5;
            var plotsMarginRectangle = context._plotsMarginRectangle;

            var minRectValue = _calculateMinSizeValue(innerRectangle, parallelCoordSystemDefinition._getPlotAreaOption().innerMinSize);


            var rect = this._getPlotAreaRect(innerRectangle, render, parallelAxisViews, titlePosition, titleGap, plotsMarginRectangle, minRectValue);

            var parallelSize = parallelAxisViews.Count;
            var lineHeight = this._getLineHeight(rect, parallelAxisViews);

            for (int i = 0; i < parallelSize; i++)
            {
                // Axis i lies on rect.top + i times the spacing, so the last one is on
                // rect.bottom. That last axis gets at least one spacing of height and otherwise
                // everything down to the inner bottom.
                var y1 = rect.top + i * lineHeight;
                var height = (i == (parallelSize - 1)) ? Math.Max(innerRectangle.bottom - y1, lineHeight) : lineHeight;


                var axisView = parallelAxisViews.get(i);

                double axisTitleRectTop, axisTitleRectHeight;

                // Each title band is centred on its axis line. The first band starts at the inner
                // top and the last band ends at the inner bottom, so together they cover the whole
                // inner height.
                if (i == 0)
                {
                    axisTitleRectHeight = rect.top - innerRectangle.top + lineHeight / 2;
                    axisTitleRectTop = innerRectangle.top;
                }
                else if (i == parallelSize - 1)
                {
                    axisTitleRectHeight = (innerRectangle.bottom - rect.bottom) + lineHeight / 2;
                    axisTitleRectTop = y1 - lineHeight / 2;
                }
                else
                {
                    axisTitleRectHeight = lineHeight;
                    axisTitleRectTop = y1 - lineHeight / 2;
                }
                IRectangle lineViewRectangle;
                IRectangle axisTitleRec;
                // The line rectangle is the same for both title sides. Only the title rectangle
                // moves, filling the space between the inner edge and the line minus the title
                // gap.
                if (titlePosition == TitlePosition.left_top)
                {
                    lineViewRectangle = DrawingFactory.buildRectangle(rect.left, y1, rect.width, height);


                    var axisTitleRectWidthValueValue = lineViewRectangle.left - titleGap - innerRectangle.left;

                    axisTitleRec = DrawingFactory.buildRectangle(innerRectangle.left, axisTitleRectTop, axisTitleRectWidthValueValue, axisTitleRectHeight);
                }
                else
                {
                    lineViewRectangle = DrawingFactory.buildRectangle(rect.left, y1, rect.width, height);
                    var axisTitleRectWidth = innerRectangle.right - (lineViewRectangle.right + titleGap);

                    axisTitleRec = DrawingFactory.buildRectangle(lineViewRectangle.right + titleGap, axisTitleRectTop, axisTitleRectWidth, axisTitleRectHeight);
                }
                // The scale maps values onto the line's horizontal extent, so this range must be
                // set before the axis lays itself out.
                axisView._scaleModel._setRange(new List<double>() { lineViewRectangle.left,  lineViewRectangle.right });
                // The plot rectangle is published on the context only for this axis's layout and
                // cleared right after it.
                context._lineCartesianCoordinateSystemContent = rect;
                axisView._layout(render, lineViewRectangle, context);
                context._lineCartesianCoordinateSystemContent = null;
                var axisTitleView = axisView._titleView();
                if (axisTitleView != null)
                {
                    axisTitleView._layout(render, axisTitleRec, context);
                }
            }
            context._checkOverlap = false;
            // The same plot rectangle is returned for both parts of the result.
            return new _CoordinateSystemLayoutResult(rect, rect);
        }
    }
}
