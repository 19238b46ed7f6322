/*
 * Positions a chart symbol on a polar plot and builds its crosshair trackers and data labels.
 * _layoutContent scales the point's x and y values through the group's axes and treats one result
 * as a radius and the other as an angle. It then centres a square of the symbol size at that polar
 * position and registers the view with the plot. _getTrackerWithOption reads the same two scaled
 * values, together with the radial axis geometry, to draw either a radial straight line or an arc
 * through the point.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PolarSymbolCartesianPointView<TOwnerView> : _BaseSymbolCartesianPointView<TOwnerView> where TOwnerView : class, ICartesianSeriesView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _PolarSymbolCartesianPointView(TOwnerView plotView, ICartesianPointData data, int index) : base(plotView, data, index)
        {
        }

        /// <summary>
        /// The polar point uses a single radial attachment agent, unlike the xy point's auto and
        /// rectangle pair.
        /// </summary>
        public override _AttachmentAgentManager _getAttachmentAgentManager()
        {
            return new _AttachmentAgentManager(new _AttachmentAgent[]
            {
                new _CartesianRadialSymbolPointViewPointAttachmentAgent(this)
            });
        }

        protected override ITracker _getTrackerWithOption(Options.ITrackerOption option)
        {
            var radialAxisView = _getCartesianGroupView()._xAxisView() as IRadialAxisView;
            var yRadialAxisView = _getCartesianGroupView()._yAxisView() as IRadialAxisView;
            var xValue = _getCartesianGroupView()._getXScaleValue(this);
            var yValueRange = _getCartesianGroupView()._getYScaleValue(this);

            var radius = radialAxisView._scaleModel._value(xValue);
            var ribbonRadius = yRadialAxisView._scaleModel._value(yValueRange.upperY);

            // An unscaled (null) value becomes 0, so the tracker is still built and sits at the
            // centre or start angle instead of failing.
            var currentRadius = _Utility._toNonNullNumber(radius, 0);
            var currentRibbonRadius = _Utility._toNonNullNumber(ribbonRadius, 0);

            var startAngle = radialAxisView._startAngle();
            var sweep = radialAxisView._sweep;

            var center = _getCartesianGroupView()._getCartesianPlotView()._getCenter();

            switch (option.type)
            {
                case Options._TrackerType.Category:
                    {
                        // Swapping decides which scaled value acts as the angle. Unswapped, the y
                        // value is the angle and the category tracker is a straight spoke.
                        // Swapped, that same value is the radius of an arc drawn from startAngle
                        // over sweep.
                        if (_getSwapAxes())
                        {
                            return new _RadialTrackLine(option, center.x, center.y, (double)currentRibbonRadius, startAngle, sweep, _shape() as _RectangleShape);
                        }
                        // The spoke runs from the inner hole to the outer edge. With _innerRadius
                        // 0.25 and _radius 200, it starts 50 from the centre and ends at 200.
                        IPoint start = createPoint(radialAxisView._innerRadius * radialAxisView._radius, center, currentRibbonRadius);
                        IPoint end = createPoint(radialAxisView._radius, center, currentRibbonRadius);
                        return new _TrackStraightLine(option, start, end, this._shape() as _RectangleShape);
                    }
                // Serial is the mirror of Category. The x value gives a spoke when swapped and an
                // arc of that radius when not.
                case Options._TrackerType.Serial:
                    {
                        if (_getSwapAxes())
                        {
                            IPoint start = createPoint(radialAxisView._innerRadius * radialAxisView._radius, center, currentRadius);
                            IPoint end = createPoint(radialAxisView._radius, center, currentRadius);
                            return new _TrackStraightLine(option, start, end, this._shape() as _RectangleShape);
                        }
                        return new _RadialTrackLine(option, center.x, center.y, (double)currentRadius, startAngle, sweep, _shape() as _RectangleShape);
                    }
            }

            return null;
        }

        /// <summary>
        /// Converts polar to screen coordinates around position. The angle goes straight into cos
        /// and sin. For r 100, centre (200,150) and angle 0, the result is (300,150).
        /// </summary>
        private IPoint createPoint(double r, IPoint position, double angle)
        {
            double x = position.x + GrapeCity.DataVisualization.TypeScript.Math.cos(angle) * r;
            double y = position.y + GrapeCity.DataVisualization.TypeScript.Math.sin(angle) * r;
            return DrawingFactory.buildPoint(x, y);
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            ICartesianGroupView cartesianGroupView = _getCartesianGroupView();
            IAxisView xAxisView = cartesianGroupView._xAxisView();
            IAxisView yAxisView = cartesianGroupView._yAxisView();

            double? xValue = cartesianGroupView._getXScaleValue(this);
            _YValueRange yValueRange = cartesianGroupView._getYScaleValue(this);

            double? x = xAxisView._scaleModel._value(xValue);
            double? y = yAxisView._scaleModel._value(yValueRange.upperY);
            // A null or NaN in either scaled value marks the point invisible, and the rectangle
            // and plot registration are skipped.
            if (x.HasValue && !double.IsNaN(x.Value) && y.HasValue && !double.IsNaN(y.Value))
            {
                double? legendSize = _getLegendSize();
                double symbolSize = _getStyleSymbolSize();
                // A legend size scales the symbol, so symbol size 10 with legend size 1.5 gives
                // 15.
                double controlSize = legendSize != null ? symbolSize * (double)legendSize : symbolSize;

                // After the optional swap, x is always used as the radius and y as the angle.
                if (_getSwapAxes())
                {
                    var temp = x;
                    x = y;
                    y = temp;
                }
                double cx = GrapeCity.DataVisualization.TypeScript.Math.cos((double)y) * (double)x + cartesianGroupView._cx();
                double cy = GrapeCity.DataVisualization.TypeScript.Math.sin((double)y) * (double)x + cartesianGroupView._cy();
                // The square is centred on the polar point. For cx 300 and size 15, its left edge
                // is 292.5.
                this._setRect(DrawingFactory.buildRectangle(cx - controlSize / 2, cy - controlSize / 2, controlSize, controlSize));
                // Only laid-out, visible points are pushed into the plot's visual views.
                cartesianGroupView._getCartesianPlotView()._visualViews.push(this);
                _visible = true;
                return;
            }
            _visible = false;
        }

        protected override IGraphicsShape _buildBackgroundGraphicsShape()
        {
            return _RadialCartesianPointBackgroundLayoutPolicy._defaultPolicy._layoutBackground(this);
        }

        public override IDataLabelView _createDataLabelView(Options.IPlotConfigTextOption option)
        {
            // Band-style polar axes get a polygonal label view, and every other axis mode gets a
            // radial one. Both return null when the point has no label content.
            if (this._getAxisMode() == _AxisMode.PolarBand)
            {
                var dataLabelContent = this._dataLabel();
                if (dataLabelContent != null)
                    return new _SymbolPolygonalCartesianPointDataLabelView<_PolarSymbolCartesianPointView<TOwnerView>, Options.IPlotConfigTextOption>(this, dataLabelContent, option);
                return null;
            }
            else
            {
                var dataLabelContent = this._dataLabel();
                if (dataLabelContent != null)
                    return new _SymbolRadialCartesianPointDataLabelView<_PolarSymbolCartesianPointView<TOwnerView>, Options.IPlotConfigTextOption>(this, dataLabelContent, option);
                return null;
            }
        }
    }
}
