/*
 * Computes a moving total trendline: each output point holds the sum of the last period y values
 * ending at its index and is placed at that index's x. The period from the base class is trimmed
 * to Count - 1, so at least one point follows the first window. A single input point yields an
 * empty result. The totals are never divided by period.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 各年移动总计计算作用于一组离散点的算法实现类。主要用于展示财政年度。
    /// </summary>
    public class _MovingAnnualTotalTrendline : _MovingAverageTrendline
    {
        /// <summary>
        /// 创建一个新的 <see cref="_MovingAnnualTotalTrendline"/> 类的实例。
        /// </summary>
        /// <param name="period">计算范围</param>
        public _MovingAnnualTotalTrendline(double? period) : base(period)
        {
        }

        /// <summary>
        /// 用计算<see cref="_MovingAnnualTotalTrendline"/>方式更新一组离散点的y轴数值。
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
            List<double> ys2 = new List<double>() { this._sum(ys, period) };
            double avg = ys2.get(0);
            for (double i = period; i < xs.Count; i += 1)
            {
                xs2.push(xs.get(i));
                // Sliding the window adds the value that enters it and drops the one that leaves
                // it. Example: ys = [1, 2, 3, 4] with period 2 gives 3, then 3 + 3 - 1 = 5, then 5
                // + 4 - 2 = 7.
                avg += ys.get(i) - ys.get(i - period);
                ys2.push(avg);
            }
            return new _Polyline(xs2, ys2);
        }

        // 计算前period项的和。
        // a 集合
        // b Period
        // 如果移动平均结束位置超过存在的y值，sum第二参数为period修剪后的值。
        private double _sum(List<double> a, double b)
        {
            double c = 0;
            for (int i = 0; i < b; i += 1)
            {
                c += a.get(i);
            }
            // Returns the plain sum, not a mean.
            return c;
        }
    }


}
