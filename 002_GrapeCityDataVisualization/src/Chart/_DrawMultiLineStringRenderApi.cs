/*
 * Lays out and draws a wrapped, multi-line string inside a rectangle. A measuring API first splits
 * the text into sized lines, and each line is then placed according to the engine's text writing
 * mode and the horizontal alignment. The measurer comes from the built-in render API builders when
 * one is registered, otherwise from a default built with the given wrap policy. Empty text is
 * skipped, and a render-engine group is opened only when clipping or a transform is supplied.
 */
using GrapeCity.DataVisualization.Drawing;
using System.Collections.Generic;
using options = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DrawMultiLineStringRenderApi : IDrawMultiLineStringRenderApi
    {
        private PluginCollection _pluginCollection;
        public _DrawMultiLineStringRenderApi(PluginCollection pluginCollection)
        {
            api = "E9617FC0-BB2F-49CC-95EB-8787B1A22458";
            _pluginCollection = pluginCollection;
        }
        /// <summary>
        /// Asks the built-in builders, with the plugin collection, for a render API by a fixed
        /// identifier and uses it only if it implements IMeasureMultiLineStringRenderApi;
        /// wordWrapPolicy is used only by the _MeasureMultiLineStringRenderApi fallback.
        /// </summary>
        protected IMeasureMultiLineStringRenderApi _measureMultiLineStringRenderApi(IStringWrapPolicy wordWrapPolicy)
        {
            var api = _BuildInRenderApiBuilderCollection._buildInRenderApiBuilders().renderApi("F2F0BDBF-2119-4C3A-94B2-7A114B5F2202", null, _pluginCollection);
            if (api != null)
            {
                if (api is IMeasureMultiLineStringRenderApi)
                {
                    return api as IMeasureMultiLineStringRenderApi;
                }
            }
            return new _MeasureMultiLineStringRenderApi(wordWrapPolicy);
        }

        private void _drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle, options.TextOverflow overflow, options.HAlign alignment, List<string> separators)
        {
            // The measurer is resolved again on every draw call rather than cached.
            var _measureMultiLineStringRenderApi = this._measureMultiLineStringRenderApi(wordWrapPolicy);
            switch (renderEngine.textWritingMode)
            {
                // For rotated text, lines are wrapped against the rectangle height and stacked
                // leftwards from the right edge, each moving x by its own width, while alignment
                // shifts the line along y within the rectangle height.
                case TextWritingMode.TippedLeft:
                    var lines1 = _measureMultiLineStringRenderApi.measureMultiLineString(renderEngine, s, rectangle.height, overflow, separators);
                    double textStartPosition1 = rectangle.right;
                    double lineStart1 = rectangle.top;
                    foreach (var result1 in lines1.lineMetricsResults)
                    {
                        textStartPosition1 -= result1.size.width;
                        if (alignment == options.HAlign.Left)
                        {
                            renderEngine.drawString(result1.text, textStartPosition1 - result1.size.width, lineStart1);
                        }
                        else if (alignment == options.HAlign.Center)
                        {
                            renderEngine.drawString(result1.text, textStartPosition1 - result1.size.width, lineStart1 + (rectangle.height - result1.size.height) / 2);
                        }
                        else if (alignment == options.HAlign.Right)
                        {
                            renderEngine.drawString(result1.text, textStartPosition1 - result1.size.width, lineStart1 + rectangle.height - result1.size.height);
                        }
                    }
                    break;
                default:
                    // Horizontal text is wrapped against the rectangle width and lines stack
                    // downward from the top.
                    var lines = _measureMultiLineStringRenderApi.measureMultiLineString(renderEngine, s, rectangle.width, overflow, separators);
                    double textStartPosition = rectangle.left;
                    double lineStart = rectangle.top;
                    foreach (var result in lines.lineMetricsResults)
                    {
                        // The y position advances before drawing, so each line gets the top plus
                        // the heights of all lines up to and including itself; with top 100 and
                        // 12-high lines, the first is drawn at y 112 and the second at 124.
                        lineStart += result.size.height;
                        // An alignment other than Left, Center or Right draws no lines at all.
                        if (alignment == options.HAlign.Left)
                        {
                            renderEngine.drawString(result.text, textStartPosition, lineStart);
                        }
                        else if (alignment == options.HAlign.Center)
                        {
                            // Centring offsets by half the spare width: a 100-wide rectangle and a
                            // 40-wide line start 30 in from the left.
                            renderEngine.drawString(result.text, textStartPosition + (rectangle.width - result.size.width) / 2, lineStart);
                        }
                        else if (alignment == options.HAlign.Right)
                        {
                            renderEngine.drawString(result.text, textStartPosition + rectangle.width - result.size.width, lineStart);
                        }
                    }
                    break;
            }
        }

        public void drawMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s, IRectangle rectangle, options.TextOverflow overflow, options.HAlign alignment, IRegion clipping = null, IMatrix transform = null, List<string> separators = null)
        {
            if (_Utility._isNullOrEmptyString(s))
            {
                return;
            }
            if (clipping == null && transform == null)
            {
                _drawMultiLineString(renderEngine, wordWrapPolicy, s, rectangle, overflow, alignment, separators);
            }
            else
            {
                // startGroup and endGroup must stay paired so the clipping and transform apply
                // only to these lines.
                renderEngine.startGroup(null, clipping, transform);
                _drawMultiLineString(renderEngine, wordWrapPolicy, s, rectangle, overflow, alignment, separators);
                renderEngine.endGroup();
            }
        }

        public string api { get; private set; }
    }
}
