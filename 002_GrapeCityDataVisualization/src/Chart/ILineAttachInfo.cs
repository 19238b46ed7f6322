namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para>start: 连线方向的起始附加点</para>
    /// <para>end: 与start相反方向的连线基准点</para>
    /// </summary>
    public interface ILineAttachInfo
    {
        /// <summary>
        /// 附加点坐标
        /// </summary>
        IPoint start { get; set; }

        /// <summary>
        /// 基准点坐标
        /// </summary>
        IPoint end { get; set; }
    }
}
