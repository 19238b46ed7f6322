/*
 * Lays out the background shape drawn behind one cartesian data point, with separate policies for
 * radial plots, text plots and ordinary XY plots. Each policy exposes a shared _defaultPolicy
 * instance and overrides _layoutBackground. That override builds a band around the point's x scale
 * value that reaches 0.3 units to each side, clamps the band to the x axis range, maps its ends
 * through _scaleModel._value, and pairs it with the extent of the other dimension. It then asks
 * _PathUtility for a path rounded by the point's border radius and falls back to a plain shape
 * when none is returned. Null scale values become 0, and a missing minimum spacing becomes 1.
 */
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;
namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        /// <summary>
        /// A single shared instance; the override below takes all its input from the point view
        /// passed in.
        /// </summary>
        public static readonly _RadialCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _RadialCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            //处理雷达图和带x轴的极坐标雷达图
            var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var cartisianPlotView = cartesianGroupView._getCartesianPlotView();
            var xAxisView = cartesianGroupView._xAxisView();
            var yAxisView = cartesianGroupView._yAxisView();

            // Both axes must be radial views; otherwise no background is laid out and null is
            // returned.
            if (!(xAxisView is IRadialAxisView radialAxisViewX) || !(yAxisView is IRadialAxisView radialAxisViewY))
            {
                return null;
            }

            // The ring's centre is read from the y axis view only.
            double cx = radialAxisViewY._cx;
            double cy = radialAxisViewY._cy;

            var minDistanceInXValues = cartisianPlotView._minDistanceInDimensionValues();

            // Without a known minimum spacing between x values, 1 is assumed. With spacing 2 and
            // centre 3, the band runs from 2.4 to 3.6 before clamping.
            var minDistanceInXValuesScaleValue = minDistanceInXValues ?? 1;
            var xCenterScaleValue = cartesianGroupView._getXScaleValue(pointView);
            // A point with no x scale value is placed at 0.
            var xCenterScaleValueNotNull = xCenterScaleValue ?? 0;

            double innerRadius, outerRadius, startAngle, sweep;

            if (pointView._getSwapAxes())
            {
                // Despite the local names, the mapped maximum (xDomain) becomes the inner radius
                // and the mapped minimum (yDomain) becomes the outer radius.
                var yDomain = yAxisView._scaleModel._value(yAxisView._scaleModel._minimum);
                var xDomain = yAxisView._scaleModel._value(yAxisView._scaleModel._maximum);

                // Clamping keeps the band inside the axis range. With an axis minimum of 2.5, a
                // lower end of 2.4 becomes 2.5, so points at the edge get a narrower band.
                var rangeInner = xAxisView._scaleModel._value(Math.max(
                    xCenterScaleValueNotNull - minDistanceInXValuesScaleValue * 0.3,
                    xAxisView._scaleModel._minimum));
                var rangeOuter = xAxisView._scaleModel._value(Math.min(
                    xCenterScaleValueNotNull + minDistanceInXValuesScaleValue * 0.3,
                    xAxisView._scaleModel._maximum));

                innerRadius = xDomain ?? 0;
                outerRadius = yDomain ?? 0;
                startAngle = rangeInner ?? 0;
                // With swapping, x is angular. The band's two mapped ends become the start
                // angle and the sweep.
                sweep = (rangeOuter ?? 0) - startAngle;
            }
            else
            {
                // Without swapping, x is radial: the radius offset shifts the band centre before it
                // is widened and clamped.
                var rangeInner = xAxisView._scaleModel._value(Math.max(
                    xCenterScaleValueNotNull + radialAxisViewX._getRadiusOffset() - minDistanceInXValuesScaleValue * 0.3,
                    xAxisView._scaleModel._minimum));
                var rangeOuter = xAxisView._scaleModel._value(Math.min(
                    xCenterScaleValueNotNull + radialAxisViewX._getRadiusOffset() + minDistanceInXValuesScaleValue * 0.3,
                    xAxisView._scaleModel._maximum));

                // The band's mapped upper end is the inner radius and its lower end is the outer
                // radius. The ring spans the y axis' full start angle and sweep.
                innerRadius = rangeOuter ?? 0;
                outerRadius = rangeInner ?? 0;

                startAngle = radialAxisViewY._startAngle();
                sweep = radialAxisViewY._sweep;
            }

            var borderRadius = pointView._getStyleBorderRadius();
            // When _PathUtility returns no path for this border radius, an unrounded donut with
            // the same geometry and style is returned instead.
            var path = _PathUtility._buildDonutSegmentWithBorderRadius(cx, cy, innerRadius, outerRadius, startAngle, sweep, borderRadius);
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.NonZero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView));
            }

            return new _DonutGraphicsShape(cx, cy, innerRadius, outerRadius, startAngle, sweep, _buildStyle(pointView));
        }
    }

    public class _TextCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _TextCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _TextCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            // Only text plot views supply a background rectangle; any other plot gets null.
            if (!(pointView._getPlotView() is ITextCartesianPlotView textPlotView))
            {
                return null;
            }

            var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var xAxisView = cartesianGroupView._xAxisView();

            var textBox = textPlotView._getBackgroundRectangle();

            var xCenterScaleValue = cartesianGroupView._getXScaleValue(pointView);
            var xCenterScaleValueNotNull = xCenterScaleValue ?? 0;

            // Here the half-width is a fixed 0.3 scale units, not scaled by the minimum spacing.
            // Both ends are still clamped to the x axis range.
            var yDomainValue = xAxisView._scaleModel._value(Math.max(
                xCenterScaleValueNotNull - 0.3,
                xAxisView._scaleModel._minimum));
            var yDomainMostValue = xAxisView._scaleModel._value(Math.min(
                xCenterScaleValueNotNull + 0.3,
                xAxisView._scaleModel._maximum));

            double yDomain = yDomainValue ?? 0;
            double yDomainMost = yDomainMostValue ?? 0;

            // The extent is the absolute distance and the position is the midpoint minus half of
            // it, which is the smaller end whatever the mapping direction. Ends 40 and 10 give an
            // extent of 30 and a position of 10.
            var textHeight = Math.abs(yDomain - yDomainMost);
            var y = (yDomain + yDomainMost) / 2 - textHeight / 2;

            var borderRadius = pointView._getStyleBorderRadius();
            // The x-axis band fills the first position and extent arguments, the ones the XY
            // policy fills with x and width. The text box's top and height fill the second pair.
            var path = _PathUtility._buildRectangleWithBorderRadius(y, textBox.top, textHeight, textBox.height, borderRadius);
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.NonZero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView));
            }
            else
            {
                return new _RectangleGraphicsShape(y, textBox.top, textHeight, textBox.height, _buildStyle(pointView));
            }
        }
    }

    public class _XyCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _XyCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _XyCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var cartisianPlotView = cartesianGroupView._getCartesianPlotView();
            var xAxisView = cartesianGroupView._xAxisView();
            var yAxisView = cartesianGroupView._yAxisView();

            var minDistanceInXValues = cartisianPlotView._minDistanceInDimensionValues();
            // As in the radial policy, spacing defaults to 1 and the centre defaults to 0.
            var minDistanceInXValuesScaleValue = minDistanceInXValues ?? 1;
            var xCenterScaleValue = cartesianGroupView._getXScaleValue(pointView);
            var xCenterScaleValueNotNull = xCenterScaleValue ?? 0;

            // The full extent of the y axis, mapped at its minimum and maximum.
            var y0 = yAxisView._scaleModel._value(yAxisView._scaleModel._minimum);
            var y1 = yAxisView._scaleModel._value(yAxisView._scaleModel._maximum);

            var rangeInner = xAxisView._scaleModel._value(Math.max(
                xCenterScaleValueNotNull - minDistanceInXValuesScaleValue * 0.3,
                xAxisView._scaleModel._minimum));
            var rangeOuter = xAxisView._scaleModel._value(Math.min(
                xCenterScaleValueNotNull + minDistanceInXValuesScaleValue * 0.3,
                xAxisView._scaleModel._maximum));

            // Coordinates start at 0, so any mapped value that is null leaves 0 in its place.
            double x0 = 0, x1 = 0, y2 = 0, y3 = 0;

            var borderRadius = pointView._getStyleBorderRadius();
            if (pointView._getSwapAxes())
            {
                // With swapping, the y scale gives the first (horizontal) pair and the x band the
                // second. Without swapping they are exchanged.
                x0 = y0 != null ? (double)y0 : x0;
                x1 = y1 != null ? (double)y1 : x1;
                y2 = rangeInner != null ? (double)rangeInner : y2;
                y3 = rangeOuter != null ? (double)rangeOuter : y3;
            }
            else
            {
                x0 = rangeInner != null ? (double)rangeInner : x0;
                x1 = rangeOuter != null ? (double)rangeOuter : x1;
                y2 = y0 != null ? (double)y0 : y2;
                y3 = y1 != null ? (double)y1 : y3;
            }

            // Taking the absolute difference and the midpoint makes x the smaller of x0 and x1, so
            // a reversed axis still gives a positive width. Values 50 and 20 give width 30 and x
            // 20.
            var textWidth = Math.abs(x1 - x0);

            var x = (x0 + x1) / 2 - textWidth / 2;

            var textHeight = Math.abs(y3 - y2);
            var y = (y2 + y3) / 2 - textHeight / 2;

            // A rounded path is used when _PathUtility builds one; otherwise a plain rectangle
            // with the same bounds and style is returned.
            var path = _PathUtility._buildRectangleWithBorderRadius(x, y, textWidth, textHeight, borderRadius);
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.NonZero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView));
            }
            else
            {
                return new _RectangleGraphicsShape(x, y, textWidth, textHeight, _buildStyle(pointView));
            }
        }
    }
}
