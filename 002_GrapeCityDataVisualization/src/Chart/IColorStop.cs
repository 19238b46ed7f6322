using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 描述颜色渐变的色标
    /// </summary>
    public interface IColorStop : IEquatable<IColorStop>
    {
        /// <summary>
        ///  颜色值，CSS颜色模型, 比如: rgba(0,0,0,0.5)
        /// </summary>
        string color { get; set; }
        /// <summary>
        ///  范围：0-1
        /// </summary>
        double stop { get; set; }
    }
}
