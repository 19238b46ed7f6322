/*
 * Encodes a detail field with sorting, null exclusion and a Group arrangement of cluster, stack or
 * mirror.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IDetailEncodingOption : IEncodingOption
    {
        ISortEncodingOption sort { get; set; }
        Group group { get; set; }
        bool excludeNulls { get; set; }
        /// <summary>
        /// 默认排序是分组之后进行，仅排序分组之前的时候设为true
        /// </summary>
        bool onlySortBeforeGrouping { get; set; }
    }
}
