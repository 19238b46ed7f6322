namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Center is zero. Per the trailing grammar, one horizontal and one vertical keyword can
    /// combine, e.g. left top.
    /// </summary>
    public enum GradientPositionKeyword
    {
        /// <summary>
        /// 居中：垂直中线和水平中线的交点上
        /// </summary>
        Center,
        /// <summary>
        /// 左侧（垂直线）
        /// </summary>
        Left,
        /// <summary>
        /// 右侧（垂直线）
        /// </summary>
        Right,
        /// <summary>
        /// 顶部（水平线）
        /// </summary>
        Top,
        /// <summary>
        /// 底部（水平线）
        /// </summary>
        Bottom,// center | [ left | right ] | [ top | bottom ]
    }
}
