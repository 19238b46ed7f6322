/*
 * Drawing facade that holds an IRenderEngine and is also a style holder. A render pass uses
 * beginRender and endRender, transforms go through beginTransform and restoreTransform, and text
 * can be measured as a single line or across lines before it is drawn. Shapes, images, text,
 * donuts and groups each take optional clipping regions and matrices. Reference groups are created
 * as IReferenceGroupRenderEngineElement objects and handled between startReferenceGroup and
 * endReferenceGroup.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRender : IQueryInterface, IStyle
    {
        IRenderEngine renderEngine { get; }
        void beginRender();
        void endRender();

        void setViewportSize(double width, double height);

        void beginTransform();

        void restoreTransform();

        ISize measureSingleLineString(string s);

        /// <summary>
        /// Measures text that may span several lines within a length limit, with an overflow mode
        /// and optional separator strings.
        /// </summary>
        IMultiLineStringMetricsResult measureMultiLineString(string s, double limit, TextOverflow overflow, List<string> separators = null);

        /// <summary>
        /// Creates a group element with its own clipping, transform, viewport, size and offsets;
        /// the optional callback is the group's content drawing.
        /// </summary>
        IReferenceGroupRenderEngineElement createGroup(string className, IRegion clipping, IMatrix transform, IRectangle viewport, double width, double height, double offsetX, double offsetY, CallbackGroupContentDraw callbackDrawContent = null);

        void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement);

        void endReferenceGroup();

        /// <summary>
        /// Every argument defaults to null, so a bare call makes a group with no class name,
        /// clipping, transform or content callback.
        /// </summary>
        void drawGroup(string className = null, IRegion clipping = null, IMatrix transform = null, CallbackGroupContentDraw callbackDrawContent = null);

        void drawPath(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IRegion clipping = null, IMatrix transform = null);

        void drawRect(double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);
        void drawLine(double x1, double y1, double x2, double y2, IRegion clipping = null, IMatrix transform = null);
        void drawLines(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void drawPolygon(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null);
        void drawEllipse(double cx, double cy, double rx, double ry, IRegion clipping = null, IMatrix transform = null);
        void drawImage(IImageInfo image, double left, double top, double width, double height, IRegion clipping = null, IMatrix transform = null);

        void drawSingleLineString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null);

        void drawMultiLineString(string s, IRectangle rectangle, TextOverflow overflow, HAlign horizontalAlignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null);

        /// <summary>
        /// Draws already measured lines inside a rectangle using one horizontal alignment.
        /// </summary>
        void drawMultiLines(List<ILineStringMetricsResult> lines, IRectangle rectangle, HAlign alignment, IRegion clipping = null, IMatrix transform = null);

        /// <summary>
        /// Draws a donut segment from its center, outer and inner radii, start angle and sweep
        /// angle.
        /// </summary>
        void drawDonut(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion clipping = null, IMatrix transform = null);

    }
}
