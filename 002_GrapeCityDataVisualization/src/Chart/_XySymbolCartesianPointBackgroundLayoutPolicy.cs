/*
 * Lays out the background rectangle behind one point of an XY symbol chart. Horizontally it spans
 * half the minimum distance between dimension values on each side of the point's x value, clamped
 * to the x axis range. Vertically it covers the whole y axis range, narrowed to the point's
 * category ±0.5 on an ordinal y scale. Both ranges are mapped through their axis scale models and
 * swapped when the axes are swapped. The result becomes a path shape when a border-radius path is
 * built, and a plain rectangle otherwise.
 */
using System;
using GrapeCity.DataVisualization.Options;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            var plotView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var cartesianPlotView = plotView._getCartesianPlotView();
            var xAxisView = plotView._xAxisView();
            var yAxisView = plotView._yAxisView();
            // With no minimum distance the width is 1; for example, x = 3 then spans 2.5 to 3.5 in
            // data units before clamping.
            var defaultDimensionWidth = cartesianPlotView._minDistanceInDimensionValues() ?? 1;
            var xValue = plotView._getXScaleValue(pointView) ?? 0;
            var valueYMin = yAxisView._scaleModel._minimum;
            var valueYMax = yAxisView._scaleModel._maximum;

            Double? yMin, yMax, xMin, xMax;
            // On an ordinal y scale, a point at category 2 covers 1.5 to 2.5, still kept within
            // the axis minimum and maximum.
            if ((yAxisView._scaleModel._scale) is IOrdinalAxisScale)
            {
                var pointValueY = plotView._getYScaleValue(pointView).upperY;
                if (pointValueY != null && !Double.IsNaN(pointValueY.Value))
                {
                    valueYMin = Math.max(pointValueY - 0.5, valueYMin);
                    valueYMax = Math.min(pointValueY + 0.5, valueYMax);
                }
            }

            yMin = yAxisView._scaleModel._value(valueYMin);
            yMax = yAxisView._scaleModel._value(valueYMax);

            xMin = xAxisView._scaleModel._value(Math.max((xValue - defaultDimensionWidth * 0.5), xAxisView._scaleModel._minimum));
            xMax = xAxisView._scaleModel._value(Math.min((xValue + defaultDimensionWidth * 0.5), xAxisView._scaleModel._maximum));

            // A scale value of null leaves that coordinate at 0.
            double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            if (!pointView._getSwapAxes())
            {
                x1 = xMin != null ? xMin.Value : x1;
                x2 = xMax != null ? xMax.Value : x2;
                y1 = yMin != null ? yMin.Value : y1;
                y2 = yMax != null ? yMax.Value : y2;
            }
            else
            {
                x1 = yMin != null ? yMin.Value : x1;
                x2 = yMax != null ? yMax.Value : x2;
                y1 = xMin != null ? xMin.Value : y1;
                y2 = xMax != null ? xMax.Value : y2;
            }

            // Abs and the midpoint keep the size positive on reversed axes: x1 = 40, x2 = 10 gives
            // width 30 and x = 25 - 15 = 10, the smaller edge.
            var width = Math.abs(x1 - x2);
            var height = Math.abs(y1 - y2);
            var x = (x1 + x2) / 2 - width / 2;
            var y = (y1 + y2) / 2 - height / 2;

            var styleBorderRadius = pointView._getStyleBorderRadius();
            var path = _PathUtility._buildRectangleWithBorderRadius(x, y, width, height, styleBorderRadius);

            if (path != null)
            {
                return new _PathGraphicsShape(path,
                PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView), null, null);
            }
            else
            {
                return new _RectangleGraphicsShape(x, y, width, height,
                   _buildStyle(pointView), null, null);
            }
        }

        /// <summary>
        /// A single shared instance; the layout method keeps no state between calls.
        /// </summary>
        public static readonly _XySymbolCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _XySymbolCartesianPointBackgroundLayoutPolicy();

    }


}
