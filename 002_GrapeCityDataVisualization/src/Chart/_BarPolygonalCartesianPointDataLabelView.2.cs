/*
 * Computes the distance from the chart center to a polygonal radial axis outline at a given angle.
 * Bar data labels can then follow the straight edges between adjacent tick angles instead of a
 * circle. Only _calculateRadius is overridden; the rest of the label layout comes from the radial
 * base.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using jsns = GrapeCity.DataVisualization.Chart;
using jsnst = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarPolygonalCartesianPointDataLabelView : _BarRadialCartesianPointDataLabelView
    {
        public _BarPolygonalCartesianPointDataLabelView(
            IBarRadialCartesianPointView pointView, 
            IDataLabelContent content, 
            IPlotConfigTextOption option)
            : base(pointView, content, option)
        {
        }

        protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (axisY == null)
            {
                return null;
            }

            var startAngle = axisY._startAngle();
            var endAngle = startAngle + axisY._sweep;

            if (sweep < startAngle || sweep > endAngle)
            {
                return null;
            }

            // Ticks are scanned in order. tempLeftIndex ends on the last tick whose angle is not
            // past sweep. rightIndex ends on the first tick past it, or on the last tick if none
            // is.
            var ticksValues = axisY._scaleModel._ticks();

            int tempLeftIndex = 0, rightIndex = ticksValues.Count - 1;

            for (var i = 0; i < ticksValues.Count; i++)
            {
                var tick = ticksValues.get(i);
                var value = axisY._scaleModel._value(tick);
                if (value > sweep)
                {
                    rightIndex = i;
                    break;
                }
                tempLeftIndex = i;
            }
            var leftAngle = (double)axisY._scaleModel._value(ticksValues.get(tempLeftIndex));
            var rightAngle = (double)axisY._scaleModel._value(ticksValues.get(rightIndex));
            var rangeAngle = rightAngle - leftAngle;
            // This is the distance to the straight edge between the two tick angles. It divides
            // the edge's distance from the center, R·cos(range/2), by the cosine of the angle from
            // the edge midpoint. With ticks at 0 and π/2, sweep π/4 gives 0.707R and sweep 0 gives
            // R.
            var leftRadius = Math.cos(rangeAngle / 2) / Math.cos(Math.abs(rightAngle - sweep - rangeAngle / 2)) * axisY._radius;
            return leftRadius;
        }
    }
}
