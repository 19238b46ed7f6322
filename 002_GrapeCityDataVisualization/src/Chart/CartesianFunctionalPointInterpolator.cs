/*
 * Inserts extra points between consecutive x values of a polyline, each taking its y from the
 * function, so a curve follows the chart's x axis smoothly. interpolate reads the x axis scale
 * bounds and picks one step size: getIterator for stacked groups, getVerticalIterator otherwise.
 * It then walks each segment and adds points at that step. On a logarithmic scale the stepping
 * runs over exponents, and each point is mapped back with Pow.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using Math = System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class CartesianFunctionalPointInterpolator : IPointInterpolator
    {
        private readonly IFunction _function;
        private readonly ICartesianGroupView _groupView;
        /// <summary>
        /// Upper bound on steps across the whole x range; the constructor only replaces it with
        /// values above 1, so it always stays greater than 1.
        /// </summary>
        private readonly double _max = 10000.0;

        public CartesianFunctionalPointInterpolator(IFunction ifunction, ICartesianGroupView groupView, double? maxNum = null)
        {
            _function = ifunction;
            _groupView = groupView;
            if (maxNum != null && maxNum.Value > 1)
                _max = maxNum.Value;
        }

        private static double Log(double a, double b)
        {
            return System.Math.Log(b) / Math.Log(a);
        }

        public IPolyline interpolate(List<double> xs, List<double> ys)
        {
            if (_groupView == null || _function == null)
                return new _Polyline(xs, ys);
            var outputXs = new List<double>();
            var outputYs = new List<double>();

            var groupView = _groupView;

            var xAxisView = groupView._xAxisView();
            var scaleMaximum = xAxisView._scaleModel._maximum ?? 0;
            var scaleMinimum = xAxisView._scaleModel._minimum ?? 0;

            var scaleRange = scaleMaximum - scaleMinimum;

            var logBase = xAxisView._getDefinition()._option.logBase ?? 10;
            // On a log scale the range is measured in exponents, so a 1..1000 scale with base 10
            // gives range 3 rather than 999.
            if (xAxisView._scaleModel._scale is ILogAxisScale)
            {
                scaleRange = Log(logBase, scaleMaximum) - Log(logBase, scaleMinimum);
            }

            var plotMode = groupView._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();

            double iterator;
            // Since _max is always above 1, getIterator returns a value on both of its paths here.
            if (groupView._isStack())
                iterator = this.getIterator(groupView, scaleRange)!.Value;
            else
                iterator = this.getVerticalIterator(xAxisView, scaleRange);
            double count = xs.Count;

            for (var i = 0; i < count; i++)
            {
                ArrayExtension.push(outputXs, new[] { xs[i] });
                ArrayExtension.push(outputYs, new[] { ys[i] });
                if (i >= count - 1) continue;
                // Input x must be non-decreasing, and any drop discards the whole result; equal
                // neighbours are kept but get no points between them.
                if (xs[i] > xs[i + 1]) return new _Polyline(new List<double>(), new List<double>());
                if (xs[i] != xs[i + 1])
                {
                    var iteratorTemp = iterator;
                    // On an unswapped radial axis the step grows linearly with the segment's
                    // position i / count, starting at 24 times the base step for the first
                    // segment.
                    if (xAxisView is IRadialAxisView && !groupView._getCartesianPlotView()._isSwapedAxes())
                        iteratorTemp = this.assignIteratorValue(iterator, i / count);
                    if (xAxisView._scaleModel._scale is ILogAxisScale)
                    {
                        // Segments starting at a non-positive x have no logarithm and get no
                        // inserted points.
                        if (xs[i] > 0)
                        {
                            var startFrom = Log(logBase, xs[i]);
                            var endsAt = Log(logBase, xs[i + 1]);
                            for (var t = startFrom + iteratorTemp; t < endsAt; t += iteratorTemp)
                            {
                                var tempX = Math.Pow(logBase, t);
                                ArrayExtension.push(outputXs, new[] { tempX });
                                ArrayExtension.push(outputYs, new[] { _function.y(tempX)!.Value });
                            }
                        }
                    }
                    else
                    {
                        // Points stop strictly before the next x, which the next iteration pushes
                        // itself; with step 9 between 0 and 20 this inserts 9 and 18.
                        for (var t = xs[i] + iteratorTemp; t < xs[i + 1]; t += iteratorTemp)
                        {
                            ArrayExtension.push(outputXs, new[] { t });
                            ArrayExtension.push(outputYs, new[] { _function.y(t)!.Value });
                        }
                    }
                }
            }

            return new _Polyline(outputXs, outputYs);
        }

        private double assignIteratorValue(double iterator, double index)
        {
            var baseIterator = 54 * iterator / 26;
            var indexIterator = 24 * iterator;
            return baseIterator * index + indexIterator;
        }

        /// <summary>
        /// Swapped axes take the step from the vertical radial axis; otherwise the range is split
        /// into _max equal steps, e.g. 100 / 10000 = 0.01.
        /// </summary>
        private double? getIterator(ICartesianGroupView groupView, double scaleMinusRange)
        {
            if (groupView._getCartesianPlotView()._isSwapedAxes())
            {
                var radarAxisView = groupView._verticalAxisView() as IRadialAxisView;
                double radius = this.calculateRTR(radarAxisView, scaleMinusRange);
                return 45 / radius;
            }

            if (_max > 1)
                return scaleMinusRange / _max;
            return null;
        }

        /// <summary>
        /// For a line axis whose _getRange spans 500 over a scale range of 100, calculateRTR gives
        /// 5 and the step is 45 / 5 = 9; if that needs more than _max steps, the step widens to
        /// range / _max.
        /// </summary>
        private double getVerticalIterator(IAxisView xAxisView, double percentValue)
        {
            double calculatedIterator = calculateRTR(xAxisView, percentValue);
            double iterator = 45 / calculatedIterator;

            if (_max > 1 && percentValue / iterator > _max)
                iterator = percentValue / _max;

            return iterator;
        }

        /// <summary>
        /// Ratio of axis extent to divisor: |sweep| times radius for a circle axis (a negative
        /// radius counts as 1), the _getRange span for a line axis, and a fixed 10 for any other
        /// axis.
        /// </summary>
        private double calculateRTR(IAxisView xAxisView, double divisor)
        {
            if (xAxisView is _VerticalCircleAxisView rAxisView)
            {
                double rAxisRadius = rAxisView._radius;
                if (rAxisRadius < 0)
                    rAxisRadius = 1;
                return System.Math.Abs(rAxisView._sweep) * rAxisRadius / divisor;
            }
            if (xAxisView is ILineAxisView)
            {
                return System.Math.Abs(xAxisView._scaleModel._getRange()[1] - xAxisView._scaleModel._getRange()[0]) /
                       divisor;
            }
            return 10;
        }
    }
}
