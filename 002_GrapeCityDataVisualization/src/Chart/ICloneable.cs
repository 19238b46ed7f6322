namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 提供克隆接口
    /// </summary>
    public interface ICloneable<T>
    {
        /// <summary>
        ///  克隆
        /// </summary>
        T clone();
    }
}
