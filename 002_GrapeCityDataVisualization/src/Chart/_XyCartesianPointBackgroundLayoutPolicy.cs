/*
 * Lays out a point's background on an x-y cartesian plot as a rectangle spanning the full y scale
 * and an x band around the point. The two directions are exchanged when the plot's axes are
 * swapped. A rounded path is preferred over a plain rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _XyCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _XyCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var plotView = groupView._getCartesianPlotView();
            var xAxisView = groupView._xAxisView();
            var yAxisView = groupView._yAxisView();

            var minDistanceInDimensionValues = plotView._minDistanceInDimensionValues();
            // The band width is the smallest distance between dimension values, or 1. Position 4
            // with distance 2 gives 3 to 5, clamped to the x axis minimum and maximum.
            var xDimensionValue = minDistanceInDimensionValues ?? 1;
            var xScaleValue = groupView._getXScaleValue(pointView);
            var xAxisOrgPosition = xScaleValue ?? 0;

            var y1 = yAxisView._scaleModel._value(yAxisView._scaleModel._minimum);
            var y2 = yAxisView._scaleModel._value(yAxisView._scaleModel._maximum);
            var xMin = xAxisView._scaleModel._value(Math.max(new double?[] { xAxisOrgPosition - xDimensionValue * 0.5, xAxisView._scaleModel._minimum }));
            var xMax = xAxisView._scaleModel._value(Math.min(new double?[] { xAxisOrgPosition + xDimensionValue * 0.5, xAxisView._scaleModel._maximum }));

            double x1 = 0, x2 = 0, yStart = 0, yEnd = 0;
            // With swapped axes the y extent runs horizontally and the x band runs vertically; any
            // null scaled value stays 0.
            if (plotView._isSwapedAxes())
            {
                x1 = y1 ?? x1;
                x2 = y2 ?? x2;
                yStart = xMin ?? yStart;
                yEnd = xMax ?? yEnd;
            }
            else
            {
                x1 = xMin ?? x1;
                x2 = xMax ?? x2;
                yStart = y1 ?? yStart;
                yEnd = y2 ?? yEnd;
            }

            // Absolute sizes and the midpoint minus half the size give the lower corner whichever
            // end scaled higher; 80 and 20 give width 60 starting at 20.
            var width = Math.abs(x2 - x1);
            var height = Math.abs(yEnd - yStart);
            var xOrg = (x1 + x2) / 2 - width / 2;
            var y = (yStart + yEnd) / 2 - height / 2;
            var borderRadiusOption = pointView._getStyleBorderRadius();
            var path = _PathUtility._buildRectangleWithBorderRadius(xOrg, y, width, height, borderRadiusOption);
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView), null, null);
            }

            return new _RectangleGraphicsShape(xOrg, y, width, height, _buildStyle(pointView), null, null);
        }
    }
}
