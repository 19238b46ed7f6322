/*
 * Low-level drawing backend, returned by IRender.renderEngine, that is also disposable. It frames
 * work between beginRender and endRender, sets the viewport size and nests groups that have an
 * optional class name, clipping and transform. It measures and draws plain strings and draws
 * paths, rectangles, lines, polylines, polygons, ellipses and images, each with optional clipping
 * and transform arguments.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngine : IStyle, IDisposable
    {
        //渲染，结束
        void beginRender();
        void endRender();

        //设置视图大小
        void setViewportSize(double width, double height);

        /// <summary>
        /// Opens a group with an optional class name, clipping and transform; endGroup closes it,
        /// so the two calls are paired.
        /// </summary>
        void startGroup(string className = null,
            IRegion clipping = null,
            IMatrix transform = null);

        void endGroup();

        /// <summary>
        /// Measures only a plain string; this contract has no multi-line measurement, unlike
        /// IRender.
        /// </summary>
        ISize measureString(string s);
        void drawString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null);

        /// <summary>
        /// Draws a path with the given fill type, line cap and line join.
        /// </summary>
        void drawPath(IPath path,
            PathFillType fillType,
            LineCap lineCap,
            LineJoin lineJoin,
            IRegion clipping = null,
            IMatrix transform = null);

        void drawRect(double left,
            double top,
            double width,
            double height,
            IRegion clipping = null,
            IMatrix transform = null);

        void drawLine(double x1,
            double y1,
            double x2,
            double y2,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Takes polyline coordinates as two separate lists of x and y values, as drawPolygon below
        /// does.
        /// </summary>
        void drawLines(
            List<double> xs,
            List<double> ys,
            IRegion clipping = null,
            IMatrix transform = null);

        void drawPolygon(
            List<double> xs,
            List<double> ys,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Draws an ellipse centred on cx, cy with radii rx and ry.
        /// </summary>
        void drawEllipse(double cx,
            double cy,
            double rx,
            double ry,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Draws the image into the area given by left, top, width and height.
        /// </summary>
        void drawImage(IImageInfo image, double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);
    }
}
