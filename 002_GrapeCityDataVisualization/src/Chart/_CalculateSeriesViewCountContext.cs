/*
 * Running total carried through a cartesian group traversal to count series views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _CalculateSeriesViewCountContext : _TraverseContext
    {
        public int Count { get; set; }

        public _CalculateSeriesViewCountContext()
        {
            Count = 0;
        }
    }
}
