/*
 * Draws a series shape and hit-tests a point against it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISeriesGraphicShapeView
    {
        void _drawSeriesShape(IRender render, IRenderContext context);

        bool _seriesShapeContains(IPoint point);
    }
}
