/*
 * Holds the period shared by the moving-average trendlines, which their _calc methods read. The
 * setter and the constructor both go through _set_period. It keeps only non-null, non-NaN values
 * greater than 1 and otherwise leaves the stored value unchanged. As a result, an unset or
 * rejected period reads back as 2.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 作用于一组离散点的算法实现抽象类。该类型是移动平均算法类型实现的基类。
    /// </summary>
    /// <seealso cref="Chart._DiscretePointTrendline" />
    public abstract class _MovingAverageTrendline : _DiscretePointTrendline
    {
        /// <summary>
        /// Stays null until a valid value is accepted.
        /// </summary>
        private double? _period;
        /// <summary>
        /// 计算范围
        /// </summary>
        /// <value>正整数double代表计算范围</value>
        public double? period
        {
            get
            {
                // The getter never returns null, so callers can use .Value directly.
                return (this._period == null) ? 2 : this._period.Value;

            }
            set
            {
                this._set_period(value);
            }
        }


        /// <summary>
        /// 创建一个新的 <see cref="_MovingAverageTrendline"/> 类的实例。
        /// </summary>
        /// <param name="period">计算范围</param>
        public _MovingAverageTrendline(double? period)
        {
            this._set_period(period);
        }

        /// <summary>
        /// 设置计算范围
        /// </summary>
        /// <param name="value">计算范围</param>
        private void _set_period(double? value)
        {
            if (!Functions.isNaN(value) && value != null)
            {
                double? candidate = value;
                double? lowerBound = 1;
                if (candidate > lowerBound)
                {
                    this._period = value;
                }
            }
        }
    }

}
