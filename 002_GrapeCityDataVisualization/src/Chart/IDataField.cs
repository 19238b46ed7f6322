/*
 * A named field from a data source, with name, encoding name and display name.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 与其他属性共享的接口，如sort.by、filter.field都会使用该接口，表达一个待查询的字段
    /// </summary>
    public interface IDataField : IEquatable<IDataField>
    {
        string _name { get; }
        string _dataSource { get; }

        //已经确定用name表示原始查询名称，encodingName表示去掉格式化后的CFR可过滤的名称
        string _getName();
        string _getEncodingName();
        string _getDisplayName();
    }
}
