// Copies kept out of the build, moved unchanged from ReferenceBandOverlay.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Draws a reference band as a four-vertex polygon. The polygon spans the owner's start-to-end
    /// values on one axis and the full value range of the other axis, and it is rebuilt on each
    /// layout.
    /// </summary>
    public class _ReferenceBandXyCartesianOverlayItemView<
        TOption,
        TDefinition,
        TOwnerView> : _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
    where TOption : class, IReferenceBandOverlayOption
    where TDefinition : class, IOverlayDefinition
    where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
    {
        /// <summary>
        /// Stays null until a layout gets past the NaN check, and _drawView draws nothing while it
        /// is null.
        /// </summary>
        private IPolygonGraphicsShape _polygonGraphicsShape;
        public _ReferenceBandXyCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) :
            base(overlayView, overlayGroupView)
        {
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            var start = _owner._start();
            var end = _owner._end();

            // When either end is NaN, the method returns before the shape is replaced, so the
            // shape from any earlier layout stays in place.
            if (Functions.isNaN(start) || Functions.isNaN(end))
                return;

            // These are parallel vertex lists: the i-th x and the i-th y form one vertex, so both
            // must receive the same number of values in the same order.
            var topXPointList = new List<double>();
            var topYPointList = new List<double>();


            var cartesianGroupView = _overlayGroupView._getCartesianGroupView();
            var option = _getOption();

            var horizontalAxisView = cartesianGroupView._horizontalAxisView();
            var verticalAxisView = cartesianGroupView._verticalAxisView();

            // Which axis carries start and end depends on the mode and the swap flag together. xy
            // with swapped axes, and any other mode without swapping, use the vertical axis; the
            // two remaining cases use the horizontal axis.
            if (option.axis == AxisMode.xy)
            {
                if (_isSwapedAxes())
                {
                    // Start and end are mapped through the vertical scale. The crosswise extent
                    // comes from mapping the min and max of the horizontal scale's own value
                    // range, so the band reaches the full data extent.
                    var valueAtStartOfYAxis = verticalAxisView._scaleModel._value(start);
                    var valueAtEndOfYAxis = verticalAxisView._scaleModel._value(end);
                    var dataDomainRangeOfXAxis = horizontalAxisView._scaleModel._scale._valueRange();
                    var valueAtMinOfXAxis = horizontalAxisView._scaleModel._value(dataDomainRangeOfXAxis._min);
                    var valueAtMaxOfXAxis = horizontalAxisView._scaleModel._value(dataDomainRangeOfXAxis._max);

                    // If any of the four mappings has no value, both lists stay empty and the
                    // polygon built below has no vertices.
                    if (valueAtStartOfYAxis.HasValue && valueAtEndOfYAxis.HasValue && valueAtMinOfXAxis.HasValue && valueAtMaxOfXAxis.HasValue)
                    {
                        // Vertices run (min, start), (max, start), (max, end), (min, end). With
                        // start mapped to 100, end to 60 and the x range to 0 and 500, the band is
                        // (0,100), (500,100), (500,60), (0,60).
                        topXPointList.push(valueAtMinOfXAxis.Value);
                        topXPointList.push(valueAtMaxOfXAxis.Value);
                        topXPointList.push(valueAtMaxOfXAxis.Value);
                        topXPointList.push(valueAtMinOfXAxis.Value);

                        topYPointList.push(valueAtStartOfYAxis.Value);
                        topYPointList.push(valueAtStartOfYAxis.Value);
                        topYPointList.push(valueAtEndOfYAxis.Value);
                        topYPointList.push(valueAtEndOfYAxis.Value);
                    }
                }
                else
                {
                    // Here the roles turn: start and end go through the horizontal scale, and the
                    // vertical scale's value range supplies the band's height.
                    var valueAtStartOfXAxis = horizontalAxisView._scaleModel._value(start);
                    var valueAtEndOfXAxis = horizontalAxisView._scaleModel._value(end);
                    var dataDomainRangeOfYAxis = verticalAxisView._scaleModel._scale._valueRange();
                    var valueAtMinOfYAxis = verticalAxisView._scaleModel._value(dataDomainRangeOfYAxis._min);
                    var valueAtMaxOfYAxis = verticalAxisView._scaleModel._value(dataDomainRangeOfYAxis._max);

                    if (valueAtStartOfXAxis.HasValue && valueAtEndOfXAxis.HasValue && valueAtMinOfYAxis.HasValue && valueAtMaxOfYAxis.HasValue)
                    {
                        // Vertices run (start, min), (start, max), (end, max), (end, min), giving
                        // a vertical band between the two mapped x positions.
                        topXPointList.push(valueAtStartOfXAxis.Value);
                        topXPointList.push(valueAtStartOfXAxis.Value);
                        topXPointList.push(valueAtEndOfXAxis.Value);
                        topXPointList.push(valueAtEndOfXAxis.Value);

                        topYPointList.push(valueAtMinOfYAxis.Value);
                        topYPointList.push(valueAtMaxOfYAxis.Value);
                        topYPointList.push(valueAtMaxOfYAxis.Value);
                        topYPointList.push(valueAtMinOfYAxis.Value);
                    }
                }
            }
            else if (_isSwapedAxes())
            {
                var valueAtStartOfXAxis = horizontalAxisView._scaleModel._value(start);
                var valueAtEndOfXAxis = horizontalAxisView._scaleModel._value(end);
                var dataDomainRangeOfYAxis = verticalAxisView._scaleModel._scale._valueRange();
                var valueAtMinOfYAxis = verticalAxisView._scaleModel._value(dataDomainRangeOfYAxis._min);
                var valueAtMaxOfYAxis = verticalAxisView._scaleModel._value(dataDomainRangeOfYAxis._max);
                if (valueAtStartOfXAxis.HasValue && valueAtEndOfXAxis.HasValue && valueAtMinOfYAxis.HasValue && valueAtMaxOfYAxis.HasValue)
                {
                    topXPointList.push(valueAtStartOfXAxis.Value);
                    topXPointList.push(valueAtStartOfXAxis.Value);
                    topXPointList.push(valueAtEndOfXAxis.Value);
                    topXPointList.push(valueAtEndOfXAxis.Value);

                    topYPointList.push(valueAtMinOfYAxis.Value);
                    topYPointList.push(valueAtMaxOfYAxis.Value);
                    topYPointList.push(valueAtMaxOfYAxis.Value);
                    topYPointList.push(valueAtMinOfYAxis.Value);
                }
            }
            else
            {
                // Start and end go on the vertical axis, with the same vertex order as the first
                // xy branch.
                var valueAtStartOfYAxis = verticalAxisView._scaleModel._value(start);
                var valueAtEndOfYAxis = verticalAxisView._scaleModel._value(end);
                var dataDomainRangeOfXAxis = horizontalAxisView._scaleModel._scale._valueRange();
                var valueAtMinOfXAxis = horizontalAxisView._scaleModel._value(dataDomainRangeOfXAxis._min);
                var valueAtMaxOfXAxis = horizontalAxisView._scaleModel._value(dataDomainRangeOfXAxis._max);
                if (valueAtStartOfYAxis.HasValue && valueAtEndOfYAxis.HasValue && valueAtMinOfXAxis.HasValue && valueAtMaxOfXAxis.HasValue)
                {
                    topXPointList.push(valueAtMinOfXAxis.Value);
                    topXPointList.push(valueAtMaxOfXAxis.Value);
                    topXPointList.push(valueAtMaxOfXAxis.Value);
                    topXPointList.push(valueAtMinOfXAxis.Value);

                    topYPointList.push(valueAtStartOfYAxis.Value);
                    topYPointList.push(valueAtStartOfYAxis.Value);
                    topYPointList.push(valueAtEndOfYAxis.Value);
                    topYPointList.push(valueAtEndOfYAxis.Value);
                }
            }

            // The shape is built even when the lists are empty, so a layout with unmappable values
            // still replaces an earlier shape.
            this._polygonGraphicsShape = new _PolygonGraphicsShape(topXPointList, topYPointList, _buildStyle());
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._polygonGraphicsShape == null)
            {
                return;
            }

            this._polygonGraphicsShape._draw(render);
        }
    }
}
