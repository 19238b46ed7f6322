/*
 * Lays out a polar or polygonal Cartesian coordinate system: it finds a circle radius that fits
 * the given rectangle, places the center, and lays out the angular ("vertical") and radial
 * ("horizontal") axes and the plots around it. The main layout method first reserves height for
 * near-positioned angular axes. It then derives an upper radius bound from the arc bounding box
 * and lets _adjustViewAreaSize try radii by repeatedly calling _adjustLayout and comparing the
 * resulting bounds with the constraint rectangle. Plot-area minimum size or a plots margin
 * rectangle may then override radius and center before a final per-axis pass. Axis views hold
 * shared state (_radius, _cx, _cy, scale ranges and origins) that every layout pass overwrites, so
 * the final pass must run last.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.String;
using System.Linq;
using GrapeCity.DataVisualization.Options;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// The base type argument is the view type that the conversion method returns and the layout
    /// method receives.
    /// </summary>
    public class _DefaultRadialCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IRadialCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Returns the view only when it implements both the Cartesian and the radial interfaces
        /// and its definition type is the radial or the polygonal one; any other view yields null.
        /// </summary>
        protected override IRadialCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            string type = view._getCoordinateSystemDefinition()._getType();
            if(view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView &&
                (type == _RadialCartesianCoordinateSystemDefinition._type || type == _PolygonalCartesianCoordinateSystemDefinition._type))
            {
                return view as IRadialCartesianCoordinateSystemView;
            }
            return null;
        }

        /// <summary>
        /// Returns null when no angular axis has a scale; otherwise returns the square that bounds
        /// the final circle, with side 2 × radius around the final center.
        /// </summary>
        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IRadialCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // When scrolling is possible, the view size count divides the rectangle so the first
            // layout works on one viewport; e.g. width 800 with a horizontal view size of 2 gives
            // a viewport width of 400. Without scrolling the count is 1 and the size is kept.
            double horizontalViewCount = coordinateSystemView._horizontalCanScroll() ? coordinateSystemView._getHorizontalViewSize() : 1;
            double verticalViewCount = coordinateSystemView._verticalCanScroll() ? coordinateSystemView._getVerticalViewSize() : 1;
            // Axes whose scale model has no scale are dropped before any measuring, so the lists
            // below hold only axes that take part in layout.
            var horizontalAxisViews = coordinateSystemView._getHorizontalAxisViews().filter(view => view._scaleModel._hasScale()).asArray<IRadialAxisView>();
            var verticalAxisViews = coordinateSystemView._getVerticalAxisViews().filter(view => view._scaleModel._hasScale()).asArray<IRadialAxisView>();
            if (verticalAxisViews.Count == 0) return null; // no circle axis holds data: nothing to lay out (its bounds would be empty)
            IPlotListView _plotListView = coordinateSystemView._getPlotListView();
            IReadOnlyList<IPlotView> plotViews = coordinateSystemView._getPlotViews();

            //使用视口大小代替rectangleSize，用于第一次布局轴元素。
            //第一次布局一般在分配的空间的最大值下布局，并且如果布局结果比rectangleSize小等等情况下，都会影响到绘图区的绘图，
            //例如在Settings_zh中Themes_GreenApple_zh指定宽度的情况下，垂直轴显示不下，在分配的空间布局后垂直轴只能显示部分绘图区时，
            //通过第一次布局计算出的结果计算后，需要对空间进行压缩，再通过第二次布局才能正常绘制。
            IRectangle viewSize = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width / horizontalViewCount, rectangle.height / verticalViewCount);
            // The two lists are indexed in step with verticalAxisViews and hold 0 for
            // far-positioned axes. For a near axis measured 60 high with a label height of 20 and
            // a line width of 1, both lists get their own values and 39 is added to viewHeight.
            double viewHeight = 0;
            List<double> verticalAxisRadiusCounts = new List<double>();
            List<double> verticalAxisHeights = new List<double>();
            for (int i = 0; i < verticalAxisViews.Count; i++)
            {
                IRadialAxisView verticalAxisView = verticalAxisViews[i];
                verticalAxisRadiusCounts.push(0);
                verticalAxisHeights.push(0);
                // Only near-positioned angular axes are measured here; far axes reserve no height.
                if(verticalAxisView.position == AxisPosition.Near)
                {
                    var viewSize1 = DrawingFactory.buildSize(viewSize.width, viewSize.height);
                    var viewSize2 = verticalAxisView._measure(render, viewSize1)._size;
                    //计算垂直轴高度
                    verticalAxisHeights[i] += viewSize2.height;
                    //计算垂直轴所占半径个数
                    verticalAxisRadiusCounts[i] += viewSize2.height - verticalAxisView._axisLabelHeight - verticalAxisView._getAxisLineWidth();
                    viewHeight += verticalAxisRadiusCounts[i];
                }
            }
            
            //定义约束矩形，布局径向图元素时的约束矩形高度为：rectangle高度-垂直轴顶部放置的高度
            IRectangle rectangleSize = viewSize.clone();
            //减去垂直布局轴标题布局的高度
            rectangleSize.height -= viewHeight;
            
            // 定义圆心坐标
            IPoint center = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 24, rectangle.top + rectangle.height / 24);

            //定义须绘制圆的半径
            double radius = 15;

            // The box is computed at a trial radius of 15 and grows linearly with the radius.
            // Scaling 15 by the smaller fit ratio therefore gives the largest radius whose box
            // fits: a 400 × 300 constraint and a 30 × 30 box give min(13.33, 10) × 15 = 150.
            IRectangle innerPlotAreaRectangle = this._getInnerPlotAreaRectangle(verticalAxisViews, center, radius);
            double maxRadius = Math.Min(rectangleSize.width / innerPlotAreaRectangle.width, rectangleSize.height / innerPlotAreaRectangle.height) * radius;
            // Lower bound for the radius search.
            double minRadius = 0;

            // 布局坐标系统元素x轴，y轴，绘图区 并调整是否显示全所有元素
            IRectangle bounds;
            {
                // The result list holds the chosen radius first and the union bounds of that
                // layout second. The bounds are null when the search loop never ran.
                var layoutResult = this._adjustViewAreaSize(render, rectangleSize, context, center, minRadius, maxRadius, horizontalAxisViews, verticalAxisViews, plotViews, _plotListView);
                radius = (double)layoutResult[0];
                bounds = (IRectangle)layoutResult[1];
            }

            if (bounds != null)
            {
                // Moves the center by the negative of the bounds' top-left corner; bounds starting
                // at (10, 5) move the center 10 left and 5 up.
                center = DrawingFactory.buildPoint(center.x - bounds.left, center.y - bounds.top);
                IRectangle plotAreaRectangle = DrawingFactory.buildRectangle(center.x - radius, center.y - radius, 2 * radius, 2 * radius);
                IRectangle plotsMarginRectangle = context._plotsMarginRectangle;
                // The minimum inner size is applied only when the context has no plots margin
                // rectangle.
                ISizeOption innerMinSize = _plotListView._getCoordinateSystemView()._getCoordinateSystemDefinition()._getPlotAreaOption().innerMinSize;
                if (innerMinSize != null)
                {
                    if (plotsMarginRectangle == null)
                    {
                        // Grows the square symmetrically up to the minimum size. The radius
                        // becomes half the shorter side, and the center sits mid-way along the
                        // longer side. E.g. a 200 × 300 result gives radius 100, center x = left +
                        // 100 and y = top + 150.
                        plotAreaRectangle = this._applySizeOption(plotAreaRectangle, rectangle, innerMinSize);
                        if (plotAreaRectangle != null)
                        {
                            double width = plotAreaRectangle.right - plotAreaRectangle.left;
                            double height = plotAreaRectangle.bottom - plotAreaRectangle.top;
                            radius = Math.Min(width, height) * 0.5;
                            if (width > height)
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
                }
                // A margin rectangle takes precedence: the square is stretched or clamped to the
                // margin edges and radius and center are recomputed as above. One more
                // _adjustLayout pass then refreshes axis and plot state without re-centering.
                if (plotsMarginRectangle != null)
                {
                    this._applyPlotsMarginRectangle(plotAreaRectangle, plotsMarginRectangle);
                    double width = plotAreaRectangle.right - plotAreaRectangle.left;
                    double height = plotAreaRectangle.bottom - plotAreaRectangle.top;
                    radius = Math.Min(width, height) * 0.5;
                    if (width > height)
                    {
                        center.x = plotAreaRectangle.left + plotAreaRectangle.width * 0.5;
                        center.y = plotAreaRectangle.top + radius;
                    }
                    else
                    {
                        center.x = plotAreaRectangle.left + radius;
                        center.y = plotAreaRectangle.top + plotAreaRectangle.height * 0.5;
                    }
                    this._adjustLayout(render, rectangleSize, context, center, radius, horizontalAxisViews, verticalAxisViews, plotViews, _plotListView);
                }
                else
                {
                    // Without a margin rectangle, the layout is run at the final radius and the
                    // center is shifted by half the net overflow on each axis.
                    IRectangle layoutBounds = this._adjustLayout(render, rectangleSize, context, center, radius, horizontalAxisViews, verticalAxisViews, plotViews, _plotListView);
                    if (layoutBounds != null)
                    {
                        //依据布局结果，对圆心及半径进行微调
                        double dx1 = layoutBounds.left - rectangleSize.left;
                        double dx2 = layoutBounds.right - rectangleSize.right;
                        double dy1 = layoutBounds.top - rectangleSize.top;
                        double dy2 = layoutBounds.bottom - rectangleSize.bottom;
                        center = this._adjustingCenterPosition(center, dx1, dx2, dy1, dy2);
                    }
                }
            }

            // Radii below 1 are left as they are, so this step never makes the radius negative.
            if (radius >= 1)
            {
                radius -= 0.5;
            }

            // Cloned so _layoutVerticalAxisView can shrink its height per axis without touching
            // viewSize.
            IRectangle coordinateSystemRect = viewSize.clone();

            //布局垂直轴
            double verticalAxisRadiusCount = 0;
            // Axes are laid out from last to first, and before each one the radius drops by the
            // running total returned by the previous call, clamped at 0. With three axes of height
            // 10 and radius 100, they are laid out at radii 100, 90 and 70. The horizontal axes
            // below then use that reduced radius.
            for (int i = verticalAxisViews.Count - 1; i >= 0; i--)
            {
                IRadialAxisView verticalAxisView = verticalAxisViews[i];
                radius -= verticalAxisRadiusCount;
                if (radius < 0)
                {
                    radius = 0;
                }

                verticalAxisRadiusCount = this._layoutVerticalAxisView(verticalAxisView, render, context, coordinateSystemRect, radius, center, verticalAxisRadiusCount, verticalAxisHeights[i], verticalAxisRadiusCounts[i]);
            }

            //布局水平轴
            foreach (IRadialAxisView horizontalAxisView in horizontalAxisViews)
            {
                // Radial range runs from the axis inner-radius fraction of the final radius to the
                // radius itself, in pixels.
                this._setHorizontalAxisRange(horizontalAxisView, horizontalAxisView._innerRadius * radius, radius);

                //布局轴视图
                this._layoutAxisView(horizontalAxisView, render, context, coordinateSystemRect, radius, center);
            }

            return new _CoordinateSystemLayoutResult(DrawingFactory.buildRectangle(
                center.x - radius, center.y - radius,
                radius * 2, radius * 2
            ), null);
        }

        /// <summary>
        /// Mutates the rectangle in place: left and top are clamped to the margin start, while
        /// right and bottom always end at the margin's right and bottom, shrinking or growing. E.g.
        /// right 250 against a margin right of 300 grows the width by 50.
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

        /// <summary>
        /// Hook for subclasses; it is used only when building the inner plot-area box, while range
        /// setting calls _startAngle directly.
        /// </summary>
        protected virtual double _getStartAngle(IRadialAxisView verticalAxisView)
        {
            return verticalAxisView._startAngle();
        }

        /// <summary>
        /// Samples each angular axis every π/24 from its start angle (rounded up to that grid) to
        /// start + sweep, adding the exact endpoints. It takes a point on the inner circle
        /// (inner-radius fraction × radius) and one on the outer circle for each angle, then
        /// returns the bounding box of all points. With no axes the box is NaN.
        /// </summary>
        private IRectangle _getInnerPlotAreaRectangle(List<IRadialAxisView> verticalAxisViews, IPoint center, double radius)
        {
            double left = double.NaN, top = double.NaN, right = double.NaN, bottom = double.NaN;

            var points = new List<IPoint>();

            foreach (IRadialAxisView axisView in verticalAxisViews)
            {
                double angle = this._getStartAngle(axisView);
                // Aligns to the π/24 grid; a start angle of 0.1 rounds up to π/24 ≈ 0.1309.
                double startAngle = Math.Ceiling(angle / (Math.PI / 24)) * (Math.PI / 24);
                double endAngle = _Utility._toFixed(angle + axisView._sweep, 10, false);
                var angles = new List<double>();
                while (startAngle < endAngle)
                {
                    angles.push(_Utility._toFixed(startAngle, 10, false));
                    startAngle += (Math.PI / 24);
                }

                // Compares against the rounded grid values, so an off-grid start angle is added
                // once in its raw form.
                if (angles.indexOf(angle) < 0)
                {
                    angles.push(angle);
                }
                if (angles.indexOf(endAngle) < 0)
                {
                    angles.push(endAngle);
                }

                double series = axisView._innerRadius * radius;
                foreach (var angleValue in angles)
                {
                    double cos = Math.Cos(angleValue);
                    double sin = Math.Sin(angleValue);
                    IPoint seriesPoint = center.clone();
                    seriesPoint.x += series * cos;
                    seriesPoint.y += series * sin;
                    points.push(seriesPoint);

                    IPoint plotAreaPoint = center.clone();
                    plotAreaPoint.x += radius * cos;
                    plotAreaPoint.y += radius * sin;
                    points.push(plotAreaPoint);
                }
            }

            left = double.NaN;
            right = double.NaN;
            top = double.NaN;
            bottom = double.NaN;
            // The NaN seeds let the first point set all four edges; later points only widen them.
            foreach (IPoint p in points)
            {
                left = (double.IsNaN(left) ? p.x : Math.Min(p.x, left));
                right = (double.IsNaN(right) ? p.x : Math.Max(p.x, right));
                top = (double.IsNaN(top) ? p.y : Math.Min(p.y, top));
                bottom = (double.IsNaN(bottom) ? p.y : Math.Max(p.y, bottom));
            }

            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// The angular axis scale spans from the start angle to start + sweep.
        /// </summary>
        protected virtual void _setVerticalAxisRange(IRadialAxisView verticalAxisView, double startAngle, double sweep)
        {
            verticalAxisView._scaleModel._setRange(new List<double>() { startAngle, startAngle + sweep });
        }

        /// <summary>
        /// The radial axis scale spans pixel distances from the inner radius to the outer radius.
        /// </summary>
        protected void _setHorizontalAxisRange(IRadialAxisView horizontalAxisView, double innerRadius, double radius)
        {
            horizontalAxisView._scaleModel._setRange(new List<double>() { innerRadius, radius });
        }

        /// <summary>
        /// Runs one full trial layout at the given center and radius. It sets scale ranges, origins
        /// and tick counts, lays out axes and plots, and returns the union of the inner box with
        /// every axis and plot shape. Every call overwrites axis and plot state, so the last call
        /// before drawing decides what is drawn.
        /// </summary>
        private IRectangle _adjustLayout(IRender render, IRectangle rectangleSize, IRenderContext context, IPoint center, double radius, List<IRadialAxisView> horizontalAxisViews, List<IRadialAxisView> verticalAxisViews, IReadOnlyList<IPlotView> plotViews, IPlotListView _plotListView)
        {
            // The first axis of each orientation supplies the scale that maps the other
            // orientation's origins.
            IRadialAxisView xAxisView = horizontalAxisViews.get(0);
            IRadialAxisView yAxisView = verticalAxisViews.get(0);
            double xAxisHeight;

            // 设置垂直轴显示区域
            foreach (IRadialAxisView verticalAxisView in verticalAxisViews)
            {
                this._setVerticalAxisRange(verticalAxisView, verticalAxisView._startAngle(), verticalAxisView._sweep);
            }

            // 设置水平轴显示区域
            foreach (IRadialAxisView horizontalAxisView in horizontalAxisViews)
            {
                this._setHorizontalAxisRange(horizontalAxisView, horizontalAxisView._innerRadius * radius, radius);
            }

            if (xAxisView != null)
            {
                // Missing scale bounds count as 0.
                double min = _Utility._toNonNullNumber(xAxisView._scaleModel._minimum, 0);
                double max = _Utility._toNonNullNumber(xAxisView._scaleModel._maximum, 0);

                foreach (IRadialAxisView verticalAxisView in verticalAxisViews)
                {
                    var origin = verticalAxisView._getAcutalOrigin();
                    if (origin != null)
                    {
                        // An origin is applied only inside the radial scale's range; the angular
                        // axis origin is mapped through the radial scale after adding the radius
                        // offset.
                        if (origin >= min && origin <= max)
                        {
                            // 设置原点
                            verticalAxisView._setOriginRadius(xAxisView._scaleModel._value(origin + (xAxisView != null ? xAxisView._getRadiusOffset() : 0)));
                        }
                    }
                }
            }

            // 调整角度
            if (yAxisView != null)
            {
                double min = _Utility._toNonNullNumber(yAxisView._scaleModel._minimum, 0);
                double max = _Utility._toNonNullNumber(yAxisView._scaleModel._maximum, 0);

                foreach (IRadialAxisView horizontalAxisView in horizontalAxisViews)
                {
                    var origin = horizontalAxisView._getAcutalOrigin();
                    if (origin != null)
                    {
                        if (origin >= min && origin <= max)
                        {
                            // 设置原点
                            horizontalAxisView._setOriginAngle(yAxisView._scaleModel._value(origin));
                        }
                    }
                }
            }
            
            // 根据最小间距计算最佳轴显示数量
            xAxisHeight = 0;
            foreach (IRadialAxisView verticalAxisView in verticalAxisViews)
            {
                ISize viewSize = DrawingFactory.buildSize(rectangleSize.width, rectangleSize.height);
                // Ordinal scales keep their own ticks; the others get a tick count from the
                // available height and the widest label.
                if (!(verticalAxisView._scaleModel._scale is IOrdinalAxisScale))
                {
                    ISize lableSize = verticalAxisView._measureMaxLabelSize(render);
                    verticalAxisView._scaleModel._setTickNumber(verticalAxisView._getAnnoNumber(true, viewSize.height, lableSize));
                }
                // Each near angular axis overwrites xAxisHeight, so the label height of the last
                // one wins.
                if (verticalAxisView.position == AxisPosition.Near)
                {
                    xAxisHeight = verticalAxisView._axisLabelHeight;
                }
            }

            foreach (IRadialAxisView horizontalAxisView in horizontalAxisViews)
            {
                if (horizontalAxisView.position == AxisPosition.Near)
                {
                    ISize viewSize = DrawingFactory.buildSize(rectangleSize.width, rectangleSize.height - xAxisHeight);
                    horizontalAxisView._measure(render, viewSize);
                }
                if (!(horizontalAxisView._scaleModel._scale is IOrdinalAxisScale))
                {
                    ISize lableSize = horizontalAxisView._measureMaxLabelSize(render);
                    // The length passed for the tick count is (label height + radius) × 24; radius
                    // 100 with label height 20 gives 2880.
                    double actualRadius = (xAxisHeight + radius) * 24;
                    horizontalAxisView._scaleModel._setTickNumber(horizontalAxisView._getAnnoNumber(false, actualRadius, lableSize));
                }
            }
            
            // 初始化轴缩放
            foreach (IPlotView plotView in _plotListView._getPlotViews())
            {
                if (plotView is ICartesianPlotView)
                {
                    (plotView as ICartesianPlotView)._initAxisScale(render);
                }
            }
            // 更新坐标系统布局大小
            var xAxisViewLayoutShapes = new List<_RectangleShape>();
            var plotViewLayoutShapes = new List<_RectangleShape>();
            // Computed before axis layout and passed to every axis and title as its layout
            // rectangle.
            IRectangle bounds = this._getInnerPlotAreaRectangle(verticalAxisViews, center, radius);
            foreach (IRadialAxisView verticalAxisView in verticalAxisViews)
            {
                verticalAxisView._radius = radius;
                verticalAxisView._cx = center.x;
                verticalAxisView._cy = center.y;
                verticalAxisView._layout(render, bounds, context);
                xAxisViewLayoutShapes.push(verticalAxisView._getLayoutShapes(false).toArray());
            }
            foreach (IRadialAxisView horizontalAxisView in horizontalAxisViews)
            {
                horizontalAxisView._radius = radius;
                horizontalAxisView._cx = center.x;
                horizontalAxisView._cy = center.y;
                horizontalAxisView._layout(render, bounds, context);
                IAxisTitleView title = horizontalAxisView._titleView();
                if (title != null)
                {
                    // Wrapping is suppressed only for the title layout and restored right after.
                    context._ignoreWrap = true;
                    title._layout(render, bounds, context);
                    context._ignoreWrap = false;
                }
                xAxisViewLayoutShapes.push(horizontalAxisView._getLayoutShapes(false).toArray());
            }

            List<ICartesianPlotView> plotViewArr = plotViews.asArray<ICartesianPlotView>();

            foreach (ICartesianPlotView plotView in plotViewArr)
            {
                plotView._setCenter(center.clone());
            }

            // Plots are laid out in the constraint rectangle only after each Cartesian plot has
            // received its own copy of the center.
            _plotListView._layout(render, rectangleSize, context);
            foreach (ICartesianPlotView plotView in plotViewArr)
            {
                plotViewLayoutShapes.push(plotView._getLayoutShapes().toArray());
            }

            // Each shape's four corners give its axis-aligned box, so rotated labels are fully
            // covered by the union.
            IRectangle axisBounds = bounds.clone();
            foreach (var shape in xAxisViewLayoutShapes)
            {
                double left = Math.Min(Math.Min(shape.leftTop.x, shape.rightTop.x), Math.Min(shape.rightBottom.x, shape.leftBottom.x));
                double right = Math.Max(Math.Max(shape.leftTop.x, shape.rightTop.x), Math.Max(shape.rightBottom.x, shape.leftBottom.x));
                double top = Math.Min(Math.Min(shape.leftTop.y, shape.rightTop.y), Math.Min(shape.rightBottom.y, shape.leftBottom.y));
                double bottom = Math.Max(Math.Max(shape.leftTop.y, shape.rightTop.y), Math.Max(shape.rightBottom.y, shape.leftBottom.y));
                axisBounds = _RectangleUtility._unionOfRectangles(axisBounds, DrawingFactory.buildRectangle(left, top, right - left, bottom - top));
            }
            IRectangle plotBounds = axisBounds.clone();
            foreach (var shape in plotViewLayoutShapes)
            {
                double bleft = Math.Min(Math.Min(shape.leftTop.x, shape.rightTop.x), Math.Min(shape.rightBottom.x, shape.leftBottom.x));
                double bright = Math.Max(Math.Max(shape.leftTop.x, shape.rightTop.x), Math.Max(shape.rightBottom.x, shape.leftBottom.x));
                double btop = Math.Min(Math.Min(shape.leftTop.y, shape.rightTop.y), Math.Min(shape.rightBottom.y, shape.leftBottom.y));
                double bbottom = Math.Max(Math.Max(shape.leftTop.y, shape.rightTop.y), Math.Max(shape.rightBottom.y, shape.leftBottom.y));
                plotBounds = _RectangleUtility._unionOfRectangles(plotBounds, DrawingFactory.buildRectangle(bleft, btop, bright - bleft, bbottom - btop));
            }
            return plotBounds;
        }

        /// <summary>
        /// Searches for a radius: each pass tries a candidate 1/24 of the way from the lower bound
        /// to the upper bound. Overflow in either dimension lowers the upper bound to candidate −
        /// 43. Fitting strictly inside both dimensions raises the lower bound to candidate + 43 and
        /// records the candidate. Any other case stops the loop. With bounds 0 and 240 the first
        /// candidate is 10.
        /// </summary>
        private List<object> _adjustViewAreaSize(IRender render, IRectangle rectangleSize, IRenderContext context, IPoint center, double radius, double maxRadius, List<IRadialAxisView> horizontalAxisViews, List<IRadialAxisView> verticalAxisViews, IReadOnlyList<IPlotView> plotViews, IPlotListView _plotListView)
        {
            double currentRadius = radius;
            IRectangle initRectangle = null;
            double resultRadius = currentRadius;
            IRectangle resultRect = initRectangle;
            double initRadius = radius;
            context._checkOverlap = false;
            // When maxRadius is already below the lower bound, the loop never runs and the
            // rectangle returned is null.
            while (initRadius <= maxRadius)
            {
                currentRadius = (maxRadius - initRadius) / 24 + initRadius;
                initRectangle = this._adjustLayout(render, rectangleSize, context, center, currentRadius, horizontalAxisViews, verticalAxisViews, plotViews, _plotListView);

                if (initRectangle.width > rectangleSize.width || initRectangle.height > rectangleSize.height)
                {
                    maxRadius = currentRadius - 43;
                }
                else if (initRectangle.width < rectangleSize.width && initRectangle.height < rectangleSize.height)
                {
                    initRadius = currentRadius + 43;
                    resultRadius = currentRadius;
                    resultRect = initRectangle;
                }
                else
                {
                    break;
                }
            }
            //仅在图表本身超过limit时进行变更，因为图表本身小于limit得到的结果比limit大
            if (initRectangle != null)
            {
                // If the last candidate overflowed, the search falls back to the last candidate
                // that fitted, when there is one; resultRadius differs from the start value only
                // after a fit was recorded.
                if (initRectangle.width > rectangleSize.width || initRectangle.height > rectangleSize.height)
                {
                    if (resultRadius != radius)
                    {
                        if (resultRect != null)
                        {
                            currentRadius = resultRadius;
                            initRectangle = resultRect;
                        }
                    }
                }
            }

            // Overlap checking stays off when the search returns.
            context._checkOverlap = false;
            return new List<object>() { currentRadius, initRectangle };
        }

        /// <summary>
        /// Shifts the center by half the net overflow and returns the same point, mutated. With dx1
        /// = −10 and dx2 = 30, the width is 20; since −10 &gt; −30, center.x moves left by 10.
        /// </summary>
        private IPoint _adjustingCenterPosition(IPoint center, double dx1, double dx2, double dy1, double dy2)
        {
            //调整圆心
            double width = Math.Abs(dx1 + dx2);
            if (dx1 > -dx2)
            {
                center.x -= width * 0.5;
            }
            else
            {
                center.x += width * 0.5;
            }

            double height = Math.Abs(dy1 + dy2);
            if (dy1 > -dy2)
            {
                center.y -= height * 0.5;
            }
            else
            {
                center.y += height * 0.5;
            }
            return center;
        }

        /// <summary>
        /// Percentage values multiply the outer rectangle's dimension, pixel values are used as
        /// given, and any other type leaves that dimension unconstrained. The rectangle only grows,
        /// centered on its old middle: width 200 against 50% of 600 moves left by 50 and sets the
        /// width to 300.
        /// </summary>
        private IRectangle _applySizeOption(IRectangle innerPlotAreaRectangle, IRectangle rectangle, ISizeOption sizeOption)
        {
            if (sizeOption == null)
            {
                return innerPlotAreaRectangle;
            }
            double? height = null;
            IValueOption optHeight = sizeOption.height;
            if (optHeight != null)
            {
                switch (optHeight.type)
                {
                    case ValueOptionType.Percentage:
                        height = optHeight.value * rectangle.height;
                        break;
                    case ValueOptionType.Pixel:
                        height = optHeight.value;
                        break;
                }
            }

            double? width = null;
            IValueOption optWidth = sizeOption.width;
            if (optWidth != null)
            {
                switch (optWidth.type)
                {
                    case ValueOptionType.Percentage:
                        width = optWidth.value * rectangle.width;
                        break;
                    case ValueOptionType.Pixel:
                        width = optWidth.value;
                        break;
                }
            }

            if (width != null)
            {
                if (innerPlotAreaRectangle.width < width)
                {
                    double diffWidth = (double)width - innerPlotAreaRectangle.width;
                    innerPlotAreaRectangle.left -= diffWidth * 0.5;
                    innerPlotAreaRectangle.width += diffWidth;
                }
            }
            if (height != null)
            {
                if (innerPlotAreaRectangle.height < height)
                {
                    double diffHeight = (double)height - innerPlotAreaRectangle.height;
                    innerPlotAreaRectangle.top -= diffHeight * 0.5;
                    innerPlotAreaRectangle.height += diffHeight;
                }
            }
            return innerPlotAreaRectangle;
        }

        //布局径向轴
        protected void _layoutAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center)
        {
            // Sets the axis geometry before layout, because the axis lays itself out from _radius,
            // _cx and _cy; the title uses the same rectangle.
            IAxisTitleView axisTitleView = null;
            axisView._radius = radius;
            axisView._cx = center.x;
            axisView._cy = center.y;
            axisView._layout(render, coordinateSystemRect, context);
            axisTitleView = axisView._titleView();
            if (axisTitleView != null)
            {
                axisTitleView._layout(render, coordinateSystemRect, context);
            }
        }

        //布局垂直轴及轴上的标题等元素
        protected virtual double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
        {
            // Adds this axis's measured height to the running total and shrinks the shared
            // rectangle by the value passed as verticalAxisTitleHeight, which the caller fills
            // from verticalAxisRadiusCounts.
            this._setVerticalAxisRange(axisView, axisView._startAngle(), axisView._sweep);
            this._layoutAxisView(axisView, render, context, coordinateSystemRect, radius, center);
            verticalAxisRadiusCount += verticalAxisHeight;
            // The rectangle is shared across the caller's loop, so each later axis sees a shorter
            // rectangle.
            coordinateSystemRect.height -= verticalAxisTitleHeight;
            return verticalAxisRadiusCount;
        }
    }
}
