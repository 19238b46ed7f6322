/*
 * Drawing operations that an IRenderEngineElement draws itself with. It sets the viewport size,
 * opens and closes groups, and renders strings, paths, rectangles, lines, polylines, polygons,
 * ellipses and images, each with optional clipping and transform arguments. The drawing set
 * matches IRenderEngine under render-prefixed names, but this contract has no begin or end render
 * calls and no string measurement; it also carries IStyle.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
    
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngineApi : IStyle
    {
        void setRenderViewportSize(double width, double height);

        /// <summary>
        /// Opens a group with an optional class name, clipping and transform; endRenderGroup closes
        /// it, so the two calls are paired.
        /// </summary>
        void startRenderGroup(
            string className = null,
            IRegion clipping = null,
            IMatrix transform = null);

        void endRenderGroup();

        /// <summary>
        /// Renders a string at x, y; this contract offers no way to measure it first.
        /// </summary>
        void renderString(
            string s,
            double x,
            double y,
            IRegion clipping = null,
            IMatrix transform = null);

        void renderPath(
            IPath path,
            PathFillType fillType,
            LineCap lineCap,
            LineJoin lineJoin,
            IRegion clipping = null,
            IMatrix transform = null);

        void renderRect(
            double left,
            double top,
            double width,
            double height,
            IRegion clipping = null,
            IMatrix transform = null);

        void renderLine(
            double x1,
            double y1,
            double x2,
            double y2,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Takes x and y coordinates as two separate lists, as renderPolygon below does.
        /// </summary>
        void renderLines(
            List<double> xs,
            List<double> ys,
            IRegion clipping = null,
            IMatrix transform = null);

        void renderPolygon(
            List<double> xs,
            List<double> ys,
            IRegion clipping = null,
            IMatrix transform = null);

        void renderEllipse(
            double cx,
            double cy,
            double rx,
            double ry,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Renders the image into the area given by left, top, width and height.
        /// </summary>
        void renderImage(
            IImageInfo image,
            double left,
            double top,
            double width,
            double height,
            IRegion clipping = null,
            IMatrix transform = null);

        
    }
}
