/*
 * Computes a weighted moving average trendline. Within each window of period values, the oldest
 * value gets weight 1 and the newest gets weight period. Each output is the weighted sum divided
 * by period * (period + 1) / 2 and is placed at the x of the window's last index. Both the
 * weighted sum and the plain window sum are rolled forward for each point rather than computed
 * again.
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
    /// 加权移动平均计算作用于一组离散点的算法实现类。
    /// </summary>
    public class _WeightedMovingAverageTrendline : _MovingAverageTrendline
    {
        /// <summary>
        /// 创建一个新的 <see cref="_WeightedMovingAverageTrendline"/> 类的实例。
        /// </summary>
        /// <param name="period">计算范围</param>
        public _WeightedMovingAverageTrendline(double? period) : base(period)
        {
        }

        /// <summary>
        /// 用计算<see cref="_WeightedMovingAverageTrendline"/>方式更新一组离散点的y轴数值。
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
            double weightedSum = 0;
            double sum = 0;
            // Seeds the first window; the plain sum is kept because the rolling update below needs
            // it.
            for (int i = 0; i < period; i += 1)
            {
                var weight = i + 1;
                weightedSum = weightedSum + weight * ys.get(i);
                sum = sum + ys.get(i);
            }//加权总数
            double Total = weightedSum;//权重加权
            List<double> xs2 = new List<double>() { xs.get(period - 1) };
            List<double> ys2 = new List<double>() { weightedSum / (period * (period + 1) / 2) };
            for (var i = period; i < xs.Count; i += 1)
            {
                // Shifting the window lowers every old weight by one, which subtracts the plain
                // sum, and adds the new value at weight period. This line must use sum before the
                // next line shifts it. Example: ys = [1, 2, 3] with period 2 starts at 5 / 3, then
                // Total = 5 + 2 * 3 - 3 = 8, giving 8 / 3.
                Total = Total + period * ys.get(i) - sum;
                sum = sum + ys.get(i) - ys.get(i - period);
                xs2.push(xs.get(i));
                ys2.push(Total / (period * (period + 1) / 2));
            }
            return new _Polyline(xs2, ys2);
        }
    }

}
