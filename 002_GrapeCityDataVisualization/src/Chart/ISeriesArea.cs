/*
 * Area series made of pieces. It gives its shape view and the neighbouring points of a location,
 * with a cyclic flag, and it visits its pieces with an index and a shared context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesArea
    {
        //获取seriesGraphicShape
        IAreaSeriesGraphicShapeView _getSeriesView();
        //获取指定点前一个点
        IXyLocation _getPrePoint( IXyLocation point, bool cyclic);

        //获取指定点后一个点 
        IXyLocation _getNextPoint( IXyLocation point, bool cyclic);
        void _traverseAreaPiece<TContext>(ITraverseCallbackWithContextAndIndex<ISeriesAreaPiece, TContext> callback, TContext context) where TContext : class, ITraverseContext;
    }
}
