/*
 * Shared comparer instance for sort definitions; all comparison logic comes from
 * _ObjectEqualityComparer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SortDefinitionEqualityComparer : _ObjectEqualityComparer<ISortDefinition>
    {
        public static readonly _SortDefinitionEqualityComparer _sortDefinitionEqualityComparer = new _SortDefinitionEqualityComparer();
    }
}
