/*
 * Draws lines that have already been measured, each carrying its text and size, inside a
 * rectangle. It uses the same placement as the multi-line string drawer: TippedLeft lines stack
 * leftwards from the right edge, other modes stack downward from the top, and horizontal alignment
 * is applied per line. A null list draws nothing, and a render-engine group is opened only when
 * clipping or a transform is given. One shared instance is exposed as _drawMultiLinesRenderApi.
 */
using GrapeCity.DataVisualization.Drawing;
using System.Collections.Generic;
using options = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DrawMultiLinesRenderApi : IDrawMultiLinesRenderApi
    {
        public _DrawMultiLinesRenderApi()
        {
            api = "63C35960-5123-403A-A0F6-8E9B11C6D183";
        }

        private void _drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle, options.HAlign alignment)
        {
            // A null list returns here, while an empty list simply runs no loop iterations.
            if(lines == null)
            {
                return;
            }
            switch (renderEngine.textWritingMode)
            {
                case TextWritingMode.TippedLeft:
                    double textStartPosition1 = rectangle.right;
                    double lineStart1 = rectangle.top;
                    foreach (var item in lines)
                    {
                        // Each line's width is subtracted from the running x before drawing, so
                        // lines progress right to left; y depends only on alignment, e.g. a
                        // 20-high line centred in an 80-high rectangle sits 30 below the top.
                        textStartPosition1 -= item.size.width;
                        if (alignment == options.HAlign.Left)
                        {
                            renderEngine.drawString(item.text, textStartPosition1 - item.size.width, lineStart1);
                        }
                        else if (alignment == options.HAlign.Center)
                        {
                            renderEngine.drawString(item.text, textStartPosition1 - item.size.width, lineStart1 + (rectangle.height - item.size.height) / 2);
                        }
                        else if (alignment == options.HAlign.Right)
                        {
                            renderEngine.drawString(item.text, textStartPosition1 - item.size.width, lineStart1 + rectangle.height - item.size.height);
                        }
                    }
                    break;
                default:
                    double textStartPosition = rectangle.left;
                    double lineStart = rectangle.top;
                    foreach (var item in lines)
                    {
                        // The running y includes the current line's height before drawing, so each
                        // line is drawn at the top plus the summed heights up to and including it.
                        lineStart += item.size.height;
                        if (alignment == options.HAlign.Left)
                        {
                            renderEngine.drawString(item.text, textStartPosition, lineStart);
                        }
                        else if (alignment == options.HAlign.Center)
                        {
                            renderEngine.drawString(item.text, textStartPosition + (rectangle.width - item.size.width) / 2, lineStart);
                        }
                        else if (alignment == options.HAlign.Right)
                        {
                            // Right alignment ends the line at the rectangle's right edge: a
                            // 100-wide rectangle and a 40-wide line start at left plus 60.
                            renderEngine.drawString(item.text, textStartPosition + rectangle.width - item.size.width, lineStart);
                        }
                    }
                    break;
            }
        }

        public void drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle, options.HAlign alignment, IRegion clipping = null, IMatrix transform = null)
        {
            if(lines == null)
            {
                return;
            }
            if (clipping == null && transform == null)
            {
                _drawMultiLines(renderEngine, lines, rectangle, alignment);
            }
            else
            {
                // Clipping and transform apply through a group that endGroup must close after the
                // lines are drawn.
                renderEngine.startGroup(null, clipping, transform);
                _drawMultiLines(renderEngine, lines, rectangle, alignment);
                renderEngine.endGroup();
            }
        }

        public string api { get; private set; }

        public static readonly _DrawMultiLinesRenderApi _drawMultiLinesRenderApi = new _DrawMultiLinesRenderApi();
    }
}
