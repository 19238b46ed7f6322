namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 文本布局结果
    /// </summary>
    public enum _PositionLabelResultCode
    {
        /// <summary>
        /// 布局成功
        /// </summary>
        Success,

        /// <summary>
        /// 剩余空间不足
        /// </summary>
        NoSpace,

        /// <summary>
        /// 文本重叠
        /// </summary>
        Overlap
    }
}
