/*
 * Helpers that copy read-only points, sizes and rectangles into new instances from DrawingFactory,
 * build an all-zero rectangle, and test whether one rectangle lies inside another.
 */
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DrawingUtility
    {
		public static IPoint _buildPointFromReadOnlyPoint(IReadOnlyPoint point) => DrawingFactory.buildPoint(point.x, point.y);

        public static ISize _buildSizeFromReadOnlySize(IReadOnlySize size)
        {
            return DrawingFactory.buildSize(size.width,size.height);
        }
        public static IRectangle _buildRectangleFromReadOnlyRectangle(IReadOnlyRectangle rectangle)
        {
		    return DrawingFactory.buildRectangle(rectangle.left,rectangle.top,rectangle.width,rectangle.height);
			
        }
        public static IRectangle _buildEmptyRectangle()
        {
			return DrawingFactory.buildRectangle(0,0,0,0);
		}

		public static bool _rectangleInRectangle(IRectangle rectangle, IRectangle container)
		{
			// Bounds are inclusive, so a rectangle equal to its container counts as inside; (0, 0,
			// 10, 10) is within (0, 0, 10, 10).
			if (rectangle.left >= container.left && rectangle.right <= container.right && rectangle.top >= container.top && rectangle.bottom <= container.bottom)
			{
				return true;
			}
			return false;
		}
	}
}
