namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Default is zero, so an unset funnel type takes the automatic choice.
    /// </summary>
    public enum FunnelType
    {
        Default = 0,//自动
        EqualBar = 1,//柱子长度相等
        Bar = 2,//柱子长度不等
        Pyramid = 3,//金字塔形状
    }
}
