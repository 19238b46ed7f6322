/*
 * Lays out a point's background on a radial plot as a donut segment centered on the y-axis view's
 * _cx and _cy. The x band around the point becomes a radius range normally, or an angle range when
 * axes are swapped. A rounded path is preferred, with a plain donut shape as fallback.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RadialCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _RadialCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _RadialCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var plotView = groupView._getCartesianPlotView();
            var xAxisView = groupView._xAxisView();
            var yAxisView = groupView._yAxisView();

            // Both axis views must be radial; otherwise no background is produced and null is
            // returned.
            if (!(xAxisView is IRadialAxisView) || !(yAxisView is IRadialAxisView))
            {
                return null;
            }

            var radialAxisView = xAxisView as IRadialAxisView;
            var r1 = yAxisView as IRadialAxisView;
            var cx = r1._cx;
            var cy = r1._cy;

            var minDistanceInDimensionValues = plotView._minDistanceInDimensionValues();
            // The band width in dimension values is the plot's smallest gap between dimension
            // values, or 1 when it is null.
            var xDimensionValue = minDistanceInDimensionValues ?? 1;

            var xScaleValue = groupView._getXScaleValue(pointView);
            var xAxisOrgPosition = xScaleValue ?? 0;

            double xOrg1 = 0, xOrg2 = 0, radius = 0, radius2 = 0, startAngle = 0, endAngle = 0;
            // Swapped axes: the y scale's minimum and maximum give the inner and outer radii,
            // while the clamped x band maps to angles; the last angle argument receives the angle
            // difference, not an end angle.
            if (plotView._isSwapedAxes())
            {
                var r1MinValue = yAxisView._scaleModel._value(yAxisView._scaleModel._minimum);
                var r1MaxValue = yAxisView._scaleModel._value(yAxisView._scaleModel._maximum);
                var radiusMin = xAxisView._scaleModel._value(Math.max(new double?[] { xAxisOrgPosition - xDimensionValue * 0.5, xAxisView._scaleModel._minimum }));
                var radiusMax = xAxisView._scaleModel._value(Math.min(new double?[] { xAxisOrgPosition + xDimensionValue * 0.5, xAxisView._scaleModel._maximum }));

                radius = r1MaxValue ?? radius;
                radius2 = r1MinValue ?? radius2;
                xOrg1 = radiusMin ?? xOrg1;
                xOrg2 = radiusMax ?? xOrg2;

                startAngle = xOrg1;
                endAngle = xOrg2 - xOrg1;
            }
            else
            {
                // Normal case: the x band, shifted by the radius offset and clamped to the axis
                // range, maps to inner and outer radii; position 3, offset 0 and distance 1 give
                // 2.5 to 3.5. The angles cover the y axis's full sweep.
                var offset = radialAxisView._getRadiusOffset();
                var innerR = xAxisView._scaleModel._value(Math.max(new double?[] { xAxisOrgPosition + offset - xDimensionValue * 0.5, xAxisView._scaleModel._minimum }));
                var outerR = xAxisView._scaleModel._value(Math.min(new double?[] { xAxisOrgPosition + offset + xDimensionValue * 0.5, xAxisView._scaleModel._maximum }));

                radius = outerR ?? radius;
                radius2 = innerR ?? radius2;
                startAngle = r1._startAngle();
                endAngle = r1._sweep;
            }

            var borderRadiusOption = pointView._getStyleBorderRadius();
            var path = _PathUtility._buildDonutSegmentWithBorderRadius(cx, cy, radius, radius2, startAngle, endAngle, borderRadiusOption);
            // A null path falls back to the plain donut shape below, with the same geometry and
            // style.
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView), null, null);
            }

            return new _DonutGraphicsShape(cx, cy, radius, radius2, startAngle, endAngle, _buildStyle(pointView), null, null);
        }
    }
}
