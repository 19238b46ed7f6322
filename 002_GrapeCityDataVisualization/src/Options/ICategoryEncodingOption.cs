/*
 * Encodes a category field, with an optional sort and filter, a flag to drop null values, and a
 * nullable date mode.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ICategoryEncodingOption : IEncodingOption
    {
        ISortEncodingOption sort { get; set; }
        bool excludeNulls { get; set; }
        IFilterEncodingOption filter { get; set; }
        DateMode? dateMode { get; set; }
        /// <summary>
        /// 默认排序是分组之后进行，仅排序分组之前的时候设为true
        /// </summary>
        bool onlySortBeforeGrouping { get; set; }
    }
}
