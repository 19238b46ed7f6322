/*
 * Supplies the value used when sorting.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISortValue
    {
        GrapeCity.DataVisualization.Options.DataValueType _getSortValue();
    }
}
