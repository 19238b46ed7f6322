/*
 * Sort definition that carries only a direction, with no field or aggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SimpleSortDefinition : _SortDefinition
    {
        public _SimpleSortDefinition(bool ascending) : base(ascending)
        {
        }
    }
}
