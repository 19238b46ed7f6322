/*
 * Computes an exponential moving average over every input point. The first output equals y[0], and
 * each later output blends the current y with the previous result. The smoothing factor depends on
 * the number of points, not on period. The constructor passes null, so period keeps its default
 * and is not read here. The output has as many points as the input.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using SystemMath = System.Math;
using SystemString = System.String;
using SystemRegex = System.Text.RegularExpressions.Regex;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 指数移动平均计算作用于一组离散点的算法实现类。
    /// </summary>
    /// <seealso cref="Chart._MovingAverageTrendline" />
    public class _ExponentialMovingAverageTrendline : _MovingAverageTrendline
    {
        /// <summary>
        /// 创建一个新的 <see cref="_ExponentialMovingAverageTrendline"/> 类的实例。
        /// </summary>
        public _ExponentialMovingAverageTrendline() : base(null)
        {
        }

        /// <summary>
        /// 用计算<see cref="_ExponentialMovingAverageTrendline"/>方式更新一组离散点的y轴数值。
        /// </summary>
        /// <param name="xs">x轴数值</param>
        /// <param name="ys">y轴数值</param>
        /// <returns>IPolyline</returns>
        public override IPolyline _calc(List<double> xs, List<double> ys)
        {
            if (!(xs != null && ys != null && xs.Count == ys.Count && xs.Count > 0))
            {
                return new _Polyline(new List<double>(), new List<double>()); // 跳过继续执行后面的算法，类返回一个IPolyline，x、y集合都为长度为0的空集。
            }
            List<double> xs2 = new List<double>() { xs.get(0) };
            double result = ys.get(0);
            List<double> ys2 = new List<double>() { result };
            // Example: 3 points give k = 0.5, so ys = [2, 4, 6] yields 2, then 3, then 4.5.
            double k = 2.0 / (xs.Count + 1);
            for (double i = 1; i < xs.Count; i += 1)
            {
                result = k * ys.get(i) + (1 - k) * result;
                xs2.push(xs.get(i));
                ys2.push(result);
            }
            return new _Polyline(xs2, ys2);
        }
    }
}
