/*
 * Declares a candlestick shape with read-only top and bottom line endpoints and a read-only middle
 * rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICandlestickGraphicsShape : IGraphicsShape1
    {
        IReadOnlyPoint _getTopStart();

        IReadOnlyPoint _getTopEnd();

        IReadOnlyPoint _getBottomStart();

        IReadOnlyPoint _getBottomEnd();

        IReadOnlyRectangle _getMiddleRect();
    }
}
