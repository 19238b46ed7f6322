/*
 * The drawing set of IRenderEngine under render-prefixed names, without begin or end render calls,
 * disposal or measuring. IRenderEngineElement.draw receives this interface, so elements draw
 * through it.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngineApi :
        IStyle
    {
        void setRenderViewportSize(double width, double height);

        /// <summary>
        /// Groups are opened and closed by separate calls; class name, clipping and transform
        /// default to null.
        /// </summary>
        void startRenderGroup(string className = null, IRegion clipping = null, IMatrix transform = null);
        void endRenderGroup();

        void renderString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null);

        void renderPath(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IRegion clipping = null, IMatrix transform = null);

        void renderRect(double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);
        void renderLine(double x1, double y1, double x2, double y2, IRegion clipping = null, IMatrix transform = null);
        /// <summary>
        /// Point coordinates come as parallel xs and ys lists, read pairwise by index.
        /// </summary>
        void renderLines(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void renderPolygon(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void renderEllipse(double cx, double cy, double rx, double ry, IRegion clipping = null, IMatrix transform = null);
        void renderImage(IImageInfo image, double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);
    }
}
