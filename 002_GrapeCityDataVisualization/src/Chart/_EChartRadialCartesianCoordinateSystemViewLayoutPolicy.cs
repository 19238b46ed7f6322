/*
 * Lays out a polar-style coordinate system. It accepts only views that are both cartesian and
 * radial, reserves room for the measured vertical axes, fits a circle in the remaining area, and
 * sets each axis's scale range, origin and geometry from that circle. Vertical axis views get
 * angle ranges from their start angle and sweep, and horizontal axis views get radius ranges from
 * their inner radius out to the circle radius. Vertical axes are laid out in order with a running
 * radius total while the shared layout rectangle grows, so the horizontal axes are laid out
 * against the enlarged rectangle afterwards.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartRadialCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IRadialCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Scale applied to half the smaller side of the plot area to give the circle radius d.
        /// </summary>
        private double _radius;
        public _EChartRadialCartesianCoordinateSystemViewLayoutPolicy(double radius)
        {
            _radius = radius;
        }

        protected override IRadialCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            // A view that implements only one of the two interfaces yields null.
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView)
            {
                return view as IRadialCartesianCoordinateSystemView;
            }
            else
            {
                return null;
            }
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IRadialCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            // A scrolling view size divides the rectangle, so the circle fits the visible part.
            // For example, a width of 600 with a view size of 2 gives 300. Non-scrolling
            // directions use 1.
            var horizontalViewSize = (coordinateSystemView._horizontalCanScroll() ? coordinateSystemView._getHorizontalViewSize() : 1);
            var verticalViewSize = (coordinateSystemView._verticalCanScroll() ? coordinateSystemView._getVerticalViewSize() : 1);
            // Axes whose scale model reports no scale are dropped from every later step.
            var horizontalAxisViews = GrapeCity.DataVisualization.TypeScript.ArrayExtension.asArray<IRadialAxisView>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(coordinateSystemView._getHorizontalAxisViews(), (a) =>
            {
                return a._scaleModel._hasScale();
            }));
            var verticalAxisViews = GrapeCity.DataVisualization.TypeScript.ArrayExtension.asArray<IRadialAxisView>(GrapeCity.DataVisualization.TypeScript.ArrayExtension.filter(coordinateSystemView._getVerticalAxisViews(), (a) =>
            {
                return a._scaleModel._hasScale();
            }));
            var rectangle1 = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width / horizontalViewSize, rectangle.height / verticalViewSize);
            var heights = 0.0d;
            // Per vertical axis, cvs holds the measured height less the label height and the line
            // width, and hvsl holds the full measured height. Both stay 0 for axes with position
            // None, so their indexes stay aligned with verticalAxisViews.
            var cvs = new List<double>();
            var hvsl = new List<double>();
            for (var i = 0; i < verticalAxisViews.Count; i += 1)
            {
                var view = ArrayExtension.get(verticalAxisViews, i);
                ArrayExtension.push(cvs, 0);
                ArrayExtension.push(hvsl, 0);
                if (view.position != AxisPosition.None)
                {
                    var size = DrawingFactory.buildSize(rectangle1.width, rectangle1.height);
                    var axisMeasurementResult = view._measure(render, size)._size;
                    ArrayExtension.set(hvsl, i, (ArrayExtension.get(hvsl, i)) + (axisMeasurementResult.height));
                    ArrayExtension.set(cvs, i, ((ArrayExtension.get(cvs, i)) + ((axisMeasurementResult.height) - (view._axisLabelHeight) - (view._getAxisLineWidth()))));
                    heights += (ArrayExtension.get(cvs, i));
                }
            }
            // The summed cvs heights are taken off the height before the circle is fitted.
            var rectangle2 = rectangle1.clone();
            rectangle2.height -= heights;
            var point = DrawingFactory.buildPoint(rectangle2.left + rectangle2.width / 2, rectangle2.top + rectangle2.height / 2);
            // For example, a 400 by 300 area with _radius 0.8 gives 300 * 0.5 * 0.8 = 120, which
            // the half-unit trim below turns into 119.5. Radii under 1 are not trimmed.
            double d = System.Math.Min(rectangle2.width, rectangle2.height) * 0.5 * _radius;
            if (d >= 1)
            {
                d -= 0.5;
            }
            // Names are used as they stand: firstHorizontalAxisView is the first vertical axis and
            // firstVerticalAxisView is the first horizontal axis. Each one's scale maps the other
            // kind's origins.
            var firstHorizontalAxisView = ArrayExtension.get(verticalAxisViews, 0);
            var firstVerticalAxisView = ArrayExtension.get(horizontalAxisViews, 0);
            foreach (var a in verticalAxisViews)
            {
                _configCircularAxisView(a, a._startAngle(), a._sweep);
            }
            foreach (var a in horizontalAxisViews)
            {
                // The inner radius is a fraction of d. With d 119.5 and _innerRadius 0.25, the
                // range is [29.875, 119.5].
                _configRadialAxisView(a, a._innerRadius * d, d);
            }
            if (firstVerticalAxisView != null)
            {
                // A missing minimum or maximum counts as 0.
                var min = firstVerticalAxisView._scaleModel._minimum != null ? firstVerticalAxisView._scaleModel._minimum.Value : 0;
                var max = firstVerticalAxisView._scaleModel._maximum != null ? firstVerticalAxisView._scaleModel._maximum.Value : 0;

                foreach (var eVAV in verticalAxisViews)
                {
                    var value = eVAV._getAcutalOrigin();
                    if (value != null)
                    {
                        // Origins outside min..max are skipped, and that axis gets no origin
                        // radius here.
                        if (value >= min && value <= max)
                        {
                            // This relies on the radius range set just above, so the range loops
                            // must run before this block.
                            var originRadius = firstVerticalAxisView._scaleModel._value(value + (firstVerticalAxisView != null ? firstVerticalAxisView._getRadiusOffset() : 0));
                            eVAV._setOriginRadius(originRadius);
                        }
                    }
                }
            }
            if (firstHorizontalAxisView != null)
            {
                var min = firstHorizontalAxisView._scaleModel._minimum != null ? firstHorizontalAxisView._scaleModel._minimum.Value : 0;
                var max = firstHorizontalAxisView._scaleModel._maximum != null ? firstHorizontalAxisView._scaleModel._maximum.Value : 0;

                foreach (var eRV in horizontalAxisViews)
                {
                    var value = eRV._getAcutalOrigin();
                    if (value != null)
                    {
                        if (value >= min && value <= max)
                        {
                            // This maps through the angle range set by the earlier vertical-axis
                            // loop.
                            var originAngle = firstHorizontalAxisView._scaleModel._value((value));
                            eRV._setOriginAngle(originAngle);
                        }
                    }
                }
            }
            // hVAVRect is shared and mutated, because each vertical axis layout adds its cvs
            // height back.
            var hVAVRect = rectangle2.clone();
            var verticalAxisRadiusCount = 0.0;
            for (var i = 0; i < verticalAxisViews.Count; i += 1)
            {
                // Each vertical axis gets d plus the hvsl heights of the axes before it. With hvsl
                // [20, 15] and d 119.5, the radii are 119.5 and 139.5.
                verticalAxisRadiusCount = _layoutVerticalAxisView(ArrayExtension.get(verticalAxisViews, i), render, context, hVAVRect, (d) + verticalAxisRadiusCount, point, verticalAxisRadiusCount, (ArrayExtension.get(hvsl, i)), (ArrayExtension.get(cvs, i)));
            }
            foreach (var av in horizontalAxisViews)
            {
                if (av.position != AxisPosition.None)
                {
                    // The measuring width is half the area height plus half of d, and the
                    // measuring height is half the area width.
                    var size = DrawingFactory.buildSize(rectangle2.height * 0.5 + d * 0.5, rectangle2.width * 0.5);
                    av._measure(render, size);
                }
                _configRadialAxisView(av, render, context, hVAVRect, d, point);
            }
            // The result is the square that bounds the circle, with side 2d.
            return new _CoordinateSystemLayoutResult(DrawingFactory.buildRectangle(point.x - d, point.y - d, d * 2, d * 2), null);
        }
        private void _configCircularAxisView(IRadialAxisView a, double b, double c)
        {
            // The range runs from the start to the start plus the sweep. For example, a start of
            // 90 and a sweep of 360 give [90, 450].
            a._scaleModel._setRange(new List<double>()
            {
                b,
                b + c
            });
        }
        private void _configRadialAxisView(IRadialAxisView a, double b, double c)
        {
            a._scaleModel._setRange(new List<double>()
            {
                b,
                c
            });
        }
        private void _configRadialAxisView(IRadialAxisView a, IRender b, IRenderContext c, IRectangle d, double e, IPoint f)
        {
            // The radius and center must be set before _layout. The title is then laid out in the
            // same rectangle.
            a._radius = e;
            a._cx = f.x;
            a._cy = f.y;
            a._layout(b, d, c);
            var parda = a._titleView();
            if (parda != null)
            {
                parda._layout(b, d, c);
            }
        }

        protected double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
        {
            // This repeats the range set earlier in the layout pass. The returned running total
            // must be fed back by the caller so the next axis sits further out.
            _configCircularAxisView(axisView, axisView._startAngle(), axisView._sweep);
            verticalAxisRadiusCount += verticalAxisHeight;
            _configRadialAxisView(axisView, render, context, coordinateSystemRect, radius, center);
            coordinateSystemRect.height += verticalAxisTitleHeight;
            return verticalAxisRadiusCount;
        }
    }
}
