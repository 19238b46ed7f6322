/*
 * Declares axis measurement results as sizes for the lines, the labels, a single label and the
 * title, on top of rectangle metrics.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 度量结果，表示一个区域的值，结果根据layout方向的不同，填充到width或height的结构里面
    /// </summary>
    public interface IAxisViewMetricsResult : IRectangleViewMetricsResult
    {
        ISize _linesSize { get; }

        /// <summary>
        /// Both _lablesSize and _labelSize exist, as two separate sizes.
        /// </summary>
        ISize _lablesSize { get; }

        ISize _labelSize { get; }

        ISize _titleSize { get; }
    }
}
