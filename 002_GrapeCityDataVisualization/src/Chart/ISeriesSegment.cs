/*
 * Series segment whose locations are walked by a callback with caller context, with the point
 * count also available.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesSegment
    {
        void _traversePoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        double _getPointsLength();
    }
}
