/*
 * Lays out a reference band on a polar cartesian chart as a donut sector, a ring between two radii
 * spanning an angle range. Layout maps the band's start and end through the axis scale models and
 * fills the angle pair and radius pair according to the band's axis and whether axes are swapped.
 * It then builds the shape around the plot view's center. _drawView paints the donut built by the
 * last layout that produced one.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _CartesianRadialAreaReferenceBandOverlayItemView : _BaseReferenceBandCartesianOverlayItemView
    {
        /// <summary>
        /// Null until a layout run produces a non-zero sweep.
        /// </summary>
        private IDonutGraphicsShape _donut; //area
        public _CartesianRadialAreaReferenceBandOverlayItemView(IReferenceBandCartesianOverlayView overlayView, ICartesianOverlayGroupView overlayGroupView)
            : base(overlayView, overlayGroupView)
        {
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            double startAngle, endAngle, innerRadius, outerRadius;

            double start = this._cartesianReferenceBandOverlayView()._start();
            double end = this._cartesianReferenceBandOverlayView()._end();

            // A NaN in either band bound skips layout, so no new donut is built.
            if ((!Functions.isNaN(start)) && (!Functions.isNaN(end)))
            {
                // The four values start at zero, so a branch that cannot map its inputs leaves a
                // zero sweep and no donut is built below.
                startAngle = 0;
                endAngle = 0;
                innerRadius = 0;
                outerRadius = 0;

                ICartesianGroupView cartesianGroupView = this._overlayGroupView._getCartesianGroupView();
                IReferenceBandOverlayOption referenceBandOverlayOption = this._cartesianReferenceBandOverlayView()._referenceBandOverlayDefinition()._getReferenceBandOverlayOption();

                IAxisView horizontalAxisView = cartesianGroupView._horizontalAxisView();
                IAxisView verticalAxisView = cartesianGroupView._verticalAxisView();

                IPoint center;
                double sweep;
                double? min;
                double? max;
                double? startScale;
                double? startMin;
                double? startMax;
                double? endScale;
                double? endValue;

                // Angles come from vertical scale values, or a full turn, and radii from
                // horizontal ones. Which pair the band fills depends on its axis and the swap
                // state, and the opposite axis's minimum and maximum fill the other pair.
                if (referenceBandOverlayOption.axis == AxisType.X)
                {
                    if (this._isSwapedAxes())
                    {
                        startScale = verticalAxisView._scaleModel._value(start);
                        if (startScale != null)
                        {
                            min = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._minimum);
                            max = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._maximum);
                            endValue = verticalAxisView._scaleModel._value(end);
                            if ((endValue != null) && (min != null) && (max != null))
                            {
                                startAngle = (double)startScale;
                                endAngle = (double)endValue;
                                // The radius order does not matter here, because the donut is
                                // built with the smaller value as inner radius.
                                innerRadius = (double)max;
                                outerRadius = (double)min;
                            }
                        }
                    }
                    else
                    {
                        startScale = horizontalAxisView._scaleModel._value(start);
                        startMin = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._minimum);
                        startMax = verticalAxisView._scaleModel._value(verticalAxisView._scaleModel._maximum);
                        endScale = horizontalAxisView._scaleModel._value(end);
                        if ((startScale != null) && (endScale != null) && (startMin != null) && (startMax != null))
                        {
                            // Unswapped X band: the vertical range gives the angles, and the
                            // band's start and end become radii.
                            startAngle = (double)startMin;
                            endAngle = (double)startMax;
                            innerRadius = (double)endScale;
                            outerRadius = (double)startScale;
                        }
                    }
                }
                else
                {
                    // Swapped non-X bands span the full circle, 0 to _PI2, so only the radii
                    // depend on the band.
                    if (this._isSwapedAxes())
                    {
                        startScale = horizontalAxisView._scaleModel._value(start);
                        endScale = horizontalAxisView._scaleModel._value(end);
                        if ((startScale != null) && (endScale != null))
                        {
                            startAngle = 0;
                            endAngle = _Utility._PI2;
                            innerRadius = (double)endScale;
                            outerRadius = (double)startScale;
                        }
                    }
                    else
                    {
                        startScale = verticalAxisView._scaleModel._value(start);
                        endScale = verticalAxisView._scaleModel._value(end);
                        startMin = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._minimum);
                        startMax = horizontalAxisView._scaleModel._value(horizontalAxisView._scaleModel._maximum);
                        if ((startScale != null) && (endScale != null) && (startMin != null) && (startMax != null))
                        {
                            startAngle = (double)startScale;
                            endAngle = (double)endScale;
                            innerRadius = (double)startMin;
                            outerRadius = (double)startMax;
                        }
                    }

                }
                // Sweep is the absolute span, so a band given end-before-start still draws from
                // the smaller angle with a positive sweep.
                center = this._cartesianReferenceBandOverlayView()._getCartesianPlotView()._getCenter();
                sweep = Math.abs(endAngle - startAngle);
                // A zero sweep covers both a band whose angles coincide and a branch whose values
                // could not be mapped.
                if (sweep != 0)
                {
                    // Example: angles 1.5 and 0.5 with radii 80 and 20 give inner radius 20, outer
                    // radius 80, start angle 0.5 and sweep 1.0.
                    this._donut = new _DonutGraphicsShape(center.x, center.y, Math.min(innerRadius, outerRadius), Math.max(innerRadius, outerRadius), Math.min(startAngle, endAngle), sweep, this._buildStyle(), null, null);
                }
            }
        }
        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Nothing is drawn until a layout has built a donut.
            if (this._donut != null)
            {
                this._donut._draw(render);
            }
        }
    }
}
