/*
 * Densifies a function-driven series on a Cartesian plot by inserting function samples between
 * each pair of neighbouring x values. interpolate reads the x axis scale bounds and turns their
 * spread into a step in the function's parameter. That step is measured in exponents on a log
 * scale. It comes from _getAngle for radial or polygonal axis modes and from _getRate otherwise,
 * and both use _verticalPlotHeight. The optional maxNum caps how many steps span the axis, and x
 * values must not decrease.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianFunctionalPointInterpolator : IPointInterpolator
    {
        private readonly IFunction _func;
        private readonly ICartesianGroupView _groupView;
        /// <summary>
        /// Holds maxNum when it is above 1 and 1 otherwise, so a value above 1 means a step cap was
        /// requested.
        /// </summary>
        private readonly double _interpolationRate;

        public _CartesianFunctionalPointInterpolator(IFunction ifunction, ICartesianGroupView groupView, double? maxNum = null)
        {
            _func = ifunction;
            _groupView = groupView;
            if (maxNum != null && maxNum > 1)
            {
                _interpolationRate = maxNum.Value;
            }
            else
            {
                _interpolationRate = 1;
            }
        }

        /// <summary>
        /// Returns the logarithm of toNumber in base fromNumber; e.g. (10, 1000) gives 3.
        /// </summary>
        private double _getLogarithm(double fromNumber, double toNumber)
        {
            return TypeScript.Math.log(toNumber) / TypeScript.Math.log(fromNumber);
        }

        public IPolyline interpolate(List<double> xs, List<double> ys)
        {
            // Without a function there is nothing to sample, and without a group view there is no
            // axis to scale by, so the input points are returned unchanged.
            if (_groupView == null || _func == null)
            {
                return new _Polyline(xs, ys);
            }

            var newXs = new List<double>();
            var newYs = new List<double>();
            var xAxis = _groupView._xAxisView();
            var max = _Utility._toNonNullNumber(xAxis._scaleModel._maximum, 0);
            var min = _Utility._toNonNullNumber(xAxis._scaleModel._minimum, 0);
            var minMaxSpread = max - min;
            var isLogAxis = xAxis._scaleModel._scale is ILogAxisScale;
            var logBase = xAxis._getDefinition()._option.logBase ?? 10;
            if (isLogAxis)
            {
                // On a log scale the spread is the difference of the bounds' logarithms; e.g. base
                // 10 with bounds 1 and 1000 gives 3.
                minMaxSpread = this._getLogarithm(logBase, max) - this._getLogarithm(logBase, min);
            }

            // グラフ空間上での 1 / 2 pixel に対応する数式用パラメータ distance の量
            double distance;
            // 縦横で pixel サイズは変わらないので計算一度だけ
            var axisMode = _groupView._getCartesianPlotView()._getAxisMode();
            if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
            {
                var angle = _getAngle(_groupView, minMaxSpread);
                distance = angle.Value;
            }
            else
            {
                distance = _getRate(xAxis, minMaxSpread);
            }

            double length = xs.Count;
            // 元ある座標の間に座標を作る
            for (var i = 0; i < length; i++)
            {
                newXs.push(xs[i]);
                newYs.push(ys[i]);
                if (i >= length - 1)
                {
                    continue;
                }
                // A single decreasing pair discards the whole result, including points already
                // added.
                if (xs[i] > xs[i + 1])
                {
                    return new _Polyline(new List<double>(), new List<double>());
                }
                if (xs[i] != xs[i + 1])
                {
                    var h = distance;
                    if (xAxis is IRadialAxisView)
                    {
                        // Radial が来た場合, ピクセル幅に対応した分割がない
                        // ピクセルの中数に一定レートの掛け算で分割数を調整する
                        if (_groupView._getSwapAxes() == false)
                        {
                            // On an unswapped radial x axis the step grows with the point's
                            // position i / length, so later segments are sampled more coarsely.
                            h = _getSpacing(distance, i / length);
                        }
                    }
                    // 実際の数値に対応するグラフのピクセル値が求められたので, この移動ステップ数分回る
                    if (isLogAxis)
                    {
                        // A segment starting at zero or a negative x has no logarithm and gets no
                        // inserted points.
                        if (!(xs[i] <= 0))
                        {
                            var toNumber = _getLogarithm(logBase, xs[i + 1]);
                            // Steps run over exponents and are mapped back with pow; e.g. base 10
                            // from 1 to 100 with h 0.5 inserts 10^0.5, 10^1 and 10^1.5 but not
                            // 10^2.
                            for (var j = _getLogarithm(logBase, xs[i]) + h; j < toNumber; j += h)
                            {
                                var interpNum = TypeScript.Math.pow(logBase, j);
                                newXs.push(interpNum);
                                newYs.push(_func.y(interpNum).Value);
                            }
                        }
                    }
                    else
                    {
                        // The end x is excluded because the next iteration pushes it; e.g. xs 0
                        // and 1 with h 0.25 insert 0.25, 0.5 and 0.75.
                        for (var j = xs[i] + h; j < xs[i + 1]; j += h)
                        {
                            newXs.push(j);
                            newYs.push(_func.y(j).Value);
                        }
                    }
                }

            }
            return new _Polyline(newXs, newYs);
        }

        private double _getSpacing(double distance, double ratio)
        {
            // The result is distance * (1.5 + 6.67 * ratio), so for ratio in [0, 1) the step runs
            // from 1.5 to about 8.2 times distance; e.g. ratio 0.5 gives about 4.83 times.
            var distanceRatioMax = 10 * distance / 1.5;
            var distanceRatioMin = 1.5 * distance;

            return distanceRatioMax * ratio + distanceRatioMin;
        }

        // 実際の数値とグラフのピクセルの相互関係の割合から、グラフのピクセル値を求める
        private double? _getAngle(ICartesianGroupView groupView, double databaseMinMaxSpread)
        {
            // With swapped axes the step is half a pixel's worth of data on the vertical axis; if
            // that axis is not radial the cast gives null, and _verticalPlotHeight then returns
            // 10.
            if (groupView._getSwapAxes())
            {
                var radialAxis = groupView._verticalAxisView() as IRadialAxisView;
                var plotHeight = _verticalPlotHeight(radialAxis, databaseMinMaxSpread);
                return 0.5 / plotHeight;
            }

            if (_interpolationRate > 1)
            {
                // Otherwise the spread is cut into _interpolationRate steps, or into 50 without a
                // cap; e.g. a spread of 100 gives a step of 2.
                return databaseMinMaxSpread / _interpolationRate;
            }

            return databaseMinMaxSpread / 50;

        }

        // 比率で計算
        private double _getRate(IAxisView xAxis, double databaseMinMaxSpread)
        {
            var plotWidth = this._verticalPlotHeight(xAxis, databaseMinMaxSpread);
            // Half a pixel in data units; e.g. a 500-pixel range over a spread of 100 gives 5
            // pixels per unit and a rate of 0.1.
            var rate = 0.5 / plotWidth;
            // spread / rate is the step count, and above the cap the step widens to give exactly
            // _interpolationRate steps; e.g. 1000 steps with a cap of 200 give a rate of 0.5.
            if (_interpolationRate > 1 && databaseMinMaxSpread / rate > _interpolationRate)
            {
                rate = databaseMinMaxSpread / _interpolationRate;
            }
            return rate;
        }

        // 型違い検査 返却する長さが違う
        private double _verticalPlotHeight(IAxisView axisView, double number)
        {
            // Returns axis length per data unit: sweep times radius for a circular axis, the scale
            // range width for a line axis, and a fixed 10 for any other view.
            if (axisView is _VerticalCircleAxisView)
            {
                // グラフを線種ごとにグラフのピクセル値を求める。
                // 角度
                var angle = (axisView as _VerticalCircleAxisView)._sweep;
                //　半径
                double radius = (axisView as _VerticalCircleAxisView)._radius;
                if (radius < 0)
                {
                    // A negative radius is replaced by 1 so the result keeps the sign of the sweep
                    // term.
                    radius = 1;
                }

                return TypeScript.Math.abs(angle) * radius / number;
            }
            else if (axisView is ILineAxisView)
            {
                return TypeScript.Math.abs((axisView._scaleModel._getRange())[1] - (axisView._scaleModel._getRange())[0]) / number;
            }
            else
            {
                return 10;
            }
        }
    }
}
