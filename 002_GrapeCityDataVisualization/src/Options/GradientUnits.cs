namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 无单位用户空间坐标系（User Space Coordinate System）
    /// 基于包围盒坐标系（Bounding Box Coordinate System）
    /// 
    /// 为了使CSS Image中径向渐变更容易实现，不设置也不允许设置gradientUnits参数属性值，其默认值被固定为objectBoundingBox(包围盒坐标系)。
    /// </summary>
    public enum GradientUnits
    {
        /// <summary>
        /// 包围盒坐标系
        /// </summary>
        ObjectBoundingBox = 0,
        /// <summary>
        /// 用户坐标系
        /// </summary>
        UserSpaceOnUse = 1,
    }
}
