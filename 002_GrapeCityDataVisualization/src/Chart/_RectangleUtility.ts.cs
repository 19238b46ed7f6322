/*
 * Static helpers for rectangle geometry: an emptiness test, the bounding union and the overlap of
 * several rectangles, inflation, and scaling about the center. Union and intersection start from
 * the first rectangle's edges, fold in each later rectangle edge by edge, and build the result
 * through DrawingFactory.buildRectangle from left, top, width and height. Inflate and scale work
 * on a clone, so the caller's rectangle keeps its values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public  class _RectangleUtility
    {
        public  static bool _isEmpty(IRectangle rectangle)
        {
            // Empty means zero or negative width or height; for example, left 10 and right 10 give
            // width 0, so the result is true.
            return rectangle.right - rectangle.left <= 0 || rectangle.bottom - rectangle.top <= 0 ? true : false;
        }
        public  static IRectangle _unionOfRectangles(params IRectangle[] rectangles)
        {
            double top = default, right = default, bottom = default;
            int i = default;
            // With no rectangles there are no edges to start the fold from, so an assert error is
            // thrown.
            if (rectangles.Length == 0)
            {
                throw new AssertError(ErrorCode.Assert_EmptyArray, System.Array.Empty<object>());
            }
            double left = rectangles[0].left;
            top = rectangles[0].top;
            right = rectangles[0].right;
            bottom = rectangles[0].bottom;

            // Each later rectangle can only push edges outward. For example, (left 0, top 0, right
            // 10, bottom 10) and (5, 5, 20, 8) give left 0, top 0, right 20 and bottom 10, which
            // becomes width 20 and height 10.
            for (i = 1; i < rectangles.Length; i++)
            {
                var r = rectangles[i];
                left = TypeScript.Math.min(left, r.left);
                top = TypeScript.Math.min(top, r.top);
                right = TypeScript.Math.max(right, r.right);
                bottom = TypeScript.Math.max(bottom, r.bottom);
            }
            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }
        public  static IRectangle _intersectionOfRectangle(params IRectangle[] rectangles)
        {
            double top = default, right = default, bottom = default;
            int i = default;
            if (rectangles.Length == 0)
            {
                throw new AssertError(ErrorCode.Assert_EmptyArray, System.Array.Empty<object>());
            }
            double left = rectangles[0].left;
            top = rectangles[0].top;
            right = rectangles[0].right;
            bottom = rectangles[0].bottom;

            // Each later rectangle can only pull edges inward: the largest left and top, and the
            // smallest right and bottom.
            for (i = 1; i < rectangles.Length; i++)
            {
                var r = rectangles[i];
                left = TypeScript.Math.max(left, r.left);
                top = TypeScript.Math.max(top, r.top);
                right = TypeScript.Math.min(right, r.right);
                bottom = TypeScript.Math.min(bottom, r.bottom);
            }
            // Rectangles that merely touch still pass, giving zero width or height. If they don't
            // overlap, as when right 5 is less than left 8, a zero rectangle at the origin is
            // returned instead of one with negative size.
            if (right >= left && bottom >= top)
            {
                return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
            }
            return DrawingFactory.buildRectangle(0, 0, 0, 0);
        }
        public  static IRectangle _inflateRectangle(IRectangle rectangle, double dx, double dy)
        {
            // inflate changes the rectangle it is called on, so the argument is cloned first to
            // keep it unchanged.
            rectangle = rectangle.clone();
            rectangle.inflate(dx, dy);
            return rectangle;
        }
        public  static IRectangle _scaleRectangle(IRectangle rectangle, double scale)
        {
            double height = default;
            rectangle = rectangle.clone();
            // A scale of zero or below returns an unchanged copy. Otherwise left and top move back
            // by half the growth so the center stays put: width 10 at scale 2 becomes 20 and left
            // moves back by 5.
            if (scale > 0)
            {
                var width = rectangle.width * scale;
                height = rectangle.height * scale;
                rectangle.left -= (width - rectangle.width) / 2;
                rectangle.top -= (height - rectangle.height) / 2;
                rectangle.width = width;
                rectangle.height = height;
            }
            return rectangle;
        }
    }
}
