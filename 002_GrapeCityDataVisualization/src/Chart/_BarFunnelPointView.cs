/*
 * Lays out one funnel point as a band on the category axis. The band is centred on the middle of
 * the value axis and sized against the longest bar in its series. _getYDomainValues supplies each
 * point's lower and upper values. _layoutContent divides the axis range by the widest span among
 * the series' bar point views to get a scale factor, so the longest bar fills the whole axis
 * range. The corners are mapped to pixels through the axis scales, stored with the neck corners
 * equal to the top ones, and the view is added to the plot's visual views.
 */
using System;
using System.Collections.Immutable;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarFunnelPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData>, IBarFunnelPointView, IFunnelPointView, IBarCartesianPointView, ICartesianPointView, IPointView, IView, IQueryInterface, IModelView, IViewWithHitTest, IViewModel, IModel, IHoverView, IAdornerSelectingView, ISelectingView, IIdentityView, ISupportConditionalFormattingRuleView, ISupportLegendColorView, ISupportLegendShapeView, ISupportLegendSizeView, ISupportLegendLightnessView, ISupportLegendBackgroundColorView, ISupportConditionalFormattingRuleActionPropertyAccessor, IAnimationView, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption, GrapeCity.DataVisualization.Options.IWithSelectedStyleOption, IWithContains, GrapeCity.DataVisualization.Options.IWithUnselectedStyleOption, IRectangleView, IBoundingRectangle, ITemplateProxy, ITokenProxy, IIdentifierProxy, ITextFormatProxy, IWithSwapAxes, IWithAxisMode, IGraphicsShapeView, IUpdateAnimationGraphicsShapeView, IAnimationGraphicsShapeView, IScaleAnimationGraphicsShapeView, IPathRippleAnimationGraphicsShapeView, IFunnelGraphicsShape, IGraphicsShape1, IWithStyle, IWithClipping
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition>
        where TData : class, ICartesianPointData {
        public _BarFunnelPointView(TOwnerView ownreView, TData data, int index)
          : base(ownreView, data, index) {
        }
        protected override double _getBarWidth() {
            return (_getPlotView() as IBarCartesianPlotView)._barWidth();
        }
        /// <summary>
        /// Returns the y span from the group's y scale value. For value point data with no lower
        /// bound, or a NaN one, the lower end becomes the larger of 0 and the axis minimum, so an
        /// axis minimum of -20 gives 0 and one of 30 gives 30.
        /// </summary>
        public override IDataDomain _getYDomainValues() {
            object data = _data;
            var groupView = _getCartesianGroupView();
            var value = groupView._getYScaleValue(this);
            if (data is ICartesianValuePointData && (value.lowerY == null || Functions.isNaN(value.lowerY))) {
                var yAxisView = groupView._yAxisView();
                value.lowerY = TypeScript.Math.max(
                  new double?[] { 0, yAxisView._scaleModel._minimum });
            }
            return new _DataDomain(value.lowerY, value.upperY);
        }
        protected override void _layoutContent(IRender render, IRenderContext context) {
            // The background shape is rebuilt before any check, so even a point that ends up
            // hidden gets a fresh one.
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();

            var xDomain = _getXDomainValues();
            var yDomain = _getYDomainValues();

            // All four domain ends must be present and not NaN; otherwise layout skips to the end
            // and hides the point.
            if (xDomain._min != null && xDomain._max != null
                && yDomain._min != null && yDomain._max != null
                && !(Functions.isNaN(xDomain._min) || Functions.isNaN(xDomain._max) || Functions.isNaN(yDomain._min) || Functions.isNaN(yDomain._max))) {

                var xMin = _NativeExtension._toNonNullNumber(xDomain._min);
                var xMax = _NativeExtension._toNonNullNumber(xDomain._max);
                var yMin = _NativeExtension._toNonNullNumber(yDomain._min);
                var yMax = _NativeExtension._toNonNullNumber(yDomain._max);

                // Anchors the x position in the middle of the x domain; for xMin 0 and xMax 24
                // that is 12.
                _setXPos(xMin + (xMax - xMin) / 2);

                var plotView = _owner;

                double yMax2 = 0d;

                // Finds the largest span among the owning series' bar point views, which becomes
                // the reference length; spans of 20, 50 and 30 give 50. Each view's span comes
                // from its own _getYDomainValues, including this view's.
                foreach (var barPointView in plotView._getCartesianPointViews()) {
                    if (barPointView is IBarCartesianPointView) {
                        var yDomainValues = (barPointView as IBarCartesianPointView)._getYDomainValues();
                        var barYMax = _NativeExtension._toNonNullNumber(yDomainValues._max);
                        var barYMin = _NativeExtension._toNonNullNumber(yDomainValues._min);
                        if (barYMax - barYMin > yMax2) {
                            yMax2 = barYMax - barYMin;
                        }
                    }
                }


                var groupView = _getCartesianGroupView();
                var xAxisView = groupView._xAxisView();
                var yAxisView = groupView._yAxisView();
                var xAxisScale = xAxisView._scaleModel;
                var yAxisScale = yAxisView._scaleModel;

                var yValueRange = yAxisScale._scale._valueRange();
                var yAxisMaxValue = _NativeExtension._toNonNullNumber(yValueRange._max);
                var yAxisMinValue = _NativeExtension._toNonNullNumber(yValueRange._min);
                // Scales spans so the reference length covers the whole axis value range; a range
                // of 0..100 with a reference of 50 gives a factor of 2. A zero reference keeps the
                // factor at 1 instead of dividing by zero.
                var factor = yMax2 != 0 ? (yAxisMaxValue - yAxisMinValue) / yMax2 : 1;

                // The band is centred halfway up the axis range; for range 0..100 the centre is 50.
                var yAxisMinPoint = yAxisMinValue + (yAxisMaxValue - yAxisMinValue) * 0.5;
                // Half-height of the band is half this bar's scaled length; a bar of 50 with
                // factor 2 gives 50, so the band spans 0..100.
                var yAxisMaxPoint = (yMax - yMin) * 0.5 * factor;
                // A scaled half-height of zero or less draws nothing, and the point is hidden at
                // the end.
                if (yAxisMaxPoint > 0) {
                    double yAxisOver = yAxisMinPoint + yAxisMaxPoint;
                    double yAxisUnder = yAxisMinPoint - yAxisMaxPoint;

                    var topY = yAxisScale._value(yAxisOver).Value;
                    var bottomY = yAxisScale._value(yAxisUnder).Value;

                    // The band's pixel width comes from the x scale at the domain ends, with xMax
                    // giving the right edge and xMin the left; that pixel difference is what
                    // _getXOffset receives.
                    var yAxisX1 = xAxisScale._value(xMax).Value;
                    var yAxisX2 = xAxisScale._value(xMin).Value;
                    var xOffset = _getXOffset(groupView, (yAxisX1) - (yAxisX2));
                    var yOffset = _getYOffset(groupView);


                    // With swapped axes each point's coordinates are exchanged, so the value axis
                    // runs horizontally and the category axis vertically.
                    var _topLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(topY + yOffset, yAxisX2 + xOffset) : DrawingFactory.buildPoint(yAxisX2 + xOffset, topY + yOffset);
                    var _topRight = this._getSwapAxes() ? DrawingFactory.buildPoint(topY + yOffset, yAxisX1 + xOffset) : DrawingFactory.buildPoint(yAxisX1 + xOffset, topY + yOffset);

                    var _bottomLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(bottomY + yOffset, yAxisX2 + xOffset) : DrawingFactory.buildPoint(yAxisX2 + xOffset, bottomY + yOffset);
                    var _bottomRight = this._getSwapAxes() ? DrawingFactory.buildPoint(bottomY + yOffset, yAxisX1 + xOffset) : DrawingFactory.buildPoint(yAxisX1 + xOffset, bottomY + yOffset);

                    this._topLeft = _topLeft;
                    this._topRight = _topRight;
                    // Neck corners copy the top corners, so the shape has no separate neck
                    // section.
                    this._neckLeft = _topLeft;
                    this._neckRight = _topRight;
                    this._bottomLeft = _bottomLeft;
                    this._bottomRight = _bottomRight;

                    // The shape is updated and refreshed before the view is added to the plot's
                    // visual views and marked visible.
                    _afterShapeChanged();
                    _refresh();
                    groupView._getCartesianPlotView()._visualViews.push(this);

                    _visible = true;

                    return;
                }
            }

            // Reached when any domain value is missing or NaN, or the scaled half-height is not
            // positive.
            _visible = false;
        }
    }
}
