/*
 * Computes a stacked bar cluster's bounding rectangle as the union of the rectangles of its
 * visible points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StackBarCluster : _StackClusterView, IStackBarCluster, IStackClusterView
    {
        public _StackBarCluster(ICartesianPlotView plotview, List<ICartesianPointView> cluster) : base(plotview, cluster)
        {
        }

        public IRectangle _rectangle()
        {
            List<ICartesianPointView> pv = this._points();
            IRectangle Rect = null;
            // The first visible point seeds the result, or an empty rectangle if its own rectangle
            // is null. Later null rectangles are skipped, and a cluster with no visible points
            // returns null.
            for (int i = 0; i < pv.Count; i++)
            {
                IRectangle rect = pv[i]._getBoundingRectangle();
                if (i == 0)
                {
                    Rect = rect != null ? rect : _DrawingUtility._buildEmptyRectangle();
                }
                else if (rect != null)
                {
                    Rect = _RectangleUtility._unionOfRectangles(Rect,rect);
                }
            }
            return Rect;
        }
    }
}
