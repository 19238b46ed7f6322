/*
 * Converts a left/top/width/height rectangle into an unrotated _RectangleShape; for example, left
 * 10, top 20, width 40 and height 30 give center (30, 35).
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ShapeBuilder
    {
        public static readonly _ShapeBuilder _defaultShapeBuilder = new _ShapeBuilder();

        public _RectangleShape _BuildRectangleShapeFromRect(IRectangle rectangle)
        {
            var centerX = rectangle.left + rectangle.width / 2;
            var centerY = rectangle.top + rectangle.height / 2;
            return new _RectangleShape(centerX, centerY, rectangle.width, rectangle.height, 0);
        }
    }

}
