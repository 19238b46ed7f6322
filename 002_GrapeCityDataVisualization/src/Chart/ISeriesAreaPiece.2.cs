/*
 * One piece of a series area. It draws itself and hit-tests a point. It walks its upper points and
 * lower points separately, each with its own count, and converts to a polygon shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesAreaPiece
    {
        ISeriesArea _getSeriesArea();

        void _drawPiece(IRender render, IRenderContext context);

        bool _contains(IPoint point);

        void _traverseUpperPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        double _getUpperPointsLength();

        void _traverseLowerPoint<TContext>(ITraverseXyLocationCallBack<IXyLocation, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        double _getLowerPointsLength();

        IPolygonShape _toPolygonShape();
    }
}
