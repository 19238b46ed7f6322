/*
 * Builds the background shape drawn behind one point of an XY symbol series on a Cartesian plot.
 * Horizontally it spans half the plot's minimum distance between dimension values on each side of
 * the point's x scale value, clamped to the x axis range. Vertically it covers the whole y axis
 * range, or a one-unit band around the point when the y scale is ordinal. With swapped axes these
 * extents trade screen directions.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolCartesianPointBackgroundLayoutPolicy
        : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _XySymbolCartesianPointBackgroundLayoutPolicy _defaultPolicy =
            new _XySymbolCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var plotView = groupView._getCartesianPlotView();
            var xAxisView = groupView._xAxisView();
            var yAxisView = groupView._yAxisView();

            // Falls back to 1 when the plot reports no distance, so an x value of 3 spans 2.5 to
            // 3.5.
            var distance = (plotView._minDistanceInDimensionValues()) ?? (1);
            var scaleValueX = groupView._getXScaleValue(pointView) ?? (0);

            var minimum = yAxisView._scaleModel._minimum;
            var maximum = yAxisView._scaleModel._maximum;
            // On an ordinal y scale the band is centered on the point's category, so category 2
            // covers 1.5 to 2.5, still kept within the axis minimum and maximum.
            if (yAxisView._scaleModel._scale is IOrdinalAxisScale)
            {
                var yScaleValue = groupView._getYScaleValue(pointView).upperY;
                if (yScaleValue != null && !double.IsNaN(yScaleValue.Value))
                {
                    minimum = GrapeCity.DataVisualization.TypeScript.Math.max(yScaleValue - 0.5, minimum);
                    maximum = GrapeCity.DataVisualization.TypeScript.Math.min(yScaleValue + 0.5, maximum);
                }
            }

            var valueTop = yAxisView._scaleModel._value(minimum);
            var valueBottom = yAxisView._scaleModel._value(maximum);
            var valueMinX = xAxisView._scaleModel._value(
    GrapeCity.DataVisualization.TypeScript.Math.max(scaleValueX - (distance) * (0.5), xAxisView._scaleModel._minimum));
            var valueMaxX = xAxisView._scaleModel._value(
    GrapeCity.DataVisualization.TypeScript.Math.min(scaleValueX + (distance) * (0.5), xAxisView._scaleModel._maximum));

            double left = 0;
            double right = 0;
            double top = 0;
            double bottom = 0;

            // With swapped axes the y axis runs horizontally, so y positions become left and
            // right. Any position that maps to null stays 0.
            if (plotView._isSwapedAxes())
            {
                left = valueTop ?? left;
                right = valueBottom ?? right;
                top = valueMinX ?? top;
                bottom = valueMaxX ?? bottom;
            }
            else
            {
                left = valueMinX ?? left;
                right = valueMaxX ?? right;
                top = valueTop ?? top;
                bottom = valueBottom ?? bottom;
            }

            // The absolute values and midpoint keep the width and height positive whichever edge
            // maps higher: left 80 and right 20 give x 20 and width 60.
            var width = System.Math.Abs(left - right);
            var height = System.Math.Abs(bottom - top);

            var x = (left + right) / 2 - width / 2;
            var y = (top + bottom) / 2 - height / 2;

            var borderRadius = pointView._getStyleBorderRadius();
            IPath shapePath = _PathUtility._buildRectangleWithBorderRadius(x, y, width, height, borderRadius);
            // Without a path from the rounded-corner builder, a plain rectangle with the same
            // bounds and style is returned.
            if (shapePath != null)
                return new _PathGraphicsShape(
                    shapePath, PathFillType.Winding, LineCap.Butt,
                    LineJoin.Miter, _buildStyle(pointView));

            return new _RectangleGraphicsShape(x, y, width, height, _buildStyle(pointView));
        }
    }
}
