/*
 * Lays out a radar or radial chart's plot area by searching for the largest radius whose laid-out
 * axes, titles and plots fit the available rectangle, then placing the centre and fitting the
 * final axes to that radius. _layoutCoordinateSystemView drives the work: it measures outside
 * vertical axes, calls the radius search in _layoutCoordinateSystemViewCallback, and corrects the
 * centre for margins, minimum size or centring. The search and the final pass both call
 * _layoutCoordinateSystemViewRadialCallback, which sets scale ranges, tick counts and origins on
 * the shared axis and plot views and returns the union of their layout shapes. Because those views
 * are mutated on every trial, the last trial's state is what later steps see until the final pass
 * relays the axes.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using IMap = GrapeCity.DataVisualization.TypeScript.IMap<string, object>;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Layout policy for radial cartesian coordinate systems; protected virtual members
    /// (_getStartAngle, _setVerticalAxisRange, _layoutVerticalAxisView) let subclasses change how
    /// angles are read and how stacked vertical axes consume space.
    /// </summary>
    public class _DefaultRadialCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IRadialCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Accepts the view only when it implements both the cartesian and radial cartesian
        /// interfaces and its definition type is radar or radial; every other view yields null.
        /// </summary>
        protected override IRadialCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            var definition = view._getDefinition();
            var type = definition._getType();
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView &&
                            (type == RadialCoordinateDefinitionType.radar || type == RadialCoordinateDefinitionType.radial))
            {
                return view as IRadialCartesianCoordinateSystemView;
            }
            return null;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IRadialCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
		{
            // A scrollable direction divides the layout rectangle by its view size, so a
            // horizontal view size of 2 halves the width used below; non-scrollable directions use
            // 1 and keep the full size.
            var horizontalViewSize = coordinateSystemView._horizontalCanScroll() ? coordinateSystemView._getHorizontalViewSize() : 1;
            var verticalViewSize = coordinateSystemView._verticalCanScroll() ? coordinateSystemView._getVerticalViewSize() : 1;
            // Axes whose scale model has no scale are dropped here, so every later loop and index
            // only sees axes with a scale.
            var horizontalAxisViews = coordinateSystemView._getHorizontalAxisViews().filter(a => a._scaleModel._hasScale()).asArray<IRadialAxisView>();
            var verticalAxisViews = coordinateSystemView._getVerticalAxisViews().filter(a => a._scaleModel._hasScale()).asArray<IRadialAxisView>();
            var plotListView = coordinateSystemView._getPlotListView();
            var plotViews = coordinateSystemView._getPlotViews();

            var rect = DrawingFactory.buildRectangle(
                rectangle.left,
                rectangle.top,
                rectangle.width / horizontalViewSize,
                rectangle.height / verticalViewSize
                );

            // Each vertical axis gets one entry in both arrays, even when it is not outside, so
            // index i stays aligned with verticalAxisViews; only outside axes contribute measured
            // height, which is then removed from the plot rectangle.
            var verticalAxisHeight = 0.0;
            var verticalAxisHeightArray = new List<double>();
            var verticalAxisTitleHeightArray = new List<double>();

            for (var i = 0; i < verticalAxisViews.Count; i++)
            {
                var axisView = verticalAxisViews[i];
                verticalAxisHeightArray.push(0);
                verticalAxisTitleHeightArray.push(0);
                if (axisView.position == RadialAxisPosition.outSide)
                {
                    var size = DrawingFactory.buildSize(rect.width, rect.height);
                    var measureMetrics = axisView._measure(render, size);
                    var measureSize = measureMetrics._size;
                    verticalAxisTitleHeightArray[i] += measureSize.height;
                    //for some reason lineView.height = titleView.height, and has been changed in reality
                    verticalAxisHeightArray[i] += measureSize.height - axisView._axisLabelHeight - axisView._getAxisLineWidth();
                    verticalAxisHeight += verticalAxisHeightArray[i];
                }
            }

            // newRect is the space left after the outside axes' heights are taken off; rect itself
            // stays unchanged for the final axis layout.
            var newRect = rect.clone();
            newRect.height -= verticalAxisHeight;

            // 第一步初始化plotArea的位置
            var center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 24, rectangle.top + rectangle.height / 24);
            // The category box is measured at a probe radius of 15 so that maxRadius scales it to
            // fit newRect: a full-circle sweep gives a 30 by 30 box, and in a 300 by 200 rectangle
            // maxRadius = min(10, 6.67) * 15 = 100.
            var radius = 15.0;
            var categoryRectangle = this._getRectangleOfCategory(verticalAxisViews, center, radius);
            var maxRadius = Math.Min(newRect.width / categoryRectangle.width, newRect.height / categoryRectangle.height) * radius;
            var minRadius = 0.0;

            IRectangle centralRectangle;

            // The search returns a two-element list: the chosen radius and the bounding box of
            // everything laid out at that radius, which stays null when the search loop never
            // runs.
            var callback_result = this._layoutCoordinateSystemViewCallback(render, newRect, context, center, minRadius, maxRadius, horizontalAxisViews, verticalAxisViews, plotViews, plotListView);
            radius = (double)callback_result[0];
            centralRectangle = (IRectangle)callback_result[1];

            // 因为中心圆心的位置与整体左上角的位置相关，因此要进行减法
            if (centralRectangle != null)
            {
                // Rewrites the centre as its offset from the bounding box's top-left corner, then
                // builds a square of side 2 * radius around it.
                center = DrawingFactory.buildPoint(center.x - centralRectangle.left, center.y - centralRectangle.top);

                var plotAreaRectangle = DrawingFactory.buildRectangle(center.x - radius, center.y - radius, 2 * radius, 2 * radius);
                var plotsMarginRectangle = context._plotsMarginRectangle;
                // The minimum inner size is only applied when no plots margin rectangle is set; a
                // margin rectangle takes precedence.
                var innerMinSize = plotListView._getCoordinateSystemView()._getDefinition()._getPlotAreaOption().innerMinSize;
                if (innerMinSize != null && plotsMarginRectangle == null)
                {
                    plotAreaRectangle = this._calculateAutoFlexibleWidth(plotAreaRectangle, rectangle, innerMinSize);
                    if (plotAreaRectangle != null)
                    {
                        var plotAreaWidth = plotAreaRectangle.right - plotAreaRectangle.left;
                        var plotAreaHeight = plotAreaRectangle.bottom - plotAreaRectangle.top;
                        radius = Math.Min(plotAreaWidth, plotAreaHeight) * 0.5;
                        // Since radius is half the shorter side, both branches end with the centre
                        // at the middle of plotAreaRectangle; they differ only in which side the
                        // radius came from.
                        if (plotAreaWidth > plotAreaHeight)
                        {
                            center.x = plotAreaRectangle.left + plotAreaRectangle.width * 0.5;
                            center.y = plotAreaRectangle.top + radius;
                        }
                        else
                        {
                            center.x = plotAreaRectangle.left + radius;
                            center.y = plotAreaRectangle.top + plotAreaRectangle.height * 0.5;
                        }
                    }
                }

                if (plotsMarginRectangle != null)
                {
                    // _applyPlotsMarginRectangle edits plotAreaRectangle in place, so the width
                    // and height read right after are the clamped ones.
                    this._applyPlotsMarginRectangle(plotAreaRectangle, plotsMarginRectangle);
                    var plotAreaWidth = plotAreaRectangle.right - plotAreaRectangle.left;
                    var plotAreaHeight = plotAreaRectangle.bottom - plotAreaRectangle.top;
                    radius = Math.Min(plotAreaWidth, plotAreaHeight) * 0.5;
                    if (plotAreaWidth > plotAreaHeight)
                    {
                        center.x = plotAreaRectangle.left + plotAreaRectangle.width * 0.5;
                        center.y = plotAreaRectangle.top + radius;
                    }
                    else
                    {
                        center.x = plotAreaRectangle.left + radius;
                        center.y = plotAreaRectangle.top + plotAreaRectangle.height * 0.5;
                    }
                    // Relays the axes and plots at the margin-derived centre and radius; the
                    // returned box is not used for centring in this branch.
                    this._layoutCoordinateSystemViewRadialCallback(render, newRect, context, center, radius, horizontalAxisViews, verticalAxisViews, plotViews, plotListView);
                }
                else
                {
                    // Without a margin rectangle, the box returned at the final radius is compared
                    // with newRect, and the centre is shifted to balance any overflow or slack
                    // between opposite sides.
                    var layoutRectangle = this._layoutCoordinateSystemViewRadialCallback(render, newRect, context, center, radius, horizontalAxisViews, verticalAxisViews, plotViews, plotListView);
                    if (layoutRectangle != null)
                    {
                        // 居中调整
                        var outerSpaceLeft = layoutRectangle.left - newRect.left;
                        var outerSpaceRight = layoutRectangle.right - newRect.right;
                        var outerSpaceTop = layoutRectangle.top - newRect.top;
                        var outerSpaceBottom = layoutRectangle.bottom - newRect.bottom;
                        center = this._adjustCenterPosition(center, outerSpaceLeft, outerSpaceRight, outerSpaceTop, outerSpaceBottom);
                    }
                }
            }

            // 第三步进行标注调整，注意此处的绘制和样式未初始化，无法布局
            if (radius >= 1)
            {
                // The radius is trimmed by half a unit whenever it is at least 1, so radii below 1
                // are kept as they are.
                radius -= 0.5;
            }
            // One clone is shared by every vertical axis and then by the horizontal axes, so each
            // vertical axis's height deduction carries into all later layouts.
            var verticalAxisRect = rect.clone();

            var _lastVerticalAxisRadiusCount = 0.0;
            // Vertical axes are walked from last to first, and the radius shrinks before each one
            // by the running total returned so far; with heights h2 then h1, the first axis uses
            // radius r, the next r - h2, the next r - h2 - (h2 + h1), clamped at 0.
            for (var i = verticalAxisViews.Count - 1; i >= 0; i--)
            {
                IRadialAxisView axisView = verticalAxisViews[i];
                radius -= _lastVerticalAxisRadiusCount;
                if (radius < 0)
                {
                    radius = 0;
                }
                // The title-height entry is passed in the verticalAxisHeight slot and the
                // axis-height entry in the verticalAxisTitleHeight slot; the method adds the
                // former to the running count and subtracts the latter from
                // verticalAxisRect.height.
                _lastVerticalAxisRadiusCount = _layoutVerticalAxisView(axisView, render, context, verticalAxisRect, radius, center, _lastVerticalAxisRadiusCount, verticalAxisTitleHeightArray[i], verticalAxisHeightArray[i]);
            }

            // Horizontal axes are ranged and laid out with the radius left after all vertical
            // axes, so their range runs from innerRadius times that radius up to it.
            horizontalAxisViews.ForEach(axisView =>
            {
                this._setHorizontalAxisRange(axisView, axisView._innerRadius * radius, radius);
                this._layoutAxisView(axisView, render, context, verticalAxisRect, radius, center);
            });

			// The result is the square circumscribing the final circle, without a second
			// rectangle.
			return new _CoordinateSystemLayoutResult(
				DrawingFactory.buildRectangle(
                    center.x - radius,
                    center.y - radius,
					radius * 2,
					radius * 2
                ),
				null
            );
        }

        /// <summary>
        /// Both branches for each axis leave the far edge on the margin's far edge: a right edge of
        /// 500 with margin right 450 sets width to 450 - left, and a right edge of 400 adds 50 to
        /// width. Left and top only move when they lie outside the margin.
        /// </summary>
        protected override void _applyPlotsMarginRectangle(IRectangle innerPlotAreaRectangle, IRectangle plotsMarginRectangle)
        {
            if (innerPlotAreaRectangle.left < plotsMarginRectangle.left)
            {
                innerPlotAreaRectangle.left = plotsMarginRectangle.left;
            }
            if (innerPlotAreaRectangle.right > plotsMarginRectangle.right)
            {
                innerPlotAreaRectangle.width = plotsMarginRectangle.right - innerPlotAreaRectangle.left;
            }
            else
            {
                innerPlotAreaRectangle.width += plotsMarginRectangle.right - innerPlotAreaRectangle.right;
            }
            if (innerPlotAreaRectangle.top < plotsMarginRectangle.top)
            {
                innerPlotAreaRectangle.top = plotsMarginRectangle.top;
            }
            if (innerPlotAreaRectangle.bottom > plotsMarginRectangle.bottom)
            {
                innerPlotAreaRectangle.height = plotsMarginRectangle.bottom - innerPlotAreaRectangle.top;
            }
            else
            {
                innerPlotAreaRectangle.height += plotsMarginRectangle.bottom - innerPlotAreaRectangle.bottom;
            }
        }

        // 寻找最佳半径，返回最后半径以及调整空间包围盒
        private List<object> _layoutCoordinateSystemViewCallback(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double minRadius, double maxRadius,
           List<IRadialAxisView> horizontalAxisViews, List<IRadialAxisView> verticalAxisViews, IPlotView[] plotViews, IPlotListView plotListView)
        {
            // Searches radii between minRadius and maxRadius, stepping a twenty-fourth of the
            // remaining span from the lower bound; each trial fully relays axes and plots, so
            // views hold the state of the last trial radius, not necessarily the returned one.
            var radius = minRadius;
            IRectangle centralRectangle = null;
            var cachedRadius = radius;
            var cachedCentralRectangle = centralRectangle;
            var lowerRadius = minRadius;
            var upperRadius = maxRadius;
            // Overlap checking is switched off for the search and is still off when the method
            // returns.
            context._checkOverlap = false;
            while (lowerRadius <= upperRadius)
            {
                // With lower 0 and upper 480 the first trial is 20; if that fits, lower becomes 62
                // and the next trial is (480 - 62) / 24 + 62, about 79.4.
                radius = (upperRadius - lowerRadius) / 24 + lowerRadius;

                // 检查宽度
                centralRectangle = this._layoutCoordinateSystemViewRadialCallback(render, rectangle, context, center, radius, horizontalAxisViews, verticalAxisViews, plotViews, plotListView);

                // 检查外围是否溢出，缩小上限
                if (centralRectangle.width > rectangle.width || centralRectangle.height > rectangle.height)
                {
                    // An overflowing trial moves the upper bound 42 below it; the loop ends once
                    // the bounds cross, so a maxRadius below minRadius or NaN runs no trial and
                    // returns a null rectangle.
                    upperRadius = radius - 42;
                    continue;
                }
                // A box that fits but touches the width or height exactly stops the search at this
                // radius.
                if (!(centralRectangle.width < rectangle.width && centralRectangle.height < rectangle.height))
                {
                    break;
                }
                // 仍然有空间
                lowerRadius = radius + 42;
                // Only trials strictly inside both dimensions are cached as the last good radius
                // and box.
                cachedRadius = radius;
                cachedCentralRectangle = centralRectangle;
            }

            // 将area锁定到cachedRadius处的状态，因为函数调用之后状态必然紊乱，拿到缓存数据才是真实状态
            if (centralRectangle != null)
            {
                // When the final trial overflowed, the last good radius and box are returned
                // instead, except when that cached radius still equals minRadius.
                if (centralRectangle.width > rectangle.width || centralRectangle.height > rectangle.height)
                {
                    if (cachedRadius != minRadius)
                    {
                        if (cachedCentralRectangle != null)
                        {
                            radius = cachedRadius;
                            centralRectangle = cachedCentralRectangle;
                        }
                    }
                }
            }
            context._checkOverlap = false;
            return new List<object>() { radius, centralRectangle };
        }

        // 拖动中心点调整
        private IPoint _adjustCenterPosition(IPoint center, double outerSpaceLeft, double outerSpaceRight, double outerSpaceTop, double outerSpaceBottom)
        {
            // Positive outer space means the laid-out box starts right of or ends right of
            // newRect; with left -10 and right -30 the width sum is 40 and -10 <= 30, so the
            // centre moves right by 20, leaving 10 of slack on each side. The centre is mutated in
            // place and also returned.
            var rectangleWidth = Math.Abs(outerSpaceLeft + outerSpaceRight);
            if (outerSpaceLeft <= -outerSpaceRight)
            {
                center.x += rectangleWidth * 0.5;
            }
            else
            {
                center.x -= rectangleWidth * 0.5;  // 0.5就是面积减小一点的插值系数
            }

            var rectangleHeight = Math.Abs(outerSpaceTop + outerSpaceBottom);
            if (outerSpaceTop <= -outerSpaceBottom)
            {
                center.y += rectangleHeight * 0.5;
            }
            else
            {
                center.y -= rectangleHeight * 0.5;
            }

            return center;
        }

        // 自动调整宽度
        private IRectangle _calculateAutoFlexibleWidth(IRectangle rectangle, IRectangle coordinaterRect, ISizeOption cpStyle)
        {
            // 外部没有设置大小的话默认采取自动扩张
            if (cpStyle == null)
            {
                // Without a size option the rectangle is returned unchanged.
                return rectangle;
            }

            // 配置设置宽度大小
            double? cWidth = null;
            // Percentage values are multiplied by the coordinate rectangle's size, so 0.5 on a
            // 400-wide rectangle gives a minimum width of 200; any other size type leaves the
            // minimum unset.
            if (cpStyle.width != null)
            {
                if (cpStyle.width.type == SizeType.percentage)
                {
                    cWidth = cpStyle.width.value * coordinaterRect.width;
                    //新加的Number类型判断
                }
                else if (cpStyle.width.type == SizeType.number)
                {
                    cWidth = cpStyle.width.value;
                }
            }

            // 配置设置大小
            double? cHeight = null;
            if (cpStyle.height != null)
            {
                if (cpStyle.height.type == SizeType.percentage)
                {
                    cHeight = cpStyle.height.value * coordinaterRect.height;
                }
                else if (cpStyle.height.type == SizeType.number)//新加的Number类型判断
                {
                    cHeight = cpStyle.height.value;
                }
            }


            // 自动扩大区域
            if (cWidth != null)
            {
                // 如果宽度不够，则均匀分布到left和right上面
                if (rectangle.width < cWidth)
                {
                    // The rectangle only grows, symmetrically: width 100 against a minimum of 200
                    // moves left by 50 and adds 100 to width, while a wider rectangle is left
                    // alone.
                    var subtractValue = (double)cWidth - rectangle.width;
                    rectangle.left -= subtractValue * 0.5; // 0.5就是面积减小一点的插值系数
                    rectangle.width += subtractValue;
                }
            }

            if (cHeight != null)
            {
                if (rectangle.height < cHeight)
                {
                    var subtractValue = (double)cHeight - rectangle.height;
                    rectangle.top -= subtractValue * 0.5; // 0.5就是面积减小一点的插值系数
                    rectangle.height += subtractValue;
                }
            }

            return rectangle;
        }

        /// <summary>
        /// Only _getRectangleOfCategory reads the start angle through this hook; the axis ranges
        /// set elsewhere call _startAngle directly.
        /// </summary>
        protected virtual double _getStartAngle(IRadialAxisView verticalAxisView)
        {
            return verticalAxisView._startAngle();
        }

        /// <summary>
        /// Returns the bounding box of an axis sector sampled every pi/24 radians on both its inner
        /// and outer circles; start 0 and sweep pi/2 with innerRadius 0 and radius 15 give a 15 by
        /// 15 box with its top-left at the centre point.
        /// </summary>
        private IRectangle _getRectangleOfCategory(List<IRadialAxisView> axisViews, IPoint centerPoint, double radius)
		{
            double minX = 0.0, minY = 0.0, maxX = 0.0, maxY = 0.0;

            var points = new List<IPoint>();
            axisViews.ForEach(axisView =>
            {
                double startAngle = _getStartAngle(axisView);
                // The first sample is the start angle rounded up to the next multiple of pi/24,
                // and samples stop below the end angle.
                var center = Math.Ceiling(startAngle / (Math.PI / 24)) * (Math.PI / 24);
                var endAngle = _Utility._toFixed(startAngle + axisView._sweep, 35, true);
                List<double> annoArray = new List<double>();
                while (center < endAngle)
                {
                    annoArray.push(_Utility._toFixed(center, 35, true));
                    center += Math.PI / 24;
                };
                // The exact start and end angles are added when missing so the sector's edges are
                // always part of the box; the lookup compares exact double values.
                if (annoArray.indexOf(startAngle) < 0)
                {
                    annoArray.push(startAngle);
                }
                if (annoArray.indexOf(endAngle) < 0)
                {
                    annoArray.push(endAngle);
                }
                // innerRadius on the axis is a fraction of the radius, so 0.5 places the inner
                // samples halfway out.
                var innerRadius = axisView._innerRadius * radius;
                annoArray.ForEach(item =>
                {
                    var cos = Math.Cos(item);
                    var sin = Math.Sin(item);
                    var tmpPoint = centerPoint.clone();
                    tmpPoint.x += innerRadius * cos;
                    tmpPoint.y += innerRadius * sin;
                    points.push(tmpPoint);
                    tmpPoint = centerPoint.clone();
                    tmpPoint.x += radius * cos;
                    tmpPoint.y += radius * sin;
                    points.push(tmpPoint);
                });
            });
			// NaN marks bounds not yet set, so the first point seeds all four; when no axes supply
			// points every bound stays NaN and so do the box's position and size.
			maxX = Double.NaN;
			minX = maxX;
			maxY = minX;
			minY = maxY;
            foreach(var point in points)
            {
                maxX = Double.IsNaN(maxX) ? point.x : Math.Max(point.x, maxX);
                minX = Double.IsNaN(minX) ? point.x : Math.Min(point.x, minX);
                maxY = Double.IsNaN(maxY) ? point.y : Math.Max(point.y, maxY);
                minY = Double.IsNaN(minY) ? point.y : Math.Min(point.y, minY);
            }
            return DrawingFactory.buildRectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// The vertical scale maps onto angles from the start angle through start plus sweep.
        /// </summary>
        protected virtual void _setVerticalAxisRange(IRadialAxisView verticalAxisView, double startAngle, double sweep) {
			verticalAxisView._scaleModel._setRange(new List<double> { startAngle, startAngle + sweep });
		}
        /// <summary>
        /// The horizontal scale maps onto distances from the inner radius to the outer radius.
        /// </summary>
        protected void _setHorizontalAxisRange(IRadialAxisView horizontalAxisView, double innerRadius, double radius) {
            horizontalAxisView._scaleModel._setRange(new List<double> { innerRadius, radius });
        }

        /// <summary>
        /// Relays every axis and plot at one centre and radius and returns the union of the
        /// category box, the axis layout shapes and the plot layout shapes; the search compares
        /// this box with the available rectangle.
        /// </summary>
        private IRectangle _layoutCoordinateSystemViewRadialCallback(IRender render, IRectangle rectangle, IRenderContext context, IPoint center, double radius, List<IRadialAxisView> horizontalAxisViews, List<IRadialAxisView> verticalAxisViews, IPlotView[] plotViews, IPlotListView plotListView)
        {
            // The first axis of each list supplies the scale used to place the other list's
            // origins.
            var horizontalAxisView = horizontalAxisViews.get(0);
            var verticalAxisView = verticalAxisViews.get(0);

            foreach (var axisView in verticalAxisViews)
            {
                _setVerticalAxisRange(axisView, axisView._startAngle(), axisView._sweep);
            }
            foreach (var axisView in horizontalAxisViews)
            {
                _setHorizontalAxisRange(axisView, axisView._innerRadius * radius, radius);
            }

            // Each vertical axis whose origin lies inside the horizontal scale's minimum and
            // maximum gets its origin radius from that scale, after the horizontal axis's radius
            // offset is added; an unset bound counts as 0, so with neither bound set only an
            // origin of 0 passes.
            if (horizontalAxisView != null)
            {
                var minimum = horizontalAxisView._scaleModel._minimum.HasValue ? (double)horizontalAxisView._scaleModel._minimum : 0;
                var maximum = horizontalAxisView._scaleModel._maximum.HasValue ? (double)horizontalAxisView._scaleModel._maximum : 0;
                foreach (var axisView in verticalAxisViews)
                {
                    double? origin = axisView._getAcutalOrigin();
                    if ((origin != null) && (origin >= minimum) && (origin <= maximum))
                    {
                        axisView._setOriginRadius(horizontalAxisView._scaleModel._value(new double?(origin.Value + ((horizontalAxisView != null) ? horizontalAxisView._getRadiusOffset() : 0))));
                    }
                }
            }
            if (verticalAxisView != null)
            {
                var minimum = verticalAxisView._scaleModel._minimum.HasValue ? (double)verticalAxisView._scaleModel._minimum : 0;
                var maximum = verticalAxisView._scaleModel._maximum.HasValue ? (double)verticalAxisView._scaleModel._maximum : 0;
                foreach (var axisView in horizontalAxisViews)
                {
                    double? origin = axisView._getAcutalOrigin();
                    if ((origin != null) && (origin >= minimum) && (origin <= maximum))
                    {
                        var _value = verticalAxisView._scaleModel._value(origin);
                        axisView._setOriginAngle(_value);
                    }
                }
            }

            // tickWidth ends as the label height of the last outside vertical axis, and it both
            // shrinks the height horizontal axes are measured in and enlarges the span used to
            // count their ticks.
            double tickWidth = 0;
            foreach (var axisView in verticalAxisViews)
            {
                var size = DrawingFactory.buildSize(rectangle.width, rectangle.height);
                // Ordinal scales keep their tick count; other scales get one derived from the
                // largest label size and the available height.
                if (!(axisView._scaleModel._scale is IOrdinalAxisScale))
                {
                    var maxLabelSize = axisView._measureMaxLabelSize(render);
                    axisView._scaleModel._setTickNumber(new double?(axisView._getAnnoNumber(true, size.height, maxLabelSize)));
                }
                if (axisView.position == RadialAxisPosition.outSide)
                {
                    tickWidth = axisView._axisLabelHeight;
                }
            }

            foreach (var axisView in horizontalAxisViews)
            {
                if (axisView.position == RadialAxisPosition.outSide)
                {
                    var size = DrawingFactory.buildSize(rectangle.width, rectangle.height - tickWidth);
                    axisView._measure(render, size);
                }
                if (!(axisView._scaleModel._scale is IOrdinalAxisScale))
                {
                    var maxLabelSize = axisView._measureMaxLabelSize(render);
                    // The tick count for horizontal axes uses (tickWidth + radius) * 24 as its
                    // length.
                    var tmpRadius = (tickWidth + radius) * 24;
                    axisView._scaleModel._setTickNumber(new double?(axisView._getAnnoNumber(false, tmpRadius, maxLabelSize)));
                }
            }

            // Cartesian plots initialise their axis scales after the tick counts are set, so they
            // see this trial's ranges.
            var plotViews1 = plotListView._getPlotViews();
            for (var i = 0; i < plotViews1.Length; i += 1)
            {
                var plotView = plotViews1[i];
                if (plotView is ICartesianPlotView)
                {
                    ((plotView as ICartesianPlotView))._initAxisScale(render);
                }
            }

            var rectangleSpaceArray = new List<_RectangleShape>();
            var plotRectangleSpaceArray = new List<_RectangleShape>();

            // The category box at this radius is the space every axis and title is laid out in
            // during the search.
            var mixedRectangleSpace = this._getRectangleOfCategory(verticalAxisViews, center, radius);
            foreach (var axisView in verticalAxisViews)
            {
                axisView._radius = radius;
                axisView._cx = center.x;
                axisView._cy = center.y;
                axisView._layout(render, mixedRectangleSpace, context);
                rectangleSpaceArray.push(axisView._getLayoutShapes(false).toArray());
            }
            foreach (var axisView in horizontalAxisViews)
            {
                axisView._radius = radius;
                axisView._cx = center.x;
                axisView._cy = center.y;
                axisView._layout(render, mixedRectangleSpace, context);
                var axisTitleView = axisView._titleView();
                if (axisTitleView != null)
                {
                    // Titles are laid out with wrapping ignored, and the flag is cleared right
                    // after.
                    context._ignoreWrap = true;
                    axisTitleView._layout(render, mixedRectangleSpace, context);
                    context._ignoreWrap = false;
                }
                rectangleSpaceArray.push(axisView._getLayoutShapes(false).toArray());
            }

            // Every plot gets its own copy of the centre before the plot list lays them out, so
            // later edits to center do not reach the plots.
            var plotViews2 = plotViews.asArray<ICartesianPlotView>() as List<ICartesianPlotView>;
            foreach (var plotView in plotViews2)
            {
                plotView._setCenter(center.clone());
            }
            plotListView._layout(render, rectangle, context);
            foreach (var plotView in plotViews2)
            {
                plotRectangleSpaceArray.push(plotView._getLayoutShapes().toArray());
            }

            // Each shape's four corners give an axis-aligned box, which is unioned first with the
            // axis shapes and then with the plot shapes.
            var tmpNoPlotRect = mixedRectangleSpace.clone();
            foreach (var rectangleSpace in rectangleSpaceArray)
            {
                var minX = new[] { rectangleSpace.leftTop.x, rectangleSpace.rightTop.x, rectangleSpace.rightBottom.x, rectangleSpace.leftBottom.x }.Min();
                var minY = new[] { rectangleSpace.leftTop.y, rectangleSpace.rightTop.y, rectangleSpace.rightBottom.y, rectangleSpace.leftBottom.y }.Min();
                var maxX = new[] { rectangleSpace.leftTop.x, rectangleSpace.rightTop.x, rectangleSpace.rightBottom.x, rectangleSpace.leftBottom.x }.Max();
                var maxY = new[] { rectangleSpace.leftTop.y, rectangleSpace.rightTop.y, rectangleSpace.rightBottom.y, rectangleSpace.leftBottom.y }.Max();

                tmpNoPlotRect = _RectangleUtility._unionOfRectangles(tmpNoPlotRect, DrawingFactory.buildRectangle(minX, minY, (maxX - minX), (maxY - minY)));
            }

            var allRects = tmpNoPlotRect.clone();
            foreach (var rectangleSpace in plotRectangleSpaceArray)
            {
                var minX = new[] { rectangleSpace.leftTop.x, rectangleSpace.rightTop.x, rectangleSpace.rightBottom.x, rectangleSpace.leftBottom.x }.Min();
                var minY = new[] { rectangleSpace.leftTop.y, rectangleSpace.rightTop.y, rectangleSpace.rightBottom.y, rectangleSpace.leftBottom.y }.Min();
                var maxX = new[] { rectangleSpace.leftTop.x, rectangleSpace.rightTop.x, rectangleSpace.rightBottom.x, rectangleSpace.leftBottom.x }.Max();
                var maxY = new[] { rectangleSpace.leftTop.y, rectangleSpace.rightTop.y, rectangleSpace.rightBottom.y, rectangleSpace.leftBottom.y }.Max();

                allRects = _RectangleUtility._unionOfRectangles(allRects, DrawingFactory.buildRectangle(minX, minY, (maxX - minX), (maxY - minY)));
            }

            return allRects;
        }

        /// <summary>
        /// Sets the polar geometry on the axis before its layout and lays its title out in the same
        /// rectangle; unlike the search pass, no wrap flag is set.
        /// </summary>
        protected void _layoutAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center)
		{
            axisView._radius = radius;
            axisView._cx = center.x;
            axisView._cy = center.y;
            axisView._layout(render, coordinateSystemRect, context);
            var axisTitleView = axisView._titleView();
			if(axisTitleView != null) {
                axisTitleView._layout(render, coordinateSystemRect, context);
			}
        }
		
		/// <summary>
		/// Resets the axis range and lays it out, then returns the running count plus
		/// verticalAxisHeight and shrinks coordinateSystemRect by verticalAxisTitleHeight; the
		/// caller subtracts the returned total from the radius before the next axis.
		/// </summary>
		protected virtual double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
		{
			this._setVerticalAxisRange(axisView, axisView._startAngle(), axisView._sweep);
			this._layoutAxisView(axisView, render, context, coordinateSystemRect, radius, center);
			verticalAxisRadiusCount += verticalAxisHeight;
			coordinateSystemRect.height -= verticalAxisTitleHeight;

            return verticalAxisRadiusCount;
        }
    }
}
