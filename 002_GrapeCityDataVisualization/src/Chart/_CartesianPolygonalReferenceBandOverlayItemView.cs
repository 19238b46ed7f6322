/*
 * Builds a filled ring-shaped polygon for a reference band on a cartesian chart drawn in polar
 * form. Its outline follows straight edges between tick spokes instead of arcs. Layout maps the
 * band's start and end, plus the opposite axis's minimum and maximum, through the axes' scale
 * models into two radii and two angles. It picks those roles from the band's axis and whether the
 * axes are swapped, then hands them to _calcPolygon. That method walks the vertical axis ticks to
 * find the spokes inside the angle range and returns the outline. Drawing paints the polygon
 * stored by the last layout that built one.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CartesianPolygonalReferenceBandOverlayItemView : _BaseReferenceBandCartesianOverlayItemView
    {
        /// <summary>
        /// Built by _layoutContent and painted by _drawView; null until a layout run has mapped
        /// every value it needs.
        /// </summary>
        private IPolygonGraphicsShape _polygon;

        public _CartesianPolygonalReferenceBandOverlayItemView(IReferenceBandCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {

            double start = this._cartesianReferenceBandOverlayView()._start();
            double end = this._cartesianReferenceBandOverlayView()._end();
            // A NaN in either band bound skips layout entirely, so no new polygon is built.
            if ((!Functions.isNaN(start)) && (!Functions.isNaN(end)))
            {
                ICartesianGroupView cartesianGroupView = this._overlayGroupView._getCartesianGroupView();
                IReferenceBandOverlayOption referenceBandOverlayOption = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();
                IAxisView horizontalAxisView = cartesianGroupView._horizontalAxisView();
                IAxisView verticalAxisView = cartesianGroupView._verticalAxisView();

                double? startScale;
                double? endScale;
                double startValue;
                double endValue;
                double minScale;
                double maxScale;
                double _min;
                double _max;

                // In every branch the vertical axis supplies the angles and the horizontal axis
                // the radii. The band's own values fill whichever pair its axis and the swap state
                // select, and the other axis's minimum and maximum fill the remaining pair.
                if (referenceBandOverlayOption.axis == AxisType.X)
                {
                    if (this._isSwapedAxes())
                    {
                        // Swapped X band: the band values become angles on the vertical scale, and
                        // the horizontal minimum and maximum give the radial extent.
                        startScale = verticalAxisView._scaleModel._value(start);
                        double? minValue = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._minimum);
                        double? maxValue = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._maximum);
                        endScale = verticalAxisView._scaleModel._value(end);

                        // A null from any _value call means that value cannot be placed, and this
                        // layout builds no polygon.
                        if (((startScale.HasValue) && (endScale.HasValue)) && ((maxValue.HasValue) && (minValue.HasValue)))
                        {
                            startValue = (double)startScale;
                            endValue = (double)endScale;
                            _max = (double)maxValue;
                            _min = (double)minValue;

                            this._polygon = this._calcPolygon(_max, _min, startValue, endValue, verticalAxisView._scaleModel._getReversed());
                        }
                    }
                    else
                    {
                        // Unswapped X band: start and end become radii, and the full vertical
                        // range gives the angles.
                        startScale = horizontalAxisView._scaleModel._value(start);
                        double? minScaleOptional = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._minimum);
                        double? maxScaleOptional = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._maximum);
                        endScale = horizontalAxisView._scaleModel._value(end);

                        if (((startScale.HasValue) && (endScale.HasValue)) && ((minScaleOptional.HasValue) && (maxScaleOptional.HasValue)))
                        {
                            minScale = (double)minScaleOptional;
                            maxScale = (double)maxScaleOptional;
                            startValue = (double)startScale;
                            endValue = (double)endScale;

                            // The order of the two radii does not matter because _calcPolygon
                            // swaps them if needed. The angle order does matter, since it must
                            // agree with the reversed flag.
                            this._polygon = this._calcPolygon(endValue, startValue, minScale, maxScale, verticalAxisView._scaleModel._getReversed());
                        }
                    }
                }
                else
                {
                    if (this._isSwapedAxes())
                    {
                        // Swapped non-X band: the same roles as the unswapped X case, with band
                        // values as radii and the vertical range as angles.
                        startScale = horizontalAxisView._scaleModel._value(start);
                        double? minScaleOptional = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._minimum);
                        double? maxScaleOptional = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._maximum);
                        endScale = horizontalAxisView._scaleModel._value(end);

                        if (((startScale.HasValue) && (endScale.HasValue)) && ((minScaleOptional.HasValue) && (maxScaleOptional.HasValue)))
                        {
                            minScale = (double)minScaleOptional;
                            maxScale = (double)maxScaleOptional;
                            // End and start are crossed into the radius slots; _calcPolygon sorts
                            // radii, so this only changes which one is passed as outer.
                            startValue = (double)endScale;
                            endValue = (double)startScale;

                            this._polygon = this._calcPolygon(startValue, endValue, minScale, maxScale, verticalAxisView._scaleModel._getReversed());
                        }
                    }
                    else
                    {
                        // Unswapped non-X band: band values are angles on the vertical scale, and
                        // the horizontal range gives the radii.
                        double? startScaleOptional = verticalAxisView._scaleModel._value(start);
                        double? endScaleOptional = verticalAxisView._scaleModel._value(end);
                        double? minScaleOptional = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._minimum);
                        double? maxScaleOptional = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._maximum);

                        if (((startScaleOptional.HasValue) && (endScaleOptional.HasValue)) && ((minScaleOptional.HasValue) && (maxScaleOptional.HasValue)))
                        {
                            double _start = (double)startScaleOptional;
                            double _end = (double)endScaleOptional;
                            // The horizontal maximum goes into the first (outer) slot and the
                            // minimum into the second.
                            minScale = (double)maxScaleOptional;
                            maxScale = (double)minScaleOptional;

                            this._polygon = this._calcPolygon(minScale, maxScale, _start, _end, verticalAxisView._scaleModel._getReversed());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an outline between innerradius and outerradius from angle start to angle end,
        /// with angles in the same units as the vertical scale's mapped tick values. The result is
        /// an empty polygon when the angles are in the wrong order for the reversed flag, or when
        /// no tick spoke lies inside the range.
        /// </summary>
        private IPolygonGraphicsShape _calcPolygon(double outerradius, double innerradius, double start, double end, bool reversed)
        {
            ICartesianGroupView cartesianGroupView = this._overlayGroupView._getCartesianGroupView();

            // With a reversed scale the band must arrive as start >= end, and is then swapped so
            // the rest of the method works with start <= end. Example: start 2.0, end 1.0 passes
            // and becomes 1.0 to 2.0, while start 1.0, end 2.0 yields an empty shape.
            if (reversed)
            {
                if (start < end)
                {
                    return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
                }
                double temp = start;
                start = end;
                end = temp;
            }
            else
            {
                if (start > end)
                {
                    return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
                }
            }

            if (outerradius < innerradius)
            {
                double temp = outerradius;
                outerradius = innerradius;
                innerradius = temp;
            }

            List<double> xvalues = new List<double>();
            List<double> yvalues = new List<double>();
            IAxisView verticalAxisView = cartesianGroupView._verticalAxisView();
            List<double> _ticks = new List<double>();
            List<double> _innerticketValues = verticalAxisView._scaleModel._ticks().slice();
            // The horizontal axis supplies the angular window (start angle plus sweep) that
            // decides whether the start and end corners are added.
            IRadialAxisView radialAxisView = cartesianGroupView._horizontalAxisView() as IRadialAxisView;
            double _startAngle = radialAxisView._startAngle();
            double _endAngle = _startAngle + radialAxisView._sweep;
            // _startScale and _endScale hold tick indices, not scale values: the first tick past
            // start and the last tick before end. _startTicketsIndex ends as the last tick at or
            // before start. _endTicketsIndex ends as the first tick at or past end, or the final
            // tick if none reaches it.
            double _startTicketsIndex = 0;
            double? _startScale = null;
            double? _endScale = null;
            double _endTicketsIndex = _innerticketValues.Count - 1;

            if (reversed)
            {
                _innerticketValues.reverse();
            }

            // Example with tick angles 0, 1, 2, 3 and a band from 0.5 to 2.5. Tick 0 sets
            // _startTicketsIndex to 0. Ticks 1 and 2 set _startScale 1 and _endScale 2 and are
            // pushed to _ticks. Tick 3 reaches end, so _endTicketsIndex becomes 3 and the loop
            // stops.
            for (double _i = 0; _i < _innerticketValues.Count; _i++)
            {
                double value = _innerticketValues.get(_i);
                double? _scale = verticalAxisView._scaleModel._value(value);
                double scale = (double)_scale;
                if (scale > start)
                {
                    if (!_startScale.HasValue)
                    {
                        _startScale = _i;
                    }
                    if (scale >= end)
                    {
                        if (!_endScale.HasValue)
                        {
                            // Reached only when the first tick past start is already at or past
                            // end, so no tick lies inside the band. At index 0 this gives -1,
                            // which the check below turns into an empty shape.
                            _endScale = _i - 1;
                        }
                        _endTicketsIndex = _i;
                        break;
                    }
                    else
                    {
                        _endScale = _i;
                        _ticks.push(scale);
                    }
                }
                else
                {
                    _startTicketsIndex = _i;
                }
            }

            // A shape is built only if some tick lies past start and _endScale did not fall to -1.
            if (_startScale.HasValue && !(_endScale.HasValue && ((double)_endScale) < 0))
            {
                double baseCenterX = cartesianGroupView._cx();
                double baseCenterY = cartesianGroupView._cy();
                // A negative inner radius is clamped to 0. The next line then keeps outerradius at
                // least innerradius.
                innerradius = innerradius > 0 ? innerradius : 0;
                outerradius = Math.max(outerradius, innerradius);
                // The start corner is added only when start is inside the radial axis window;
                // otherwise the outline begins at the first interior spoke.
                if (start >= _startAngle)
                {
                    double startvalue = _innerticketValues.get(_startTicketsIndex);
                    // _startScale of 0 means no tick precedes start, so the scale minimum stands
                    // in as the previous spoke.
                    if (_startScale == 0)
                    {
                        startvalue = (double)verticalAxisView._scaleModel._minimum;
                    }
                    double startBoundValue = (double)verticalAxisView._scaleModel._value(startvalue);
                    double startTickValue = (double)verticalAxisView._scaleModel._value(_innerticketValues.get(_startScale));
                    // startDelta is the gap between the spokes on either side of start. Example
                    // with spokes a quarter turn apart (delta π/2): at a spoke the factor is
                    // cos(π/4)/cos(π/4) = 1. Midway between spokes it is cos(π/4)/cos(0) ≈ 0.707,
                    // where the straight edge sits closest to the center.
                    double startDelta = startTickValue - startBoundValue;
                    // Scales the radius at a between-spoke angle so the corner lands near the
                    // straight edge joining two spokes. The spoke gap is halved the same way in
                    // both the start and end corrections.
                    double startFactor = Math.cos(startDelta / 2) / Math.cos(Math.abs(startTickValue - start - startDelta / 2));
                    double outerStartX = Math.cos(start) * startFactor * outerradius + baseCenterX;
                    double outerStartY = Math.sin(start) * startFactor * outerradius + baseCenterY;
                    double innerStartX = Math.cos(start) * startFactor * innerradius + baseCenterX;
                    double innerStartY = Math.sin(start) * startFactor * innerradius + baseCenterY;
                    xvalues.push(outerStartX);
                    yvalues.push(outerStartY);
                    // Outer points go to the back of the lists and inner points to the front. The
                    // finished lists therefore trace the outer edge forward and return along the
                    // inner edge, closing into a single ring.
                    xvalues.unshift(innerStartX);
                    yvalues.unshift(innerStartY);
                }
                // Interior spokes sit exactly on tick angles, so they use the full radii with no
                // correction factor.
                for (int i = 0; i < _ticks.Count; i += 1)
                {
                    double angle = _ticks.get(i);
                    double radius = outerradius;
                    double outerX = Math.cos(angle) * radius + baseCenterX;
                    double outerY = Math.sin(angle) * radius + baseCenterY;

                    radius = innerradius;
                    double innerX = Math.cos(angle) * radius + baseCenterX;
                    double innerY = Math.sin(angle) * radius + baseCenterY;
                    xvalues.push(outerX);
                    yvalues.push(outerY);
                    xvalues.unshift(innerX);
                    yvalues.unshift(innerY);
                }

                // Mirrors the start corner, gated by the end of the radial axis window.
                if (end <= _endAngle)
                {
                    double endvalue = _innerticketValues.get(_endTicketsIndex);
                    // When the last tick inside the band is the final tick, the scale maximum
                    // stands in as the next spoke.
                    if (_endScale == _innerticketValues.Count - 1)
                    {
                        endvalue = (double)verticalAxisView._scaleModel._maximum;
                    }
                    double endBoundValue = (double)verticalAxisView._scaleModel._value(endvalue);
                    double endTickValue = (double)verticalAxisView._scaleModel._value(_innerticketValues.get(_endScale));
                    // endDelta is the spoke gap around end, and the edge midpoint used in the
                    // factor lies at endBoundValue - endDelta/2.
                    double endDelta = endBoundValue - endTickValue;
                    double endFactor = Math.cos(endDelta / 2) / Math.cos(Math.abs(endBoundValue - end - endDelta / 2));
                    double outerEndX = Math.cos(end) * endFactor * outerradius + baseCenterX;
                    double outerEndY = Math.sin(end) * endFactor * outerradius + baseCenterY;
                    double innerEndX = Math.cos(end) * endFactor * innerradius + baseCenterX;
                    double innerEndY = Math.sin(end) * endFactor * innerradius + baseCenterY;
                    xvalues.push(outerEndX);
                    yvalues.push(outerEndY);
                    xvalues.unshift(innerEndX);
                    yvalues.unshift(innerEndY);
                }
                return new _PolygonGraphicsShape(xvalues, yvalues, this._buildStyle(), null, null);
            }
            // An empty point list gives a shape with no visible area, so the band draws nothing.
            return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Null until a layout run has built a shape.
            if ((this._polygon != null))
            {
                this._polygon._draw(render);
            }
        }
    }
}
