/*
 * Wraps an optional render engine behind the chart's drawing, measuring and styling interface. The
 * constructor resolves six text, line and donut operations once. Each one comes from the first
 * plugin builder that returns a matching object for its name, or else from a built-in default.
 * Drawing calls forward either to the engine or to those resolved operations, and style properties
 * read and write straight through to the engine's own state. beginTransform and restoreTransform
 * keep a stack of style snapshots, so they must be called in pairs. With no engine, drawing calls
 * do nothing, style getters return defaults and measurements come back zero-sized.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using ts = GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using util = GrapeCity.DataVisualization.Chart._Utility;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Render : IRender, IQueryInterface, IStyle, IWithStringWrapPolicy
    {
        /// <summary>
        /// The six operations are chosen once in the constructor and are readonly. They take the
        /// engine as an argument on each call instead of holding it.
        /// </summary>
        private readonly IMeasureSingleLineStringRenderApi _measureSingleLineStringApi;
        private readonly IMeasureMultiLineStringRenderApi _measureMultiLineStringApi;
        private readonly IDrawSingleLineStringRenderApi _drawSingleLineStringApi;
        private readonly IDrawMultiLineStringRenderApi _drawMultiLineStringApi;
        private readonly IDrawMultiLinesRenderApi _drawMultiLinesApi;
        private readonly IDrawDonutRenderApi _drawDonutApi;
        /// <summary>
        /// Saved style snapshots, used as a stack through push and pop. beginTransform adds one and
        /// restoreTransform removes the newest.
        /// </summary>
        private readonly List<IStyle> _styles = new List<IStyle>(); // Stack
        private IRenderEngine _renderEngine;
        /// <summary>
        /// May be null. Every member below checks this first and returns without touching the
        /// engine when it is null.
        /// </summary>
        public IRenderEngine renderEngine
        {
            get
            {
                return this._renderEngine;
            }
            private set
            {
                this._renderEngine = value;
            }
        }
        /// <summary>
        /// Performs six lookups, all following the same pattern.
        /// </summary>
        public _Render(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            this.renderEngine = renderEngine;
            // The builder collection is searched by operation name. The found object is used only
            // if it also implements the expected interface. Otherwise the built-in default is
            // used. For example, if a builder answers "measureSingleLineString" with an object of
            // an unrelated type, the built-in measurer is still used.
            var measureSingleLineStringApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("measureSingleLineString", pluginOptions, pluginCollection);
            if (measureSingleLineStringApi != null && measureSingleLineStringApi is IMeasureSingleLineStringRenderApi)
            {
                _measureSingleLineStringApi = measureSingleLineStringApi as IMeasureSingleLineStringRenderApi;
            }
            else
            {
                _measureSingleLineStringApi = _MeasureSingleLineStringRenderApi._measureSingleLineStringRenderApi;
            }
            var measureMultiLineStringApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("measureMultiLineString", pluginOptions, pluginCollection);
            if (measureMultiLineStringApi != null && measureMultiLineStringApi is IMeasureMultiLineStringRenderApi)
            {
                _measureMultiLineStringApi = measureMultiLineStringApi as IMeasureMultiLineStringRenderApi;
            }
            else
            {
                // The built-in multi-line measurer is the only default that receives
                // wordWrapPolicy, and the wordWrapPolicy property later reads it back from here.
                // When a plugin supplies the measurer, that measurer's own policy is used and the
                // constructor argument goes unused.
                _measureMultiLineStringApi = new _MeasureMultiLineStringRenderApi(wordWrapPolicy);
            }
            var drawSingleLineStringApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("drawSingleLineString", pluginOptions, pluginCollection);
            if (drawSingleLineStringApi != null && drawSingleLineStringApi is IDrawSingleLineStringRenderApi)
            {
                _drawSingleLineStringApi = drawSingleLineStringApi as IDrawSingleLineStringRenderApi;
            }
            else
            {
                _drawSingleLineStringApi = _DrawSingleLineStringRenderApi._drawSingleLineStringRenderApi;
            }
            var drawMultiLineStringApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("drawMultiLineString", pluginOptions, pluginCollection);
            if (drawMultiLineStringApi != null && drawMultiLineStringApi is IDrawMultiLineStringRenderApi)
            {
                _drawMultiLineStringApi = drawMultiLineStringApi as IDrawMultiLineStringRenderApi;
            }
            else
            {
                // The built-in multi-line drawer receives the plugin collection rather than the
                // wrap policy. The policy is passed to it on each call instead.
                _drawMultiLineStringApi = new _DrawMultiLineStringRenderApi(pluginCollection);
            }
            var drawMultiLinesApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("drawMultiLines", pluginOptions, pluginCollection);
            if (drawMultiLinesApi != null && drawMultiLinesApi is IDrawMultiLinesRenderApi)
            {
                _drawMultiLinesApi = drawMultiLinesApi as IDrawMultiLinesRenderApi;
            }
            else
            {
                _drawMultiLinesApi = _DrawMultiLinesRenderApi._drawMultiLinesRenderApi;
            }
            var drawDonutApi = _BuildInRenderApiBuilderCollection.
                _buildInRenderApiBuilders().
                renderApi("drawDonut", pluginOptions, pluginCollection);
            if (drawDonutApi != null && drawDonutApi is IDrawDonutRenderApi)
            {
                _drawDonutApi = drawDonutApi as IDrawDonutRenderApi;
            }
            else
            {
                _drawDonutApi = _DrawDonutRenderApi._drawDonutRenderApi;
            }
        }
        /// <summary>
        /// Takes the style snapshot before the engine begins. endRender undoes this in reverse
        /// order, so style changes made during rendering are rolled back afterwards.
        /// </summary>
        public void beginRender()
        {
            this.beginTransform();
            if (this.renderEngine != null)
            {
                this.renderEngine.beginRender();
            }
        }
        public void endRender()
        {
            if (this.renderEngine != null)
            {
                this.renderEngine.endRender();
            }
            // Restores last, after the engine has ended, so it pops the snapshot pushed by the
            // matching beginRender.
            this.restoreTransform();
        }
        public void setViewportSize(double width, double height)
        {
            if (this.renderEngine != null)
            {
                this.renderEngine.setViewportSize(width, height);
            }
        }
        public void beginTransform()
        {
            // The clone is made from this render, whose style properties read from the engine.
            // With no engine, the snapshot therefore holds defaults, and fontStyle is held as
            // Normal.
            this._styles.push(_StyleCloneMaker._styleCloneMaker._cloneOf(this));
        }
        public void restoreTransform()
        {
            // A restore with no matching begin throws. An unbalanced pair would otherwise silently
            // leave the wrong style in effect.
            if (this._styles.Count <= 0)
            {
                throw new AssertError(ErrorCode._Render_styles_has_more_pop_than_push,
                    this._styles
                );
            }

            var style = this._styles.pop();
            if (style != null)
            {
                // Copying the snapshot onto this render writes each value through the style
                // setters into the engine. A null snapshot is popped but leaves the current style
                // unchanged.
                _StyleUtility._copyAllStyle(this, style);
            }
        }
        /// <summary>
        /// Delegates to the resolved measurer, passing the engine so the measurer can use the
        /// engine's current font settings.
        /// </summary>
        public ISize measureSingleLineString(string s)
        {
            if (this.renderEngine == null)
            {
                // Returns a 0 by 0 size instead of null, so callers can use the result without a
                // null check.
                return DrawingFactory.buildSize(0, 0);
            }
            return this._measureSingleLineStringApi.measureSingleLineString(this.renderEngine, s);
        }
        public IMultiLineStringMetricsResult measureMultiLineString(string s, double limit, Options.TextOverflow overflow, List<string> separators = null) 
        {
            if (this.renderEngine == null)
            {
                // Returns no lines and a zero size. Layout code that loops over the lines
                // therefore gets nothing to place.
                return new _MultiLineStringMetricsResult(new List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));
            }
            return this._measureMultiLineStringApi.measureMultiLineString(this.renderEngine, s, limit, overflow, separators);
        }
        /// <summary>
        /// Only engines that implement IPrimitivesRenderEngine can create a reusable group. For
        /// others, null is returned and the callback is not run.
        /// </summary>
        public IReferenceGroupRenderEngineElement createGroup(string className, IRegion clipping, IMatrix transform, IRectangle viewport, double width, double height, double offsetX, double offsetY, CallbackGroupContentDraw callbackDrawContent = null)
        {
            if (this.renderEngine == null || !(this.renderEngine is IPrimitivesRenderEngine))
            {
                return null;
            }
            var group = (this.renderEngine as IPrimitivesRenderEngine).
                createGroup(className, clipping, transform, viewport, width, height);
            // If the engine returns no group, the offsets are not set, the callback is skipped and
            // endGroup is not called. Null is passed back to the caller.
            if (group != null)
            {
                group.offsetX = offsetX;
                group.offsetY = offsetY;
                if (callbackDrawContent != null)
                {
                    // The callback receives this render, so its drawing calls and style changes
                    // pass through the same engine between the creation of the group and endGroup.
                    callbackDrawContent(this);
                }
                // endGroup is called here, so the caller gets a finished group and must not close
                // it again.
                this.renderEngine.endGroup();
            }
            return group;
        }
        public void drawGroup(string className = null, IRegion clipping = null, IMatrix transform = null, CallbackGroupContentDraw callbackDrawContent = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            // With no class name, no clipping and no transform, a group would add nothing. The
            // callback then draws directly, and no startGroup or endGroup pair is issued.
            if (util._isNullOrEmptyString(className) && clipping == null && transform == null)
            {
                if (callbackDrawContent != null)
                {
                    callbackDrawContent(this);
                }
                return;
            }
            // startGroup and endGroup bracket the callback, so everything it draws is issued
            // between them.
            this.renderEngine.startGroup(className, clipping, transform);
            if (callbackDrawContent != null)
            {
                callbackDrawContent(this);
            }
            this.renderEngine.endGroup();
        }
        /// <summary>
        /// Passes straight through. Unlike drawRect and drawLine, it does no empty-shape check
        /// here.
        /// </summary>
        public void drawPath(IPath path, Options.PathFillType fillType, Options.LineCap lineCap, Options.LineJoin lineJoin, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this.renderEngine.drawPath(path, fillType, lineCap, lineJoin, clipping, transform);
        }
        public void drawRect(double x, double y, double w, double h, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            // Skips rectangles without positive width and height. For example, w = 0 and h = 5
            // draws nothing, and so does a NaN size, because NaN > 0 is false. Negative sizes are
            // not flipped.
            if (!(w > 0 && h > 0))
            {
                return;
            }
            this.renderEngine.drawRect(x, y, w, h, clipping, transform);
        }
        public void drawLine(double x1, double y1, double x2, double y2, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            // A segment whose two ends are the same point has zero length and is not sent to the
            // engine. Coordinates are compared exactly, so points that are nearly equal are still
            // drawn.
            if (x1 == x2 && y1 == y2)
            {
                return;
            }
            this.renderEngine.drawLine(x1, y1, x2, y2, clipping, transform);
        }
        /// <summary>
        /// The x and y lists are forwarded unchanged. Pairing them up by index is left to the
        /// engine.
        /// </summary>
        public void drawLines(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this.renderEngine.drawLines(xs, ys, clipping, transform);
        }
        public void drawPolygon(List<double> xs, List<double> ys, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this.renderEngine.drawPolygon(xs, ys, clipping, transform);
        }
        public void drawEllipse(double cx, double cy, double rx, double ry, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this.renderEngine.drawEllipse(cx, cy, rx, ry, clipping, transform);
        }
        public void drawImage(IImageInfo image, double x, double y, double w, double h, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this.renderEngine.drawImage(image, x, y, w, h, clipping, transform);
        }
        /// <summary>
        /// Text drawing goes through the resolved operation rather than the engine directly, so a
        /// plugin can replace it.
        /// </summary>
        public void drawSingleLineString(string s, double x, double y, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            this._drawSingleLineStringApi.drawSingleLineString(this.renderEngine, s, x, y, clipping, transform);
        }
        public void drawMultiLineString(string s, IRectangle rectangle, Options.TextOverflow overflow, Options.HAlign alignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null)
        {

            if (this.renderEngine == null)
            {
                return;
            }
            // The wrap policy passed here comes from the measurer chosen in the constructor. Text
            // is therefore wrapped by the same policy that was used to measure it.
            this._drawMultiLineStringApi.drawMultiLineString(this.renderEngine, this.wordWrapPolicy, s, rectangle, overflow, alignment, clipping, transform, separators);
        }
        public void drawMultiLines(List<ILineStringMetricsResult> lines, IRectangle rectangle, Options.HAlign alignment, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            // Draws lines that a caller has already measured, for example the lines returned by
            // measureMultiLineString, within the rectangle using the given alignment.
            this._drawMultiLinesApi.drawMultiLines(this.renderEngine, lines, rectangle, alignment, clipping, transform);
        }
        public void drawDonut(double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion clipping = null, IMatrix transform = null)
        {
            if (this.renderEngine == null)
            {
                return;
            }
            // Angles and radii are forwarded unchanged to the resolved donut operation.
            this._drawDonutApi.drawDonut(this.renderEngine, cx, cy, radius, innerRadius, startAngle, sweepAngle, clipping, transform);
        }
        /// <summary>
        /// Reference groups exist only on IPrimitivesRenderEngine engines. On any other engine,
        /// both start and end are silently ignored, so calls stay balanced.
        /// </summary>
        public void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement)
        {
            if (this.renderEngine == null || !(this.renderEngine is IPrimitivesRenderEngine))
            {
                return;
            }
            (this.renderEngine as IPrimitivesRenderEngine).
                startReferenceGroup(referenceGroupElement);
        }
        public void endReferenceGroup()
        {
            if (this.renderEngine == null || !(this.renderEngine is IPrimitivesRenderEngine))
            {
                return;
            }
            (this.renderEngine as IPrimitivesRenderEngine).
                endReferenceGroup();
        }
        #region IStyle
        /// <summary>
        /// Each style property below reads and writes the engine's state directly and keeps no copy
        /// here. With no engine, a getter returns null and a setter drops the value.
        /// </summary>
        public double? fillOpacity
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.fillOpacity;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fillOpacity = value;
            }
        }
        public IColor fill
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.fill;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fill = value;
            }
        }
        public double? strokeOpacity
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.strokeOpacity;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.strokeOpacity = value;
            }
        }
        public IColor stroke
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.stroke;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.stroke = value;
            }
        }
        public double? strokeWidth
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.strokeWidth;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.strokeWidth = value;
            }
        }
        public string strokeDasharray
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.strokeDasharray;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.strokeDasharray = value;
            }
        }

        /// <summary>
        /// Forwarded unchanged. Any scaling of the stroke width is applied by the engine.
        /// </summary>
        public bool? scalingStroke
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.scalingStroke;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.scalingStroke = value;
            }
        }
        public string fontFamily
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.fontFamily;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fontFamily = value;
            }
        }
        /// <summary>
        /// Font size is carried as a string and forwarded unchanged, without parsing.
        /// </summary>
        public string fontSize
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.fontSize;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fontSize = value;
            }
        }
        public string fontWeight
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.fontWeight;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fontWeight = value;
            }
        }

        /// <summary>
        /// Unlike the other getters, this one returns Normal rather than null when there is no
        /// engine. A style snapshot taken then records Normal, and restoring it tries to set
        /// Normal.
        /// </summary>
        public Chart.FontStyle? fontStyle
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return Chart.FontStyle.Normal;
                }
                return this.renderEngine.fontStyle;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.fontStyle = value;
            }
        }
        public double? textOpacity
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textOpacity;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textOpacity = value;
            }
        }
        /// <summary>
        /// Text fill is a string here, while fill and stroke use IColor.
        /// </summary>
        public string textFill
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textFill;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textFill = value;
            }
        }
        public bool? textOverline
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textOverline;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textOverline = value;
            }
        }
        public bool? textLineThrough
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textLineThrough;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textLineThrough = value;
            }
        }
        public bool? textUnderline
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textUnderline;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textUnderline = value;
            }
        }
        /// <summary>
        /// Forwarded as a nullable value, so null reaches the engine unchanged.
        /// </summary>
        public Chart.TextWritingMode? textWritingMode
        {
            get
            {
                if (this.renderEngine == null)
                {
                    return default;
                }
                return this.renderEngine.textWritingMode;
            }
            set
            {
                if (this.renderEngine == null)
                {
                    return;
                }
                this.renderEngine.textWritingMode = value;
            }
        }
        #endregion

        #region IWithStringWrapPolicy
        /// <summary>
        /// Read-only. The value is taken from the resolved multi-line measurer and not from a field
        /// of this class.
        /// </summary>
        public IStringWrapPolicy wordWrapPolicy
        {
            get
            {
                return this._measureMultiLineStringApi.wordWrapPolicy;
            }
        }
        #endregion

        #region IQueryInterface
        /// <summary>
        /// Returns this render for the two names it supports, and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == _pluginType.IRender ||
                name == _pluginType.IReferenceSetter)
            {
                return this;
            }
            return null;
        }
        #endregion
    }
}
