/*
 * Lays out and draws a reference band on a rectangular cartesian plot as a four-corner polygon.
 * _layoutContent maps the band's start and end values through one axis's scale model and stretches
 * the band across the other axis's full value range, collecting corner x and y coordinates in two
 * parallel lists. _drawView renders the polygon built during layout, so layout has to run first.
 * The option's axis and whether the axes are swapped decide which screen direction the band spans.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceBandXyCartesianOverlayItemView<TOption, TDefinition, TOwnerView> : _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
        where TOption : class, GrapeCity.DataVisualization.Options.IReferenceBandOverlayOption
        where TDefinition : class, IOverlayDefinition
        where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, GrapeCity.DataVisualization.Options.IWithOption<TOption>
    {

        /// <summary>
        /// Polygon built by _layoutContent and drawn by _drawView.
        /// </summary>
        private IPolygonGraphicsShape _points;
        public _ReferenceBandXyCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView) : base(overlayView, overlayGroupView)
        {
        
        }

        /// <summary>
        /// Corners go in the order start/range-min, start/range-max, end/range-max, end/range-min,
        /// which traces the rectangle's outline without crossing.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            double start = _owner._start();
            double end = _owner._end();
            // An undefined start or end leaves the method before any polygon is built.
            if (Double.IsNaN(start) || Double.IsNaN(end))
            {
                return;
            }
            // Coordinates are kept as parallel lists: px[i] and py[i] together form vertex i.
            List<double> px = new List<double>();
            List<double> py = new List<double>();
            ICartesianGroupView cartesianGroupView = _overlayGroupView._getCartesianGroupView();
            TOption option = _getOption();
            IAxisView horizontalAxis = cartesianGroupView._horizontalAxisView();
            IAxisView verticalAxis = cartesianGroupView._verticalAxisView();
            if (option.axis == AxisType.X)
            {
                // Swapped with X as the band axis: start and end map onto the vertical axis, so
                // the band is a horizontal strip across the horizontal axis's full value range.
                if (_isSwapedAxes())
                {
                    double? startY = verticalAxis._scaleModel._value(start);
                    double? endY = verticalAxis._scaleModel._value(end);
                    // The range's ends are mapped through the scale model, so the edges sit at the
                    // mapped positions of the scale's value range rather than at raw values.
                    var horizontalRange = horizontalAxis._scaleModel._scale._valueRange();
                    double? horizontalRangeMin = horizontalAxis._scaleModel._value(horizontalRange._min);
                    double? horizontalRangeMax = horizontalAxis._scaleModel._value(horizontalRange._max);
                    if (startY != null && endY != null && horizontalRangeMin != null && horizontalRangeMax != null)
                    {
                        px.push(horizontalRangeMin.Value);
                        py.push(startY.Value);

                        px.push(horizontalRangeMax.Value);
                        py.push(startY.Value);

                        px.push(horizontalRangeMax.Value);
                        py.push(endY.Value);

                        px.push(horizontalRangeMin.Value);
                        py.push(endY.Value);
                    }
                }
                else
                {
                    // Not swapped: the band is a vertical strip. For example, start 10 and end 20
                    // mapping to 100 and 200, with the vertical range mapping to 300 and 50, give
                    // vertices (100,300), (100,50), (200,50), (200,300).
                    double? startX = horizontalAxis._scaleModel._value(start);
                    double? endX = horizontalAxis._scaleModel._value(end);
                    var verticalRange = verticalAxis._scaleModel._scale._valueRange();
                    double? verticalRangeMin = verticalAxis._scaleModel._value(verticalRange._min);
                    double? verticalRangeMax = verticalAxis._scaleModel._value(verticalRange._max);
                    if (startX != null && endX != null && verticalRangeMin != null && verticalRangeMax != null)
                    {
                        px.push(startX.Value) ;
                        py.push(verticalRangeMin.Value);
                        
                        px.push(startX.Value);
                        py.push(verticalRangeMax.Value);

                        px.push(endX.Value);
                        py.push(verticalRangeMax.Value);

                        px.push(endX.Value);
                        py.push(verticalRangeMin.Value);
                    }
                }
            }
            else
            {
                // Swapped with the other axis as the band axis: the steps are the same as the
                // non-swapped X case, so the band becomes a vertical strip between the horizontal
                // positions of start and end.
                if (_isSwapedAxes())
                {
                    double? startX = horizontalAxis._scaleModel._value(start);
                    double? endX = horizontalAxis._scaleModel._value(end);
                    var verticalRange = verticalAxis._scaleModel._scale._valueRange();
                    double? verticalRangeMin = verticalAxis._scaleModel._value(verticalRange._min);
                    double? verticalRangeMax = verticalAxis._scaleModel._value(verticalRange._max);
                    if (startX != null && endX != null && verticalRangeMin != null && verticalRangeMax != null)
                    {
                        px.push(startX.Value);
                        py.push(verticalRangeMin.Value);

                        px.push(startX.Value);
                        py.push(verticalRangeMax.Value);

                        px.push(endX.Value);
                        py.push(verticalRangeMax.Value);

                        px.push(endX.Value);
                        py.push(verticalRangeMin.Value);
                    }
                }
                else
                {
                    // Not swapped, other axis: the steps match the swapped X case and give a
                    // horizontal strip between the vertical positions of start and end.
                    double? startY = verticalAxis._scaleModel._value(start);
                    double? endY = verticalAxis._scaleModel._value(end);
                    var horizontalRange = horizontalAxis._scaleModel._scale._valueRange();
                    double? horizontalRangeMin = horizontalAxis._scaleModel._value(horizontalRange._min);
                    double? horizontalRangeMax = horizontalAxis._scaleModel._value(horizontalRange._max);
                    if (startY != null && endY != null && horizontalRangeMin != null && horizontalRangeMax != null)
                    {
                        px.push(horizontalRangeMin.Value);
                        py.push(startY.Value);

                        px.push(horizontalRangeMax.Value);
                        py.push(startY.Value);

                        px.push(horizontalRangeMax.Value);
                        py.push(endY.Value);

                        px.push(horizontalRangeMin.Value);
                        py.push(endY.Value);
                    }
                }
            }
            // This runs even when a mapping returned null, in which case both lists are empty and
            // the polygon has no vertices.
            _points = new _PolygonGraphicsShape(px,py,_buildStyle());
        }

        /// <summary>
        /// Draws nothing until a layout has assigned the polygon.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (_points == null)
            {
                return;
            }
            _points._draw(render);
        }
    }
}
