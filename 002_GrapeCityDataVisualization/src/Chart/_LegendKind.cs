using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// These are flags, so kinds combine with bitwise OR, e.g. PlotColor | PlotSize = 5. No member
    /// is zero, so an empty set has no name.
    /// </summary>
    [Flags]
    public enum _LegendKind
    {
        /// <summary>
        /// 绘图颜色
        /// </summary>
        PlotColor = 1,

        /// <summary>
        /// 图形类型
        /// </summary>
        PlotShape = 2,

        /// <summary>
        /// 绘图大小
        /// </summary>
        PlotSize = 4,

        /// <summary>
        /// 叠加颜色
        /// </summary>
        OverlayColor = 8,

        /// <summary>
        /// 背景颜色
        /// </summary>
        BackgroundColor = 16,

        /// <summary>
        /// 亮度
        /// </summary>
        Lightness = 32,
    }
}
