/*
 * Wraps a render engine behind the chart's IRender interface, adding style save/restore, text
 * measuring and a few drawing filters on top of it. The constructor picks six text and shape
 * helpers, taking a plugin-supplied implementation when the builder collection returns one of the
 * right interface and a built-in default otherwise. Drawing and measuring calls go through the
 * engine directly or through those helpers, and every call first checks that an engine is present.
 * Style properties read and write the engine's own state, so beginTransform and restoreTransform
 * snapshot and restore that state on a stack, and beginRender and endRender bracket a whole pass
 * with one such pair.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Holds no drawing state of its own apart from the saved-style stack: fills, strokes and fonts
    /// all live on the engine and are reached through the properties below.
    /// </summary>
    public class _Render:IRender
    {
        /// <summary>
        /// Each helper field below is set exactly once in the constructor and is never null
        /// afterwards, because every lookup has a built-in fallback.
        /// </summary>
        private readonly IMeasureSingleLineStringRenderApi _measureSingleLineStringRenderApi;
        private readonly IMeasureMultiLineStringRenderApi _measureMultiLineStringRenderApi;
        private readonly IDrawSingleLineStringRenderApi _drawSingleLineStringRenderApi;
        private readonly IDrawMultiLineStringRenderApi _drawMultiLineStringRenderApi;
        private readonly IDrawMultiLinesRenderApi _drawMultiLinesRenderApi;
        private readonly IDrawDonutRenderApi _drawDonutRenderApi;
        /// <summary>
        /// Saved style snapshots, used as a stack through push and pop; every beginTransform must
        /// be matched by one restoreTransform, or a later restore will act on the wrong snapshot or
        /// throw on an empty stack.
        /// </summary>
        private readonly List<IStyle> _transformStyleStack;

        /// <summary>
        /// Declared nullable even though the constructor takes a non-null engine, so every member
        /// guards against null and then silently does nothing or returns an empty result.
        /// </summary>
        public IRenderEngine? renderEngine { get; private set; }

        public _Render(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, List<IConfigPluginOption>? pluginOptions, PluginCollection? pluginCollection)
        {
            _transformStyleStack = new List<IStyle>();

            // The same lookup pattern repeats for each helper: query the builder collection by a
            // fixed name with the plugin options, and keep the result only if it implements the
            // expected interface; a null result or one of the wrong type falls back to the
            // default.
            var api = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("MeasureSingleLineStringRenderApi", pluginOptions, pluginCollection);
            if (api != null && api is IMeasureSingleLineStringRenderApi)
                _measureSingleLineStringRenderApi = api as IMeasureSingleLineStringRenderApi;
            else
                _measureSingleLineStringRenderApi = _MeasureSingleLineStringRenderApi._measureSingleLineStringRenderApi;

            var api1 = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("MeasureMultiLineStringRenderApi", pluginOptions, pluginCollection);
            if (api1 != null && api1 is IMeasureMultiLineStringRenderApi)
                _measureMultiLineStringRenderApi = api1 as IMeasureMultiLineStringRenderApi;
            else
                _measureMultiLineStringRenderApi = new _MeasureMultiLineStringRenderApi(wordWrapPolicy);

            var api2 = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("DrawSingleLineStringRenderApi", pluginOptions, pluginCollection);
            if (api2 != null && api2 is IDrawSingleLineStringRenderApi)
                _drawSingleLineStringRenderApi = api2 as IDrawSingleLineStringRenderApi;
            else
                _drawSingleLineStringRenderApi = _DrawSingleLineStringRenderApi._drawSingleLineStringRenderApi;

            var api3 = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("DrawMultiLineStringRenderApi", pluginOptions, pluginCollection);
            if (api3 != null && api3 is IDrawMultiLineStringRenderApi)
                _drawMultiLineStringRenderApi = api3 as IDrawMultiLineStringRenderApi;
            else
                _drawMultiLineStringRenderApi = new _DrawMultiLineStringRenderApi(pluginCollection);

            var api4 = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("DrawMultiLinesRenderApi", pluginOptions, pluginCollection);
            if (api4 != null && api4 is IDrawMultiLinesRenderApi)
                _drawMultiLinesRenderApi = api4 as IDrawMultiLinesRenderApi;
            else
                _drawMultiLinesRenderApi = _DrawMultiLinesRenderApi._drawMultiLinesRenderApi;

            var api5 = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("DrawDonutRenderApi", pluginOptions, pluginCollection);
            if (api5 != null && api5 is IDrawDonutRenderApi)
                _drawDonutRenderApi = api5 as IDrawDonutRenderApi;
            else
                _drawDonutRenderApi = _DrawDonutRenderApi._drawDonutRenderApi;

            // The engine is stored last; none of the lookups above depend on it.
            this.renderEngine = renderEngine;
        }

        public void beginRender()
        {
            // The style snapshot is taken before the engine starts its pass, and endRender
            // restores it only after the engine has finished, so the two calls mirror each other.
            beginTransform();

            if (renderEngine != null)
                renderEngine.beginRender();
        }

        public void endRender()
        {
            if (renderEngine != null)
                renderEngine.endRender();

            // Pops the snapshot pushed by beginRender; calling endRender without a matching
            // beginRender throws from restoreTransform when the stack is empty.
            restoreTransform();
        }

        public void setViewportSize(double width, double height)
        {
            if (renderEngine != null)
                renderEngine.setViewportSize(width, height);
        }

        public void beginTransform()
        {
            // Pushes whatever _cloneOf returns for this render; since the style properties read
            // from the engine, the snapshot reflects the engine's current fill, stroke and font
            // settings.
            this._transformStyleStack.push(_StyleCloneMaker._styleCloneMaker._cloneOf(this));
        }

        public void restoreTransform()
        {
            // An unbalanced restore is treated as a programming error and raised as an AssertError
            // rather than ignored.
            if (this._transformStyleStack.Count <= 0)
                throw new AssertError(ErrorCode.InvalidParam, this._transformStyleStack);

            var top = this._transformStyleStack.pop();
            // A null snapshot is popped but skips the copy, so the current style stays as it is.
            if (top != null)
            {
                // Writes the saved values back through this render's style properties, which in
                // turn set them on the engine.
                _StyleUtility._copyAllStyle(this, top);
            }
        }

        public ISize measureSingleLineString(string s)
        {
            // Without an engine the measurement is a 0 by 0 size, so layout code gets an empty box
            // instead of null.
            if (renderEngine == null)
                return DrawingFactory.buildSize(0, 0);

            return this._measureSingleLineStringRenderApi.measureSingleLineString(renderEngine, s);
        }

        public IMultiLineStringMetricsResult measureMultiLineString(string s, double limit, TextOverflow overflow, List<string>? separators = null)
        {
            // Likewise returns an empty line list with a zero size, which callers can treat as "no
            // text".
            if (renderEngine == null)
                return new _MultiLineStringMetricsResult(new List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));

            return this._measureMultiLineStringRenderApi.measureMultiLineString(renderEngine, s, limit, overflow, separators);
        }

        public IReferenceGroupRenderEngineElement? createGroup(string? className, IRegion? clipping, IMatrix? transform, IRectangle viewport, double width, double height, double offsetX, double offsetY, CallbackGroupContentDraw? callbackDrawContent = null)
        {
            // Reference groups exist only on engines that also implement IPrimitivesRenderEngine;
            // any other engine, or none, gives null and the callback is not run.
            if (renderEngine == null || renderEngine is not IPrimitivesRenderEngine)
                return null;

            // Offsets are not passed to the engine here; they are stored on the returned element
            // afterwards.
            var referenceGroupRenderEngineElement = (renderEngine as IPrimitivesRenderEngine)!.createGroup(className, clipping, transform, viewport, width, height);
            if (referenceGroupRenderEngineElement != null)
            {
                referenceGroupRenderEngineElement.offsetX = offsetX;
                referenceGroupRenderEngineElement.offsetY = offsetY;
                // The callback draws while the new group is still open, so its output goes into
                // that group; the group is then closed with endGroup.
                if (callbackDrawContent != null)
                    callbackDrawContent(this);

                // endGroup runs only when the engine returned an element, so a null element also
                // means the callback was skipped and no group was closed.
                renderEngine.endGroup();
            }

            return referenceGroupRenderEngineElement;
        }

        public void drawGroup(string? className = null, IRegion? clipping = null, IMatrix? transform = null, CallbackGroupContentDraw? callbackDrawContent = null)
        {
            if (renderEngine == null)
                return;

            // A group is opened only when it would carry something: a non-empty class name, a clip
            // region or a transform. For example, drawGroup(null, null, null, cb) runs cb straight
            // into the current group, while drawGroup("axis") wraps it in a start/end pair.
            if (!_Utility._isNullOrEmptyString(className)
                || clipping != null
                || transform != null)
            {
                renderEngine.startGroup(className, clipping, transform);

                if (callbackDrawContent != null)
                    callbackDrawContent(this);

                renderEngine.endGroup();
            }
            else
            {
                if (callbackDrawContent != null)
                    callbackDrawContent(this);
            }
        }

        /// <summary>
        /// Path drawing has no size filter, unlike drawRect and drawLine below; the engine gets
        /// every path as given.
        /// </summary>
        public void drawPath(IPath path, PathFillType fillType, LineCap lineCap, LineJoin lineJoin, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            renderEngine.drawPath(path, fillType, lineCap, lineJoin, clipping, transform);
        }

        public void drawRect(double x, double y, double w, double h, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            // Rectangles with zero or negative width or height are dropped, so drawRect(10, 10, 0,
            // 5) and drawRect(10, 10, 5, -3) both draw nothing.
            if (w > 0 && h > 0)
                renderEngine.drawRect(x, y, w, h, clipping, transform);
        }

        public void drawLine(double x1, double y1, double x2, double y2, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            // Only zero-length lines are skipped: (5, 5) to (5, 5) draws nothing, while (5, 5) to
            // (5, 6) is passed on.
            if (x1 != x2 || y1 != y2)
                renderEngine.drawLine(x1, y1, x2, y2, clipping, transform);
        }

        /// <summary>
        /// The coordinate lists are handed on unchecked; pairing xs with ys and handling unequal
        /// lengths is left to the engine.
        /// </summary>
        public void drawLines(List<double> xs, List<double> ys, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            renderEngine.drawLines(xs, ys, clipping, transform);
        }

        public void drawPolygon(List<double> xs, List<double> ys, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            renderEngine.drawPolygon(xs, ys, clipping, transform);
        }

        public void drawEllipse(double cx, double cy, double rx, double ry, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            renderEngine.drawEllipse(cx, cy, rx, ry, clipping, transform);
        }

        public void drawImage(IImageInfo image, double x, double y, double w, double h, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            renderEngine.drawImage(image, x, y, w, h, clipping, transform);
        }

        /// <summary>
        /// Text drawing goes through the chosen helper rather than the engine, so a plugin helper
        /// can change how strings are placed.
        /// </summary>
        public void drawSingleLineString(string s, double x, double y, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            _drawSingleLineStringRenderApi.drawSingleLineString(renderEngine, s, x, y, clipping, transform);
        }

        public void drawMultiLineString(string s, IRectangle rectangle, TextOverflow overflow, HAlign alignment, IRegion? clipping = null, IMatrix? transform = null, List<string>? separators = null)
        {
            if (renderEngine == null)
                return;

            // The wrap policy passed along is the measurer's, via the wordWrapPolicy property,
            // which keeps wrapping for drawing and for measuring the same.
            _drawMultiLineStringRenderApi.drawMultiLineString(renderEngine, wordWrapPolicy, s, rectangle, overflow, alignment, clipping, transform, separators);
        }

        /// <summary>
        /// Draws lines that were already measured, for example the lines in a
        /// measureMultiLineString result, so the text is not wrapped a second time.
        /// </summary>
        public void drawMultiLines(List<ILineStringMetricsResult> lines, IRectangle rectangle, HAlign alignment, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            _drawMultiLinesRenderApi.drawMultiLines(renderEngine, lines, rectangle, alignment, clipping, transform);
        }

        public void drawDonut(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion? clipping = null, IMatrix? transform = null)
        {
            if (renderEngine == null)
                return;

            // Angles and radii are passed through unchanged; their units and what an inner radius
            // of zero means are decided by the donut helper.
            _drawDonutRenderApi.drawDonut(renderEngine, cx, cy, radius, innerRadius, startAngle, sweepAngle, clipping, transform);
        }

        public void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement)
        {
            // As with createGroup, engines without the primitives interface make this a no-op, so
            // start and end calls stay balanced only if both see the same engine.
            if (renderEngine == null || renderEngine is not IPrimitivesRenderEngine)
                return;

            (renderEngine as IPrimitivesRenderEngine)!.startReferenceGroup(referenceGroupElement);
        }

        public void endReferenceGroup()
        {
            // Ends the group begun by startReferenceGroup; with no primitives engine it does
            // nothing, matching the start call.
            if (renderEngine == null || renderEngine is not IPrimitivesRenderEngine)
                return;

            (renderEngine as IPrimitivesRenderEngine)!.endReferenceGroup();
        }

        /// <summary>
        /// Each style property below forwards straight to the engine: the getter gives null when
        /// there is no engine, and the setter drops the value, so a read after a write returns null
        /// in that case.
        /// </summary>
        public double? fillOpacity
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fillOpacity;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fillOpacity = value;
            }
        }

        public IColor? fill
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fill;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fill = value;
            }
        }

        public double? strokeOpacity
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.strokeOpacity;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.strokeOpacity = value;
            }
        }

        public IColor? stroke
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.stroke;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.stroke = value;
            }
        }

        public double? strokeWidth
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.strokeWidth;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.strokeWidth = value;
            }
        }

        public string? strokeDasharray
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.strokeDasharray;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.strokeDasharray = value;
            }
        }

        public bool? scalingStroke
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.scalingStroke;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.scalingStroke = value;
            }
        }

        public string? fontFamily
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fontFamily;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fontFamily = value;
            }
        }

        public string? fontSize
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fontSize;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fontSize = value;
            }
        }

        public string? fontWeight
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fontWeight;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fontWeight = value;
            }
        }

        /// <summary>
        /// Unlike the other style getters, this one falls back to FontStyle.Normal rather than null
        /// when there is no engine.
        /// </summary>
        public FontStyle? fontStyle
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.fontStyle;

                return FontStyle.Normal;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.fontStyle = value;
            }
        }

        public double? textOpacity
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textOpacity;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textOpacity = value;
            }
        }

        /// <summary>
        /// Text color is carried as a string here, while fill and stroke use IColor.
        /// </summary>
        public string? textFill
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textFill;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textFill = value;
            }
        }

        public bool? textOverline
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textOverline;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textOverline = value;
            }
        }

        public bool? textLineThrough
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textLineThrough;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textLineThrough = value;
            }
        }

        public bool? textUnderline
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textUnderline;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textUnderline = value;
            }
        }

        public TextWritingMode? textWritingMode
        {
            get
            {
                if (renderEngine != null)
                    return renderEngine.textWritingMode;

                return null;
            }

            set
            {
                if (renderEngine != null)
                    renderEngine.textWritingMode = value;
            }
        }

        /// <summary>
        /// Read-only and taken from the multi-line measurer, so it reflects the plugin's policy
        /// when a plugin measurer was chosen, not necessarily the constructor's argument.
        /// </summary>
        public IStringWrapPolicy wordWrapPolicy
        {
            get
            {
                return _measureMultiLineStringRenderApi.wordWrapPolicy;
            }
        }

        /// <summary>
        /// Only the two names given here are recognised, and for both the render returns itself,
        /// since it implements those methods; the comparison is exact and case-sensitive, and any
        /// other name gives null.
        /// </summary>
        public IQueryInterface? queryInterface(string name)
        {
            if(name == "measureMultiLineString" || name == "drawMultiLines")
                return this;

            return null;
        }
    }
}
