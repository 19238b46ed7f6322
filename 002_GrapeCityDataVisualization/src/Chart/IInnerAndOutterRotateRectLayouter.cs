/*
 * Computes one rectangle shape from an inner rectangle shape and an outter rectangle shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IInnerAndOutterRotateRectLayouter : IQueryInterface
    {
        _RectangleShape layoutWithInnerAndOutterRotateRect(_RectangleShape inner, _RectangleShape outter);
    }
}
