/*
 * Lays out a reference band as a filled rectangle over a Cartesian plot and draws it. The band
 * runs from the overlay's start to its end along the option's axis. It spans the whole current
 * value range of the other axis. Axis swapping decides whether that band axis is the horizontal or
 * the vertical axis view. Layout stores the polygon, and drawing only replays it.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart {
    public class _CartesianAreaReferenceBandOverlayItemView : _BaseReferenceBandCartesianOverlayItemView {
        private IPolygonGraphicsShape _polygonShape;
        public _CartesianAreaReferenceBandOverlayItemView(IReferenceBandCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView) {

        }
        /// <summary>
        /// NaN at either end returns before a new polygon is built, so _polygonShape keeps whatever
        /// the previous layout left in it.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context) {
            double start = this._cartesianReferenceBandOverlayView()._start();
            double end = this._cartesianReferenceBandOverlayView()._end();
            if (Functions.isNaN(start) || Functions.isNaN(end))
                return;
            // Parallel coordinate lists: entry i of x and entry i of y together form the i-th
            // polygon vertex in pixel space.
            var x = new List<double>();
            var y = new List<double>();
            ICartesianGroupView cartesianGroupView = this._overlayGroupView._getCartesianGroupView();
            Options.IReferenceBandOverlayOption referenceBandOption = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();
            IAxisView horAxis = cartesianGroupView._horizontalAxisView();
            IAxisView verAxis = cartesianGroupView._verticalAxisView();
            // An X band uses the horizontal axis unless the axes are swapped, and a Y band is the
            // mirror case. Only two distinct rectangles result, vertical strips and horizontal
            // strips, each built in two branches.
            if (referenceBandOption.axis == Options.AxisType.X) {
                if (!this._isSwapedAxes()) {
                    // Example: start 2 and end 5 map to 40 and 100, and the vertical range maps to
                    // 300 and 20. The vertices are then (40,300), (40,20), (100,20) and (100,300),
                    // which go round the strip once.
                    var startValue = horAxis._scaleModel._value(start);
                    var endValue = horAxis._scaleModel._value(end);
                    // The cross-axis extent comes from the scale's full value range rather than
                    // from the band, so the strip always reaches across the whole plot.
                    var valueRange = verAxis._scaleModel._scale._valueRange();
                    var verMinValue = verAxis._scaleModel._value(valueRange._min);
                    var verMaxValue = verAxis._scaleModel._value(valueRange._max);
                    // If any of the four mapped values is null, no vertex is added, and the
                    // polygon below is built from empty lists.
                    if (startValue != null && endValue != null && verMinValue != null && verMaxValue != null) {
                        x.push(startValue.Value);
                        y.push(verMinValue.Value);
                        x.push(startValue.Value);
                        y.push(verMaxValue.Value);
                        x.push(endValue.Value);
                        y.push(verMaxValue.Value);
                        x.push(endValue.Value);
                        y.push(verMinValue.Value);
                    }
                }
                else {
                    // Swapped axes put X data on the vertical axis, so start and end become y
                    // coordinates and the strip turns horizontal.
                    var startValue = verAxis._scaleModel._value(start);
                    var endValue = verAxis._scaleModel._value(end);
                    var valueRange = horAxis._scaleModel._scale._valueRange();
                    var horMinValue = horAxis._scaleModel._value(valueRange._min);
                    var horMaxValue = horAxis._scaleModel._value(valueRange._max);
                    if (startValue != null && endValue != null && horMinValue != null && horMaxValue != null) {
                        x.push(horMinValue.Value);
                        y.push(startValue.Value);
                        x.push(horMaxValue.Value);
                        y.push(startValue.Value);
                        x.push(horMaxValue.Value);
                        y.push(endValue.Value);
                        x.push(horMinValue.Value);
                        y.push(endValue.Value);
                    }
                }
            }
            else {
                // Y band without swapping: start and end map on the vertical axis, and the
                // horizontal value range supplies the left and right edges.
                if (!this._isSwapedAxes()) {
                    var startValue = verAxis._scaleModel._value(start);
                    var endValue = verAxis._scaleModel._value(end);
                    var valueRange = horAxis._scaleModel._scale._valueRange();
                    var horMinValue = horAxis._scaleModel._value(valueRange._min);
                    var horMaxValue = horAxis._scaleModel._value(valueRange._max);
                    if (startValue != null && endValue != null && horMinValue != null && horMaxValue != null) {
                        x.push(horMinValue.Value);
                        y.push(startValue.Value);
                        x.push(horMaxValue.Value);
                        y.push(startValue.Value);
                        x.push(horMaxValue.Value);
                        y.push(endValue.Value);
                        x.push(horMinValue.Value);
                        y.push(endValue.Value);
                    }
                }
                else {
                    // Swapped axes put Y data on the horizontal axis, which gives the same
                    // vertical strip as an unswapped X band.
                    var startValue = horAxis._scaleModel._value(start);
                    var endValue = horAxis._scaleModel._value(end);
                    var valueRange = verAxis._scaleModel._scale._valueRange();
                    var verMinValue = verAxis._scaleModel._value(valueRange._min);
                    var verMaxValue = verAxis._scaleModel._value(valueRange._max);
                    if (startValue != null && endValue != null && verMinValue != null && verMaxValue != null) {
                        x.push(startValue.Value);
                        y.push(verMinValue.Value);
                        x.push(startValue.Value);
                        y.push(verMaxValue.Value);
                        x.push(endValue.Value);
                        y.push(verMaxValue.Value);
                        x.push(endValue.Value);
                        y.push(verMinValue.Value);
                    }
                }
            }
            // The style is rebuilt on every layout, so changes to the option or the fill show up
            // on the next layout pass.
            this._polygonShape = new _PolygonGraphicsShape(x, y, this._buildStyle(), null, null);
        }
        protected override void _drawView(IRender render, IRenderContext context) {
            // Covers drawing before any layout has built a polygon.
            if (this._polygonShape == null)
                return;
            this._polygonShape._draw(render);
        }
    }

}
