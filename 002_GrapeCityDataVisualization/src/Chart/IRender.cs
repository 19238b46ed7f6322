/*
 * Drawing surface that chart views measure and draw through; it exposes the IRenderEngine behind
 * it. Work is framed between beginRender and endRender, the viewport is sized with
 * setViewportSize, and transforms are opened with beginTransform and closed with restoreTransform.
 * It measures single-line and wrapped text and draws groups, paths, rectangles, lines, polylines,
 * polygons, ellipses, images, strings and donut segments, each draw call taking optional clipping
 * and transform arguments. Groups are either drawn directly with a content callback or created as
 * reference group elements that are then opened and closed with startReferenceGroup and
 * endReferenceGroup.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRender : IQueryInterface , IStyle
    {
        IRenderEngine renderEngine { get; }
        void beginRender();
        void endRender();
        void setViewportSize(double width, double height);
        /// <summary>
        /// Opens a transform scope that restoreTransform closes, so calls are made in pairs.
        /// </summary>
        void beginTransform();
        void restoreTransform();

        // measure
        ISize measureSingleLineString(string s);
        /// <summary>
        /// Measures text that may wrap within limit, using the given overflow mode; separators is
        /// optional and defaults to null.
        /// </summary>
        IMultiLineStringMetricsResult measureMultiLineString(
            string s,
            double limit,
            TextOverflow overflow,
            List<string> separators = null);

        //draw
        void drawGroup(string className = null, IRegion clipping = null, IMatrix transform = null, CallbackGroupContentDraw callbackDrawContent = null);

        /// <summary>
        /// Draws a path with the given fill type, line cap and line join; clipping and transform
        /// default to null here as in every other draw call.
        /// </summary>
        void drawPath(
            IPath path,
            PathFillType fillType,
            LineCap lineCap,
            LineJoin lineJoin,
            IRegion clipping = null,
            IMatrix transform = null);
            
        void drawRect(
            double left,
			double top,
			double width,
			double height,
			IRegion clipping = null,
            IMatrix transform = null);

        void drawLine(
            double x1,
            double y1,
            double x2,
            double y2,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Takes x and y coordinates as two separate lists, as drawPolygon below does.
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

        void drawEllipse(
			double cx,
			double cy,
			double rx,
			double ry,
			IRegion clipping = null,
            IMatrix transform = null);

        void drawImage(
            IImageInfo image,
            double left,
            double top,
            double width,
            double height,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Draws a string at x, y; unlike drawMultiLineString it takes no rectangle, overflow or
        /// alignment.
        /// </summary>
        void drawSingleLineString(
            string s,
            double x,
            double y,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Draws text inside the rectangle using the given overflow mode and horizontal alignment,
        /// with optional separators.
        /// </summary>
        void drawMultiLineString(
            string s,
            IRectangle rectangle,
            TextOverflow overflow,
            HAlign horizontalAlignment,
            IRegion clipping = null,
            IMatrix transform = null,
            List<string> separators = null);

        /// <summary>
        /// Draws lines that are already measured as ILineStringMetricsResult values into the
        /// rectangle with the given alignment.
        /// </summary>
        void drawMultiLines(
            List<ILineStringMetricsResult> lines,
            IRectangle rectangle,
            HAlign alignment,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Draws a ring segment centred on cx, cy between innerRadius and radius, starting at
        /// startAngle and spanning sweepAngle.
        /// </summary>
        void drawDonut( 
            double cx,
            double cy,
            double radius,
            double innerRadius,
            double startAngle,
            double sweepAngle,
            IRegion clipping = null,
            IMatrix transform = null);

        /// <summary>
        /// Returns an IReferenceGroupRenderEngineElement built from the given class name, clipping,
        /// transform, viewport, size, offsets and optional content callback; this is the type that
        /// startReferenceGroup accepts.
        /// </summary>
        IReferenceGroupRenderEngineElement createGroup(
            string className,
            IRegion clipping,
            IMatrix transform,
            IRectangle viewport,
            double width,
            double height,
            double offsetX,
            double offsetY,
            CallbackGroupContentDraw callbackDrawContent = null);

        /// <summary>
        /// Opens drawing into the given reference group; endReferenceGroup takes no argument and
        /// closes it.
        /// </summary>
        void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement);

        void endReferenceGroup();
    }

}
