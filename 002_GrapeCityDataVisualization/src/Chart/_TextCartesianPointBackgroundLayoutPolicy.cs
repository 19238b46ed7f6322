/*
 * Lays out a point's background on a text plot as a column one x-unit wide, spanning the plot's
 * background rectangle vertically, drawn as a rounded path or as a plain rectangle.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPointBackgroundLayoutPolicy : _BaseCartesianPointBackgroundLayoutPolicy
    {
        public static readonly _TextCartesianPointBackgroundLayoutPolicy _defaultPolicy = new _TextCartesianPointBackgroundLayoutPolicy();

        public override IGraphicsShape _layoutBackground(ICartesianPointView pointView)
        {
            // Only text plot views supply the background rectangle, so any other plot view yields
            // null.
            if (!(pointView._getPlotView() is ITextCartesianPlotView))
            {
                return null;
            }

            var plotView = pointView._getPlotView() as ITextCartesianPlotView;
            var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
            var xAxisView = groupView._xAxisView();
            var background = plotView._getBackgroundRectangle();

            var xScaleValue = groupView._getXScaleValue(pointView);
            var xAxisOrgPosition = xScaleValue ?? 0;
            // Uses a fixed half-width of 0.5 around the point's x position, clamped to the axis
            // range; position 2 gives 1.5 to 2.5. A null scaled value becomes 0.
            var xMin = xAxisView._scaleModel._value(Math.max(new double?[] { xAxisOrgPosition - 0.5, xAxisView._scaleModel._minimum })) ?? 0;
            var xMax = xAxisView._scaleModel._value(Math.min(new double?[] { xAxisOrgPosition + 0.5, xAxisView._scaleModel._maximum })) ?? 0;
            var width = Math.abs(xMax - xMin);
            // This equals the smaller of xMin and xMax, so the column is placed correctly even
            // when the scale maps the ends in reverse order.
            var x = (xMin + xMax) / 2 - width / 2;

            var borderRadiusOption = pointView._getStyleBorderRadius();
            var path = _PathUtility._buildRectangleWithBorderRadius(x, background.top, width, background.height, borderRadiusOption);
            if (path != null)
            {
                return new _PathGraphicsShape(path, PathFillType.Nonzero, LineCap.Butt, LineJoin.Miter, _buildStyle(pointView), null, null);
            }

            return new _RectangleGraphicsShape(x, background.top, width, background.height, _buildStyle(pointView), null, null);
        }
    }
}
