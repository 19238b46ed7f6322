/*
 * One drawable piece of a series curve with its own style. It hit-tests a point and walks its
 * symbol points along with their count.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesCurveSegment
    {
        ISeriesCurve _getSeriesCurve();

        IStyle _getStyle();

        void _drawCurve(IRender render, IRenderContext context);

        bool _contains(IPoint point);

        void _traverseSymbolPoint<TContext>(ITraverseSymbolPointCallBack<ISymbolPoint, TContext> callback, TContext context)
                where TContext : ITraverseContext;

        double _getPointViewsLength();
    }
}
