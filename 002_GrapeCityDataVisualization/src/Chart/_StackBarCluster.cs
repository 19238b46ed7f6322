/*
 * Gives a stacked rectangular bar cluster its bounding rectangle, which is the union of the
 * bounding rectangles of its visible point views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Drawing;
    using GrapeCity.DataVisualization.Infra.Common;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _StackBarCluster : _StackClusterView, IStackBarCluster
    {
        public _StackBarCluster(ICartesianPlotView plotview, List<ICartesianPointView> cluster) : base(plotview, cluster) { }

        /// <summary>
        /// The first visible point's rectangle seeds the result, and an empty rectangle is used
        /// when that rectangle is null. Later null rectangles are skipped. With no visible points
        /// the result stays null.
        /// </summary>
        public IRectangle _rectangle()
        {
            var points = _points();
            IRectangle result = null;
            for (var index = 0; index < points.Count; index += 1)
            {
                var rectangle = points.get(index)._getBoundingRectangle();
                var isFirst = index == 0;
                if (isFirst)
                {
                    result = rectangle != null ? rectangle : _DrawingUtility._buildEmptyRectangle();
                }
                else
                {
                    var hasRectangle = rectangle != null;
                    if (hasRectangle)
                    {
                        result = _RectangleUtility._unionOfRectangles(result, rectangle);
                    }
                }
            }

            return result;
        }
    }
}
