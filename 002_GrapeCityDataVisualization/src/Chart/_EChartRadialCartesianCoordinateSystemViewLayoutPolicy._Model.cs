/*
 * Lays out a radial chart's coordinate system inside a given rectangle. It first measures the axes
 * from the vertical-axis list and shrinks the available height by their measured heights. It then
 * derives a center point and a radius from what remains and sets scale ranges: angles for the
 * vertical-list axes and radii for the horizontal-list axes. Next it maps each axis origin through
 * the other list's first axis, and finally lays out every axis and its title around the center.
 * The per-axis heights from the first pass and the radius are shared across these steps, and the
 * result is a square built from the center and radius.
 */
using System.Collections.Generic;
using System;
using static GrapeCity.DataVisualization.TypeScript.BuiltIn;
using static GrapeCity.DataVisualization.TypeScript.Math;
using static GrapeCity.DataVisualization.TypeScript.ArrayExtension;
using static GrapeCity.DataVisualization.TypeScript.SetExtension;
using static GrapeCity.DataVisualization.TypeScript.MapExtension;
using static GrapeCity.DataVisualization.TypeScript.StringExtension;
using static GrapeCity.DataVisualization.TypeScript.DateExtension;
using static GrapeCity.DataVisualization.TypeScript.RegexExtension;
using static GrapeCity.DataVisualization.TypeScript.Global;
using static GrapeCity.DataVisualization.TypeScript.Decimal;
using static GrapeCity.DataVisualization.TypeScript.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Pair;



namespace GrapeCity.DataVisualization.Chart
{
    public class _EChartRadialCartesianCoordinateSystemViewLayoutPolicy : _BaseCoordinateSystemViewLayoutPolicy<IRadialCartesianCoordinateSystemView>
    {
        /// <summary>
        /// Multiplies the radius derived from the layout rectangle; it is set only by the
        /// constructor.
        /// </summary>
        private double _radiusRatio;

        public _EChartRadialCartesianCoordinateSystemViewLayoutPolicy(double radius) : base()
        {
            this._radiusRatio = radius;
        }

        /// <summary>
        /// Accepts a view only when it implements both the cartesian and the radial cartesian
        /// interfaces; any other view yields null.
        /// </summary>
        protected override IRadialCartesianCoordinateSystemView _convertCoordinateSystemView(ICoordinateSystemView view)
        {
            if (view is ICartesianCoordinateSystemView && view is IRadialCartesianCoordinateSystemView)
            {
                return view as IRadialCartesianCoordinateSystemView;
            }
            return null;
        }

        protected override ICoordinateSystemLayoutResult _layoutCoordinateSystemView(IRadialCartesianCoordinateSystemView coordinateSystemView, IRender render, IRenderContext context, IRectangle rectangle)
        {
            IPoint v;

            double radius;

            ISize size;

            // Without horizontal scrolling the span count is 1, so the axis rectangle keeps the
            // full width. With a view size of 3, a 600-wide rectangle becomes 200 wide.
            double spanCount = (coordinateSystemView._horizontalCanScroll() ? coordinateSystemView._getHorizontalViewSize() : 1);

            double rowSpanCount = (coordinateSystemView._verticalCanScroll() ? coordinateSystemView._getVerticalViewSize() : 1);

            // Axes from the horizontal list get radius ranges below, while those from the vertical
            // list get angle ranges; both lists keep only axes whose scale model has a scale.
            var axes = coordinateSystemView._getHorizontalAxisViews().filter(a => a._scaleModel._hasScale()).asArray<IRadialAxisView>();

            var alwaysShowAxes = coordinateSystemView._getVerticalAxisViews().filter(a => a._scaleModel._hasScale()).asArray<IRadialAxisView>();

            var axisRc = DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width / spanCount, rectangle.height / rowSpanCount);

            double alwaysShowAxesTotalHeight = 0.0;
            var alwaysShowAxisHs = new List<double>();
            var alwaysShowAxisTitleHs = new List<double>();
            // Every axis pushes a zero into both lists, so their indexes match alwaysShowAxes. An
            // axis positioned None keeps 0 and adds nothing to the total. Otherwise, a measured
            // height of 40 with a 12 label height and a line width of 1 stores 40 as the title
            // height and 27 as the axis height.
            for (int i = 0; i < alwaysShowAxes.Count; i++)
            {
                var alwaysShowAxis = alwaysShowAxes.@get(i);
                alwaysShowAxisHs.push(0.0);
                alwaysShowAxisTitleHs.push(0.0);
                if (alwaysShowAxis.position != AxisPosition.None)
                {
                    size = DrawingFactory.buildSize(axisRc.width, axisRc.height);
                    size = alwaysShowAxis._measure(render, size)._size;
                    alwaysShowAxisTitleHs[i] += size.height;
                    alwaysShowAxisHs[i] += (size.height - alwaysShowAxis._axisLabelHeight - alwaysShowAxis._getAxisLineWidth());
                    alwaysShowAxesTotalHeight += alwaysShowAxisHs[i];
                }
            }

            var actualRc = axisRc.clone();

            actualRc.height -= alwaysShowAxesTotalHeight;

            v = DrawingFactory.buildPoint(actualRc.left + actualRc.width / dp.d(24), actualRc.top + actualRc.height / dp.d(24));

            // The radius is scaled by the configured ratio and then reduced by a further fixed
            // amount, but only when it reaches 1; smaller radii are kept as they are.
            radius = TypeScript.Math.min(actualRc.width, actualRc.height) * dp.d(27) * _radiusRatio;
            if (radius >= 1)
            {
                radius -= dp.d(27);
            }

            // These first axes are tested for null before they are used to map origins.
            var xAxis = axes.@get(0);
            var yAxis = alwaysShowAxes.@get(0);

