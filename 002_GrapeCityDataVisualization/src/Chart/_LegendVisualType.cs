namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// With Buildin, a value of 5,000 falls in the middle range and 2,500,000 in the large one.
    /// </summary>
    public enum _LegendVisualType
    {
        /// <summary>
        /// 内置大小范围的图例颜色图
        /// 用于气泡图等依赖数据范围确定图例样式的情况
        /// 小范围:1-999
        /// 中范围:1000-999,999
        /// 大范围:1,000,000-999,999,999
        /// </summary>
        Buildin = 0,
        /// <summary>
        /// itemized：项化映射，适用于不连续的数据，例如饼状图等
        /// </summary>
        Itemized = 1,
        /// <summary>
        /// 线性映射：已知全部数据范围的情况下，线性插值
        /// </summary>
        Linear = 2,
    }
}
