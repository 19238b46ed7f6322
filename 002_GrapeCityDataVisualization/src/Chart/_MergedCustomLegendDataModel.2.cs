/*
 * Merged legend data model whose entries are _CustomItemizedValuePointLegendItem objects; the
 * constructor only hands its two source legend data models to the base class.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 合并后的图例.
    /// </summary>
    public class _MergedCustomLegendDataModel : _MergedItemizedLegendDataModel<
        _CustomItemizedValuePointLegendItem>
    {
        public _MergedCustomLegendDataModel(
            ILegendDataModel first,
            ILegendDataModel second
        )
            : base(first, second)
        {
        }
    }
}
