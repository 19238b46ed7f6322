/*
 * One piece of an area series, bounded by upper and lower point runs that are traversed and
 * counted separately. The piece can draw itself, test whether it contains a point and convert
 * itself to a polygon shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesAreaPiece : IWithContains
    {
        ISeriesArea _getSeriesArea();
        void _drawPiece(IRender render, IRenderContext context);
        void _traverseUpperPoint<TContext>(ITraverseCallbackWithContextAndIndex<IXyLocation, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        double _getUpperPointsLength();
        void _traverseLowerPoint<TContext>(ITraverseCallbackWithContextAndIndex<IXyLocation, TContext> callback, TContext context) where TContext : class, ITraverseContext;
        double _getLowerPointsLength();
        IPolygonShape _toPolygonShape();
    }
}
