/*
 * Curve of a line series. It finds the symbol point before or after a given one, taking a cyclic
 * flag, and walks its curve segments along with their count.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesCurve : ISeriesSegment
    {
        ILineSeriesGraphicShapeView _getSeriesShapeView();
        ISymbolPoint _getPrePoint(ISymbolPoint point, bool cyclic);
        ISymbolPoint _getNextPoint(ISymbolPoint point, bool cyclic);
        void _traverseCurveSegment<TContext>(ITraverseSeriesCurveSegmentCallBack<ISeriesCurveSegment, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        double _getSeriesCurveSegmentLength();
    }
}
