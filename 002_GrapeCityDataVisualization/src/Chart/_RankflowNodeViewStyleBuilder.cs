/*
 * Sets up the parallel point style builder for rankflow node views, passing false and an optional
 * color builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowNodeViewStyleBuilder<TPointView> : _ParallelPointStyleBuilder<TPointView> where TPointView: class, IRankflowNodeView
    {
        public _RankflowNodeViewStyleBuilder(IPointColorBuilder pointColorBuilder = null) : base(false, pointColorBuilder)
        {
        }
    }
}
