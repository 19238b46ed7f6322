/*
 * Area of one area series. It finds the location before or after a given location, taking a cyclic
 * flag, and walks its area pieces through a callback that carries caller context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesArea
    {
        IAreaSeriesGraphicShapeView _getSeriesView();
        IXyLocation _getPrePoint(IXyLocation point, bool cyclic);

        IXyLocation _getNextPoint(IXyLocation point, bool cyclic);

        void _traverseAreaPiece<TContext>(ITraverseSeriesAreaPieceCallBack<ISeriesAreaPiece, TContext> callback, TContext context)
            where TContext : ITraverseContext;
    }
}
