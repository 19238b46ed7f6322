/*
 * Places bar data labels on a radial chart whose value axis is drawn as a polygon rather than a
 * circle. It overrides only the radius calculation, returning the distance from the centre to the
 * polygon edge at a given angle, which the radial base layout uses when resolving the Auto text
 * position.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BarPolygonalCartesianPointDataLabelView<TPointView, TOption> :
        _BarRadialCartesianPointDataLabelView<TPointView, TOption>
        where TPointView : class, IBarRadialCartesianPointView
        where TOption : class, IPlotConfigTextOption
    {
        public _BarPolygonalCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option) : base(
            pointView, content, option)
        {

        }

        /// <summary>
        /// The sweep argument is an angle. Null comes back when the axis is null, because the
        /// is-test fails for null, or when the angle lies outside the range from the axis start
        /// angle to start plus sweep.
        /// </summary>
        protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
        {
            if (!(axisY is IRadialAxisView))
            {
                return null;
            }
            double start = axisY._startAngle();
            double end = start + axisY._sweep;

            if (sweep < start || sweep > end)
            {
                return null;
            }

            // The loop finds the two neighbouring ticks whose axis angles bracket sweep: left ends
            // as the last tick at or below it, and right as the first tick above it, or the last
            // tick when none is above.
            List<double> ticks = axisY._scaleModel._ticks();
            double left = 0, right = ticks.Count - 1;
            double leftTick, rightTick;
            double radius, leftSweep, rightSweep;
            for (int i = 0; i < ticks.Count; i++)
            {
                leftTick = ticks.get(i);
                radius = axisY._scaleModel._value(leftTick).Value;

                if (radius > sweep)
                {
                    right = i;
                    break;
                }
                else
                {
                    left = i;
                }
            }

            leftTick = ticks.get((int)left);
            rightTick = ticks.get((int)right);

            leftSweep = axisY._scaleModel._value(leftTick).Value;
            rightSweep = axisY._scaleModel._value(rightTick).Value;

            double totalSweep = rightSweep - leftSweep;
            // Distance to the straight edge joining the two tick spokes, R·cos(half
            // span)/cos(angle from the edge midpoint). Example: ticks 90° apart with sweep at
            // their midpoint give cos45°/cos0 ≈ 0.707·R, while sweep on a tick gives R. When left
            // and right are the same tick the span is 0 and the result is R.
            double value = TypeScript.Math.cos(totalSweep / 2) / TypeScript.Math.cos(TypeScript.Math.abs(rightSweep - sweep - totalSweep / 2)) * axisY._radius;
            return value;

        }
    }

}
