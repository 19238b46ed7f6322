/*
 * Lays out one point of an equal-width bar funnel as a band centred a tenth of the way up the
 * value axis, with a half-height of a tenth of the point's own span. It first finds the point view
 * just before it in the plot's point order. When that bar is visible, the left edge takes that
 * bar's height instead of this one's, so each band tapers from the previous bar to the current
 * one. Corners are converted to pixels through the axis scales, and the finished view is added to
 * the plot's visual views.
 */
using System.Collections.Immutable;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EqualBarFunnelCartesianPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData {
        public _EqualBarFunnelCartesianPointView(TOwnerView ownreView, TData data, int index)
          : base(ownreView, data, index) {
        }
        protected override double _getBarWidth() {
            return (_getPlotView() as IBarCartesianPlotView)._barWidth();
        }
        protected override void _layoutContent(IRender render, IRenderContext context) {
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();

            IBarCartesianPointView lastBarView = null;

            // Walks the plot's point views up to this one, keeping the view just before it. The
            // cast gives null for a view that is not a bar point view, and for the first point
            // lastBarView stays null.
            foreach (var pointView in _getCartesianPlotView()._getCartesianPointViews()) {
                if (pointView == this) {
                    break;
                } 
                lastBarView = pointView as IBarCartesianPointView;
            }

            var xDomain = _getXDomainValues();
            var yDomain = _getYDomainValues();

            if (xDomain._min != null && xDomain._max != null
                && yDomain._min != null && yDomain._max != null
                && !(Functions.isNaN(xDomain._min) || Functions.isNaN(xDomain._max) || Functions.isNaN(yDomain._min) || Functions.isNaN(yDomain._max))) {

                var xMin = _NativeExtension._toNonNullNumber(xDomain._min);
                var xMax = _NativeExtension._toNonNullNumber(xDomain._max);
                var yMin = _NativeExtension._toNonNullNumber(yDomain._min);
                var yMax = _NativeExtension._toNonNullNumber(yDomain._max);

                _setXPos(xMin + (xMax - xMin) / 2);

                var groupView = _getCartesianGroupView();
                var xAxisView = groupView._xAxisView();
                var yAxisView = groupView._yAxisView();
                var xAxisScale = xAxisView._scaleModel;
                var yAxisScale = yAxisView._scaleModel;

                double yAxisMax = _NativeExtension._toNonNullNumber(yAxisView._scaleModel._maximum);
                double yAxisMin = _NativeExtension._toNonNullNumber(yAxisView._scaleModel._minimum);

                // The centre line is the same for every band; an axis from 0 to 100 puts it at 10.
                var length = (yAxisMax - yAxisMin) * 0.1 + yAxisMin;
                // This is the band's half-height; a span of 50 gives 5, so the band runs from 5 to
                // 15.
                var snow = (yMax - yMin) * 0.1;

                if (snow > 0) {
                    var yAxisOver = length + snow;
                    var yAxisUnder = length - snow;

                    var topY = yAxisScale._value(yAxisOver).Value;
                    var bottomY = yAxisScale._value(yAxisUnder).Value;
                    // The left edges start at this band's own height, which gives a rectangle when
                    // there is no visible previous bar.
                    var afterTopY = topY;
                    var afterBottomY = bottomY;

                    if (lastBarView != null && lastBarView._isVisible()) {
                        var yDomainValues = lastBarView._getYDomainValues();
                        var lastYMax = _NativeExtension._toNonNullNumber(yDomainValues._max);
                        var lastYMin = _NativeExtension._toNonNullNumber(yDomainValues._min);

                        // The previous bar's edges use the same centre and tenth scale. With a
                        // previous span of 80, the left side runs from 2 to 18 while the right
                        // side runs from 5 to 15.
                        var lastTop = length + (lastYMax - lastYMin) * 0.1;
                        var lastBottom = length - (lastYMax - lastYMin) * 0.1;
                        double? lastTopY = yAxisScale._value(lastTop);
                        double? lastBottomY = yAxisScale._value(lastBottom);

                        afterTopY = _NativeExtension._toNonNullNumber(lastTopY);
                        afterBottomY = _NativeExtension._toNonNullNumber(lastBottomY);
                    }

                    var yAxisX1 = xAxisScale._value(xMax).Value;
                    var yAxisX2 = xAxisScale._value(xMin).Value;
                    var xOffset = _getXOffset(groupView, (yAxisX1) - (yAxisX2));

                    var yOffset = _getYOffset(groupView);

                    // Only the left corners use the previous bar's height; the right corners
                    // always use this point's own top and bottom.
                    var _topLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(afterTopY + yOffset, yAxisX2 + xOffset) : DrawingFactory.buildPoint(yAxisX2 + xOffset, afterTopY + yOffset);
                    var _topRight = this._getSwapAxes() ? DrawingFactory.buildPoint(topY + yOffset, yAxisX1 + xOffset) : DrawingFactory.buildPoint(yAxisX1 + xOffset, topY + yOffset);

                    var _bottomLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(afterBottomY + yOffset, yAxisX2 + xOffset) : DrawingFactory.buildPoint(yAxisX2 + xOffset, afterBottomY + yOffset);
                    var _bottomRight = this._getSwapAxes() ? DrawingFactory.buildPoint(bottomY + yOffset, yAxisX1 + xOffset) : DrawingFactory.buildPoint(yAxisX1 + xOffset, bottomY + yOffset);

                    this._topLeft = _topLeft;
                    this._topRight = _topRight;
                    // Neck corners copy the top corners, so the shape has no separate neck
                    // section.
                    this._neckLeft = _topLeft;
                    this._neckRight = _topRight;
                    this._bottomLeft = _bottomLeft;
                    this._bottomRight = _bottomRight;

                    _afterShapeChanged();
                    _refresh();
                    groupView._getCartesianPlotView()._visualViews.push(this);

                    _visible = true;

                    return;
                }

                // A zero span leaves the point visible, but it gets no new corners and is not
                // added to the plot's visual views. A negative span falls through and hides the
                // point.
                if (snow == 0) {
                    _visible = true;

                    return;
                }
            }

            _visible = false;
        }

        public override bool _isBaseLinePoint() {
            return false;
        }
    }
}
