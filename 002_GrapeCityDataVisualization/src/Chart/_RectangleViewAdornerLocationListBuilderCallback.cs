/*
 * Builds the four points where the selection adorners of a rectangle view are placed, taken from
 * the view's current rectangle. It also hands out one shared default instance of the builder.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Puts the selection adorners of a rectangle view on the four corners of its rectangle
    /// (left-top, right-top, left-bottom, right-bottom); an empty side counts as 2 wide.
    /// </summary>
    public class _RectangleViewAdornerLocationListBuilderCallback : IRectangleViewAdornerLocationListBuilderCallback
    {
        private static IRectangleViewAdornerLocationListBuilderCallback s_defaultBuilderCallback;

        public static IRectangleViewAdornerLocationListBuilderCallback _getDefaultBuilderCallback()
        {
            // The default instance is made on the first call and returned on every later one.
            if (s_defaultBuilderCallback == null)
            {
                s_defaultBuilderCallback = new _RectangleViewAdornerLocationListBuilderCallback();
            }
            return s_defaultBuilderCallback;
        }

        public List<IPoint> _buildAdornerLocations(IRectangleView view)
        {
            var points = new List<IPoint>();
            var rectangle = view._getRectangle();
            if (rectangle == null)
            {
                // A view with no rectangle gets an empty list, so no adorners are shown.
                return points;
            }
            // A zero or negative side is replaced by 2 so the corners never fall on one point. For
            // example, left 5 with width 0 puts the right corners at x 7.
            double width = rectangle.width > 0 ? rectangle.width : 2;
            double height = rectangle.height > 0 ? rectangle.height : 2;
            double right = rectangle.left + width;
            double bottom = rectangle.top + height;
            // Points are added as the top pair and then the bottom pair, each left before right.
            points.push(DrawingFactory.buildPoint(rectangle.left, rectangle.top));
            points.push(DrawingFactory.buildPoint(right, rectangle.top));
            points.push(DrawingFactory.buildPoint(rectangle.left, bottom));
            points.push(DrawingFactory.buildPoint(right, bottom));
            return points;
        }
    }
}
