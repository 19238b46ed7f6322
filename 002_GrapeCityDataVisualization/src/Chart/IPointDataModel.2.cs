/*
 * Data model for a point, with the values in a get-only dictionary property keyed by string; the
 * dictionary itself can still be changed.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Point中数字类型字段都被数据模块抽取到此对象中
    /// </summary>
    public interface IPointDataModel : IDataModel
    {
        Dictionary<string, DataValueType> extends { get; }
    }
}
