/*
 * Drawable symbol with a style and a settable matrix that can render itself and hit-test points.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbol
    {
        IStyle style { get; }
        IMatrix matrix { get; set; }
        void render(IRender render, IRenderContext context);
        bool contains(IPoint point);
    }
}
