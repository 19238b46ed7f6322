/*
 * Holds the shared layout values: the default title gap, and the minimum plot size as a fraction.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyParallelCoordinateSystemViewLayoutConstants
    {
        /// <summary>
        /// 标题间距
        /// </summary>
        public const double _titleGap = 15;

        /// <summary>
        /// 最小内部绘图区的宽度或高度
        /// </summary>
        public const double _minInnerPlotAreaWidthOrHeight = 0.25;
    }
}
