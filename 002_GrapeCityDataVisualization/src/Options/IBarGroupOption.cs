/*
 * Describes a bar group by value field, key, cluster name and an optional width.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBarGroupOption : IOption
    {
        string valueField { get; set; }
        DataValueType key { get; set; }
        /// <summary>
        /// 宽度
        /// <para>各分类栏柱状宽度, 如果未设置则所有类目宽度等宽</para>
        /// </summary>
        double? width { get; set; }
        string cluster { get; set; }
    }
}
