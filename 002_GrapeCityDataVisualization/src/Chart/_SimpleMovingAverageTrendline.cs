/*
 * Computes a simple moving average trendline: each output point holds the mean of the last period
 * y values ending at its index and is placed at that index's x. The first point is the mean of the
 * first period values, at x[period - 1]. Each later point is updated from the one before it rather
 * than summed again. The period is trimmed to Count - 1, and a single input point or invalid lists
 * give an empty result.
 */
using GrapeCity.DataVisualization.String;
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using SystemMath = System.Math;
using SystemString = System.String;
using SystemRegex = System.Text.RegularExpressions.Regex;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 简单移动平均计算作用于一组离散点的算法实现类。
    /// </summary>
    /// <seealso cref="Chart._MovingAverageTrendline" />
    public class _SimpleMovingAverageTrendline : _MovingAverageTrendline
    {
        /// <summary>
        /// 创建一个新的 <see cref="_SimpleMovingAverageTrendline"/> 类的实例。
        /// </summary>
        /// <param name="period">计算范围</param>
        public _SimpleMovingAverageTrendline(double? period) : base(period)
        {
        }

        /// <summary>
        /// 用计算<see cref="_SimpleMovingAverageTrendline"/>方式更新一组离散点的y轴数值。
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
            double period = this.period.Value;
            if (period > xs.Count - 1)
            {
                period = xs.Count - 1;
            }
            if (period <= 0)
            {
                return new _Polyline(new List<double>(), new List<double>()); // 跳过继续执行后面的算法，类返回一个IPolyline，x、y集合都为长度为0的空集。
            }
            List<double> xs2 = new List<double>() { xs.get(period - 1) };
            List<double> ys2 = new List<double>() { this._sum(ys, period) }; // sum(*args) / period
            double avg = ys2.get(0);
            for (double i = period; i < xs.Count; i += 1)
            {
                xs2.push(xs.get(i));
                // Shifting the window changes the mean by the entering value minus the leaving
                // value, divided by period. Example: ys = [1, 2, 3, 4] with period 2 gives 1.5,
                // then 1.5 + (3 - 1) / 2 = 2.5, then 3.5.
                avg += (ys.get(i) - ys.get(i - period)) / period;
                ys2.push(avg);
            }
            return new _Polyline(xs2, ys2);
        }

        // 计算前period项的平均值。
        // a 集合
        // b period
        // 如果移动平均结束位置超过存在的y值，sum第二参数为period修剪后的值。
        private double _sum(List<double> a, double b)
        {
            double c = 0;
            for (int i = 0; i < b; i += 1)
            {
                c += a.get(i);
            }
            // Only reached with b > 0, since the caller returns early otherwise.
            return c  / b;
        }

    }
}
