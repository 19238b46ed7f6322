/*
 * Draws a whole series shape and hit-tests points against it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesGraphicShapeView
    {
        void _drawSeriesShape(IRender render, IRenderContext context);
        bool _seriesShapeContains(IPoint point);
    }
}
