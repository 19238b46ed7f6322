/*
 * Low-level drawing engine that IRender exposes through its renderEngine property: a disposable
 * style holder that draws strings, paths, rectangles, lines, polygons, ellipses and images, each
 * with optional clipping and transform. Work runs between beginRender and endRender and can be
 * nested in startGroup and endGroup pairs, and single strings can be measured before drawing.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngine :
        IStyle
        , System.IDisposable
    {
        void beginRender();

        void endRender();

        void setViewportSize(double width, double height);

        /// <summary>
        /// All arguments default to null, so a group may carry no class name, clipping or
        /// transform.
        /// </summary>
        void startGroup(string className = null, IRegion clipping = null, IMatrix transform = null);
        void endGroup();

        ISize measureString(string s);

        void drawString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null);

        void drawPath(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IRegion clipping = null, IMatrix transform = null);

        void drawRect(double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);
        void drawLine(double x1, double y1, double x2, double y2, IRegion clipping = null, IMatrix transform = null);
        /// <summary>
        /// Points come as two separate lists, so point i is (xs[i], ys[i]).
        /// </summary>
        void drawLines(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void drawPolygon(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void drawEllipse(double cx, double cy, double rx, double ry, IRegion clipping = null, IMatrix transform = null);
        void drawImage(IImageInfo image, double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);

    }

}
