namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 数据范围按条件过滤后的类型
    /// </summary>
    public enum _DataScaleFilteredType
    {
        /// <summary>
        /// 解释为值都在范围内
        /// </summary>
        FilterIn,
        /// <summary>
        /// 在已过滤条件下按照未过滤来处理
        /// </summary>
        FilterOut,
        /// <summary>
        /// 过滤后数据为空，筛选条件之下没有数据可以统计数据范围
        /// </summary>
        Empty,
    }
}
