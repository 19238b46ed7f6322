/*
 * Draws donut shapes and multi-line text through an IRenderEngine, and each class exposes an api
 * identifier string fixed in its constructor. _DrawDonutRenderApi picks one of several outcomes
 * from the radii and sweep: an early exit, a full circle, a ring drawn with fill set to none, or a
 * segment path built by _PathBuilder. _DrawMultiLineStringRenderApi gets a measurer and lets it
 * split the string into measured lines. That measurer is either one registered under
 * "measure.multiline" through its plugin collection or a default built from the wrap policy. It
 * then places each line by writing mode and alignment. Clipping and transform either go straight
 * to an engine call or are applied by wrapping the text in a render group.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// draws a donut.
    /// </summary>
    public class _DrawDonutRenderApi : IDrawDonutRenderApi, IRenderApi
    {
        /// <summary>
        /// Identifier returned by api; it is assigned only once, in the constructor, through the
        /// private setter.
        /// </summary>
        private string _api;

        public _DrawDonutRenderApi()
        {
            this.api = "symbol.draw.donut";
        }

        /// <summary>
        /// draws a donut.
        /// </summary>
        /// <param name="renderEngine"></param>
        /// <param name="cx"></param>
        /// <param name="cy"></param>
        /// <param name="radius"></param>
        /// <param name="innerRadius"></param>
        /// <param name="startAngle"> donut's start angle related to x axis. </param>
        /// <param name="sweepAngle"> donut's sweep angle related to x axis. </param>
        /// <param name="clipping"></param>
        /// <param name="transform"></param>
        public void drawDonut(IRenderEngine renderEngine, double cx, double cy, double radius, double innerRadius, double startAngle, double sweepAngle, IRegion clipping = null, IMatrix transform = null)
        {
            IPath path;
            // A non-positive outer radius or a zero sweep shows nothing, so the method returns
            // before touching the engine; a negative sweep still goes on.
            if (radius <= 0)
            {
                return;
            }
            if (sweepAngle == 0)
            {
                return;
            }
            // A negative inner radius draws a full ellipse of the outer radius with the engine's
            // current fill, ignoring startAngle and sweepAngle.
            if (innerRadius < 0)
            {
                renderEngine.drawEllipse(cx, cy, radius, radius, clipping: clipping, transform: null);
                return;
            }
            // Equal radii give a ring of zero width, so fill is switched to none and then put
            // back, which leaves the caller's fill unchanged; a sweep of at least _Utility._PI2
            // draws the whole ellipse.
            if (innerRadius == radius && sweepAngle >= _Utility._PI2)
            {
                var lastFill = renderEngine.fill;
                renderEngine.fill = _CssColor._none();
                renderEngine.drawEllipse(cx, cy, radius, radius, clipping: clipping, transform: null);
                renderEngine.fill = lastFill;
                return;
            }
            // A partial sweep with equal radii builds a segment path, for example radius 50,
            // innerRadius 50 and half a turn, and draws it with fill none.
            if (innerRadius == radius && sweepAngle < _Utility._PI2)
            {
                var lastFill = renderEngine.fill;
                renderEngine.fill = _CssColor._none();
                path = _PathBuilder._defaultPathBuilder._buildDonutSegment(cx, cy, radius, innerRadius, startAngle, sweepAngle);
                renderEngine.drawPath(path, PathFillType.Evenodd, LineCap.Round, LineJoin.Round, clipping, transform);
                // renderEngine.fill is shared state, so skipping this restore would leave shapes
                // drawn later without their fill.
                renderEngine.fill = lastFill;
                return;
            }
            // Reached when innerRadius is zero or more and differs from radius: the segment path
            // between the two radii is drawn with even-odd fill, round caps and joins, and the
            // given clipping and transform.
            path = _PathBuilder._defaultPathBuilder._buildDonutSegment(cx, cy, radius, innerRadius, startAngle, sweepAngle);
            renderEngine.drawPath(path, PathFillType.Evenodd, LineCap.Round, LineJoin.Round, clipping, transform);
        }

        public string api
        {
            get
            {
                return this._api;
            }
            private set
            {
                this._api = value;
            }
        }

        /// <summary>
        /// Shared instance; the class keeps no per-call state, only the constant api string.
        /// </summary>
        public static readonly _DrawDonutRenderApi _drawDonutRenderApi = new _DrawDonutRenderApi();
    }
    /// <summary>
    /// draws a string.
    /// </summary>
    public class _DrawMultiLineStringRenderApi : IDrawMultiLineStringRenderApi, IRenderApi
    {
        /// <summary>
        /// Consulted when looking up a registered measurer; since it is a constructor argument,
        /// this class has no static shared instance.
        /// </summary>
        private PluginCollection _pluginCollection;

        private string _api;

        public _DrawMultiLineStringRenderApi(PluginCollection pluginCollection)
        {
            this.api = "string.render.multi-line";
            this._pluginCollection = pluginCollection;
        }


        /// <summary>
        /// gets the api that measures a multi-lines string.
        /// </summary>
        /// <param name="wordWrapPolicy"></param>
        protected IMeasureMultiLineStringRenderApi _measureMultiLineStringRenderApi(IStringWrapPolicy wordWrapPolicy)
        {
            IMeasureMultiLineStringRenderApi measureMultiLineStringRenderApi;
            // A builder registered as "measure.multiline" wins only if it implements
            // IMeasureMultiLineStringRenderApi; otherwise the default is built.
            var renderApi = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("measure.multiline", null, _pluginCollection);
            if (renderApi != null && renderApi is IMeasureMultiLineStringRenderApi)
            {
                measureMultiLineStringRenderApi = renderApi as IMeasureMultiLineStringRenderApi;
            }
            else
            {
                // Only this fallback uses wordWrapPolicy, so a registered measurer ignores the
                // policy passed in.
                measureMultiLineStringRenderApi = new _MeasureMultiLineStringRenderApi(wordWrapPolicy);
            }

            return measureMultiLineStringRenderApi;
        }

        /// <summary>
        /// Measures and then draws each line with null clipping and transform; drawMultiLineString
        /// supplies those through a group.
        /// </summary>
        private void _drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle, TextOverflow overflow, HAlign alignment, List<string> separators)
        {
            var measureMultiLineStringRenderApi = this._measureMultiLineStringRenderApi(wordWrapPolicy);
            // In vertical mode the text is measured against the rectangle height, and in
            // horizontal mode against its width.
            if (renderEngine.textWritingMode == TextWritingMode.Vertical)
            {
                var measureResult = measureMultiLineStringRenderApi.measureMultiLineString(renderEngine, s, rectangle.height, overflow, separators);
                // Columns advance leftward from the right edge, with each width taken off x before
                // drawing; Center moves y by (height - column height) / 2 and Right by the whole
                // difference, so height 100 and column 60 give top+20 and top+40.
                var currentX = rectangle.right;
                var currentY = rectangle.top;
                foreach (var m in measureResult.lineMetricsResults)
                {
                    currentX -= (m.size.width);
                    if (alignment == HAlign.Left) //all left
                    {
                        renderEngine.drawString(m.text, currentX - m.size.width, currentY, null, null);
                    }
                    else if (alignment == HAlign.Center) //all center
                    {
                        renderEngine.drawString(m.text, currentX - m.size.width, currentY + (rectangle.height - m.size.height) / 2, null, null);
                    }
                    else if (alignment == HAlign.Right) //all right
                    {
                        renderEngine.drawString(m.text, currentX - m.size.width, currentY + rectangle.height - m.size.height, null, null);
                    }
                }
            }
            else
            {
                var measureResult = measureMultiLineStringRenderApi.measureMultiLineString(renderEngine, s, rectangle.width, overflow, separators);
                var currentX = rectangle.left;
                var currentY = rectangle.top;
                foreach (var m in measureResult.lineMetricsResults)
                {
                    // y grows by each line's height before drawing, so heights 12 and 12 put the
                    // lines at top+12 and top+24.
                    currentY += m.size.height;
                    if (alignment == HAlign.Left) //all left
                    {
                        renderEngine.drawString(m.text, currentX, currentY, null, null);
                    }
                    else if (alignment == HAlign.Center) //all center
                    {
                        // With left 10, width 100 and a line of width 40, Center gives x 40 and
                        // Right gives x 70; an alignment outside these three draws nothing.
                        renderEngine.drawString(m.text, currentX + (rectangle.width - m.size.width) / 2, currentY, null, null);
                    }
                    else if (alignment == HAlign.Right) //all right
                    {
                        renderEngine.drawString(m.text, currentX + rectangle.width - m.size.width, currentY, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// draws a multi-lines string
        /// </summary>
        /// <param name="renderEngine"></param>
        /// <param name="wordWrapPolicy"></param>
        /// <param name="s"></param>
        /// <param name="rectangle"></param>
        /// <param name="overflow"></param>
        /// <param name="alignment"></param>
        /// <param name="clipping"></param>
        /// <param name="transform"></param>
        /// <param name="separators"></param>
        public void drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle, TextOverflow overflow, HAlign alignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null)
        {
            // Null or empty text returns before any measuring or grouping.
            if (_Utility._isNullOrEmptyString(s))
            {
                return;
            }
            // Each line is drawn without clipping or transform, so both are applied only through
            // this group, and it has to be closed with endGroup.
            if (clipping != null || transform != null)
            {
                renderEngine.startGroup(null, clipping, transform);
                this._drawMultiLineString(renderEngine, wordWrapPolicy, s, rectangle, overflow, alignment, separators);
                renderEngine.endGroup();
                return;
            }
            this._drawMultiLineString(renderEngine, wordWrapPolicy, s, rectangle, overflow, alignment, separators);
        }

        public string api
        {
            get
            {
                return this._api;
            }
            private set
            {
                this._api = value;
            }
        }

    }
}