            foreach (var axisView in alwaysShowAxes)
            {
                this._updateHorizontalAxisViewOriginParamIfNeedTo(axisView, axisView._startAngle(), axisView._sweep);
            }

            foreach (var axisView in axes)
            {
                // An inner radius ratio of 0.25 with a radius of 100 gives the axis a range of 25
                // to 100.
                this._updateVerticalAxisViewOriginParamIfNeedTo(axisView, axisView._innerRadius * radius, radius);
            }

            // A vertical-list axis gets an origin radius only when its actual origin lies within
            // the first horizontal axis's minimum and maximum, where a missing bound counts as 0.
            // The origin plus that axis's radius offset is mapped through its scale.
            if (xAxis != null)
            {
                var min = _Utility._toNonNullNumber(xAxis._scaleModel._minimum, 0);
                var max = _Utility._toNonNullNumber(xAxis._scaleModel._maximum, 0);
                foreach (var axisView in alwaysShowAxes)
                {
                    var v1 = axisView._getAcutalOrigin();
                    if (!v1.IsNullOrUndefined() &&
                        v1.GetValueOrDefault() >= min &&
                        v1.GetValueOrDefault() <= max)
                    {
                        var v2 = xAxis._scaleModel;
                        var v3 = xAxis != null ? xAxis._getRadiusOffset() : 0;
                        var v4 = v1 + v3;
                        var v5 = v2._value(v4);
                        axisView._setOriginRadius(v5);
                    }
                }
            }
            // Likewise, a horizontal-list axis whose origin lies within the first vertical axis's
            // bounds gets the origin mapped through that axis's scale as its angle.
            if (yAxis != null)
            {
                var min = _Utility._toNonNullNumber(yAxis._scaleModel._minimum, 0);
                var max = _Utility._toNonNullNumber(yAxis._scaleModel._maximum, 0);
                foreach (var axisView in axes)
                {
                    var v1 = axisView._getAcutalOrigin();
                    if (!v1.IsNullOrUndefined() &&
                        v1.GetValueOrDefault() >= min &&
                        v1.GetValueOrDefault() <= max)
                    {
                        var v2 = yAxis._scaleModel._value(v1);
                        axisView._setOriginAngle(v2);
                    }
                }
            }

            // A clone keeps actualRc unchanged while the protected overload grows this rectangle's
            // height. The same object is passed to every axis, so those height additions
            // accumulate across iterations.
            var alwaysShowCoordinateRect = actualRc.clone();
            var alwaysShowMaxContentHeight = 0.0;
            for (int i = 0; i < alwaysShowAxes.Count; i++)
            {
                var alwaysShowAxisView = alwaysShowAxes.@get(i);
                // Each axis is placed at the radius plus the running total returned so far, which
                // puts it outside the ones laid out before it.
                alwaysShowMaxContentHeight = this._layoutVerticalAxisView(alwaysShowAxisView, render, context, alwaysShowCoordinateRect, radius + alwaysShowMaxContentHeight, v, alwaysShowMaxContentHeight, alwaysShowAxisTitleHs.@get(i), alwaysShowAxisHs.@get(i));
            }

            foreach (var axisView in axes)
            {
                if (axisView.position != AxisPosition.None)
                {
                    // Only axes with a position other than None are measured before layout.
                    var v1 = DrawingFactory.buildSize(actualRc.height * dp.d(27) + radius * dp.d(27), actualRc.width * dp.d(27));
                    axisView._measure(render, v1);
                }
                this._layoutVerticalAxisView(axisView, render, context, alwaysShowCoordinateRect, radius, v);
            }

            // The square's side is the radius scaled by the same factor used for the center
            // offset.
            return new _CoordinateSystemLayoutResult(DrawingFactory.buildRectangle(v.x - radius, v.y - radius, radius * dp.d(24), radius * dp.d(24)), null);
        }

        private void _updateHorizontalAxisViewOriginParamIfNeedTo(IRadialAxisView axisView, double startAngle, double sweep)
        {
            axisView._scaleModel._setRange(new List<double>() { startAngle, startAngle + sweep });
        }

        private void _updateVerticalAxisViewOriginParamIfNeedTo(IRadialAxisView axisView, double innerRadius, double radius)
        {
            axisView._scaleModel._setRange(new List<double>() { innerRadius, radius });
        }

        /// <summary>
        /// The radius and center must be written before _layout runs; the title, if present, is
        /// laid out in the same rectangle after its axis.
        /// </summary>
        private void _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle rect, double radius, IPoint center)
        {
            axisView._radius = radius;
            axisView._cx = center.x;
            axisView._cy = center.y;
            axisView._layout(render, rect, context);
            var titleView = axisView._titleView();
            if (titleView != null)
            {
                titleView._layout(render, rect, context);
            }
        }

        /// <summary>
        /// The angle range is reset here, then the caller's rectangle is grown in place by the last
        /// argument before layout. The running total returned grows by the second-to-last argument;
        /// the caller passes the title height list there and the axis height list last.
        /// </summary>
        protected double _layoutVerticalAxisView(IRadialAxisView axisView, IRender render, IRenderContext context, IRectangle coordinateSystemRect, double radius, IPoint center, double verticalAxisRadiusCount, double verticalAxisHeight, double verticalAxisTitleHeight)
        {
            this._updateHorizontalAxisViewOriginParamIfNeedTo(axisView, axisView._startAngle(), axisView._sweep);
            coordinateSystemRect.height += verticalAxisTitleHeight;
            this._layoutVerticalAxisView(axisView, render, context, coordinateSystemRect, radius, center);
            verticalAxisRadiusCount += verticalAxisHeight;

            return verticalAxisRadiusCount;
        }


    }
}
