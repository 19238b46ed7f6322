/*
 * Computes label radii for polygonal radial axes, where the outline runs in straight edges between
 * tick angles instead of following a circle. The result is the distance from the center to the
 * edge at angle sweep, or null when sweep lies outside the axis's start angle plus its sweep.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SymbolPolygonalCartesianPointDataLabelView: _SymbolRadialCartesianPointDataLabelView
    {
        public _SymbolPolygonalCartesianPointDataLabelView(ISymbolCartesianPointView pointView,IDataLabelContent content, IPlotConfigTextOption option) : base(pointView, content,option)
        {
        }
        protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (axisY == null)
            {
                return null;
            }

            var startAngle = axisY._startAngle();

            var sweepSum = startAngle + axisY._sweep;

            if (sweep < startAngle || sweep > sweepSum)
            {
                return null;
            }

            // The loop finds the first tick whose scaled value exceeds sweep as heightTop, and the
            // one before it as heightFloor. If no tick exceeds sweep, both end at the last tick.
            var ticks = axisY._scaleModel._ticks();

            var heightTop = ticks.Count - 1;

            var heightFloor = 0;

            for (var i = 0; i < ticks.Count; i++)
            {
                var tick = ticks.get(i);

                var scaleResult = axisY._scaleModel._value(tick);

                if (scaleResult > sweep)
                {
                    heightTop = i;

                    break;
                }

                heightFloor = i;
            }

            var height2 = axisY._scaleModel._value(ticks.get(heightTop));

            var height1 = axisY._scaleModel._value(ticks.get(heightFloor));

            var angle = height2 - height1;

            // Computes the apothem, R·cos(angle/2), divided by the cosine of the offset from the
            // edge midpoint (height2 − angle/2). For example, with R 100 and vertices at 0 and
            // π/2, a sweep of π/4 gives about 70.7, and a sweep of 0 gives 100.
            var radisCos = Math.cos(angle / 2);

            var sweepCos = Math.cos(Math.abs(height2 - sweep - angle / 2));

            return radisCos * axisY._radius / sweepCos;
        }
    }
}
