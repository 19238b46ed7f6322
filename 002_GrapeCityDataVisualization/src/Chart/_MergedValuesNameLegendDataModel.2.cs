/*
 * Merged legend data model holding _ItemizedValuesNameLegendItem entries, built from two legend
 * data models that the constructor passes straight to its base.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValuesNameLegendDataModel : _MergedItemizedLegendDataModel<_ItemizedValuesNameLegendItem>
    {
        public _MergedValuesNameLegendDataModel(
            ILegendDataModel first,
            ILegendDataModel second
        ) : base(
            first,
            second
        )
        {
        }
    }
}
