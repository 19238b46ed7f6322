using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// sort takes a list, so several sort keys can apply. aggregate is nullable, so unset differs
    /// from First.
    /// </summary>
    public interface IFieldsValueEncodingOption : IValueEncodingOption
    {
        //Suppress Warning 2078
        string field { get; set; }
        string label { get; set; }
        //Suppress Warning 2079
        Aggregate? aggregate { get; set; }
        /// <summary>
        /// 剔除空值
        /// </summary>
        //Suppress Warning 2079
        bool excludeNulls { get; set; }
        /// <summary>
        /// 配置数据点的分组排序
        /// </summary>
        //Suppress Warning 2080
        List<ISortEncodingOption> sort { get; set; }
        //Suppress Warning 2081
        IFilterEncodingOption filter { get; set; }
    }
}
