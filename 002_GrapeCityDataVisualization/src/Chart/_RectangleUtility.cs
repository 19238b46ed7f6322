/*
 * Static helpers that test, combine and resize IRectangle values. The union and intersection
 * methods take the first rectangle's edges as a starting value, then widen or narrow those edges
 * over the remaining rectangles. They build the result through DrawingFactory.buildRectangle,
 * passing width and height found as right minus left and bottom minus top. The inflate and scale
 * helpers work on the value returned by clone() rather than on the argument.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    ///@internal
    public class _RectangleUtility
    {
        /// <summary>
        /// Zero width or height counts as empty, so the 0,0,0,0 rectangle returned for disjoint
        /// intersections is empty here.
        /// </summary>
        public static bool _isEmpty(IRectangle rectangle)
        {
            return rectangle.right - rectangle.left <= 0
                || rectangle.bottom - rectangle.top <= 0;
        }

        /// 获得包含多个矩形最小的矩形
        public static IRectangle _unionOfRectangles(params IRectangle[] rectangles)
        {
            // Unlike RegionBuilder, which returns null for unusable input, an empty argument list
            // throws AssertError.
            if (rectangles.Length == 0)
            {
                throw new AssertError(ErrorCode._arguments_is_empty, new object[] { });
            }

            var left = rectangles[0].left;
            var top = 0.0;
            var right = 0.0;
            var bottom = 0.0;

            top = rectangles[0].top;
            right = rectangles[0].right;
            bottom = rectangles[0].bottom;
            // Example: edges (left 0, top 0, right 10, bottom 10) and (left 20, top 5, right 30,
            // bottom 30) give left 0, top 0, right 30, bottom 30, so the result is
            // buildRectangle(0, 0, 30, 30). A single rectangle gives a rectangle with its own
            // edges.
            for (var i = 1; i < rectangles.Length; i++)
            {
                var rect = rectangles[i];
                top = Math.min(top, rect.top);
                bottom = Math.max(bottom, rect.bottom);
                left = Math.min(left, rect.left);
                right = Math.max(right, rect.right);
            }

            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }

        /// 获得多个矩形相交的矩形
        public static IRectangle _intersectionOfRectangle(params IRectangle[] rectangles)
        {
            if (rectangles.Length == 0)
            {
                throw new AssertError(ErrorCode._arguments_is_empty, new object[] { });
            }

            var left = rectangles[0].left;
            var top = 0.0;
            var right = 0.0;
            var bottom = 0.0;

            top = rectangles[0].top;
            right = rectangles[0].right;
            bottom = rectangles[0].bottom;
            // Example: (left 0, top 0, right 10, bottom 10) and (left 5, top 5, right 15, bottom
            // 15) narrow to left 5, top 5, right 10, bottom 10, giving buildRectangle(5, 5, 5, 5).
            for (var i = 1; i < rectangles.Length; i++)
            {
                var rect = rectangles[i];
                left = Math.max(left, rect.left);
                top = Math.max(top, rect.top);
                bottom = Math.min(bottom, rect.bottom);
                right = Math.min(right, rect.right);
            }
            // Edges that only touch, where right equals left, still pass this test and give a
            // zero-width rectangle at the touching position rather than the zero rectangle.
            if (!(right >= left && bottom >= top))
            {
                return DrawingFactory.buildRectangle(0, 0, 0, 0); //不相交时返回0,0,0,0的矩形
            }
            else
            {
                return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
            }
        }

        /// <summary>
        /// dx and dy are passed unchanged to the inflate method of the clone, and that clone is
        /// returned.
        /// </summary>
        public static IRectangle _inflateRectangle(IRectangle rectangle, double dx, double dy)
        {
            rectangle = rectangle.clone();
            rectangle.inflate(dx, dy);
            return rectangle;
        }

        /// <summary>
        /// Scales about the centre. With width 10 and scale 2, the new width is 20 and left moves 5
        /// to the left, so the centre stays in place. A scale of zero or below returns the clone
        /// unchanged.
        /// </summary>
        public static IRectangle _scaleRectangle(IRectangle rectangle, double scale)
        {
            rectangle = rectangle.clone();
            if (scale > 0)
            {
                var width = rectangle.width * scale;
                var height = rectangle.height * scale;
                rectangle.left -= (width - rectangle.width) / 2;
                rectangle.top -= (height - rectangle.height) / 2;
                rectangle.width = width;
                rectangle.height = height;
            }
            return rectangle;
        }
    }
}
