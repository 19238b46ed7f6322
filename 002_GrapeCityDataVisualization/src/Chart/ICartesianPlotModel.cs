/*
 * Cartesian plot model exposing its Cartesian series models.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPlotModel : IPlotModel
    {
        /// <summary>
        /// 收集所有序列化对象，用于在Plot级别设定Marker属性。
        /// </summary>
        List<ICartesianSeriesModel> seriesList { get; }
    }
}
