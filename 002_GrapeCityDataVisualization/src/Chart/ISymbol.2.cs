/*
 * Symbol with a style and a settable matrix that renders itself and hit-tests points.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbol
    {
        IStyle style { get; }
        IMatrix matrix { get; set; }
        void render(IRender render, IRenderContext context);
        bool  contains(IPoint point);
    }
}
