namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 用于描述CSS模型的颜色接口
    /// </summary>
    public interface ICssColor : IColor
    {
        /// <summary>
        /// 颜色值，CSS模型, 比如: rgba(0,0,0,0.5)
        /// </summary>
        string color { get; }
    }
}
