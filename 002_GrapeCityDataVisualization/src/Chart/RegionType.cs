namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 指定 <see cref="Region"/> 的类型。
    /// </summary>
    public enum RegionType
    {
        /// <summary>
        /// 矩形区域。
        /// </summary>
        RectangleRegion,

        /// <summary>
        /// 路径区域。
        /// </summary>
        PathRegion,

        /// <summary>
        /// 椭圆区域。
        /// </summary>
        EllipseRegion,

        /// <summary>
        /// 多边形区域。
        /// </summary>
        PolygonRegion,

        /// <summary>
        /// 交集区域。
        /// </summary>
        IntersectionRegion,

        /// <summary>
        /// 并集区域
        /// </summary>
        UnionRegion
    }
}
