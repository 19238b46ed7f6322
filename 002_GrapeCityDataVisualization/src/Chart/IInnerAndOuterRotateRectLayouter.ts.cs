/*
 * Queryable layouter that returns a rectangle shape placed using an inner and an outer rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IInnerAndOutterRotateRectLayouter : IQueryInterface
    {
        _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter);
    }
}
