/*
 * Draws lines that are already measured (ILineStringMetricsResult items) into a rectangle without
 * measuring or wrapping them again. drawMultiLines returns on a null list. When clipping or
 * transform is given, it opens an engine group around the drawing and closes it afterwards. It
 * then hands the work to _drawMultiLines, which places each line by writing mode and alignment.
 * The api identifier is fixed in the constructor, and a static instance is shared.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// draws multi-lines.
    /// </summary>
    public class _DrawMultiLinesRenderApi : IDrawMultiLinesRenderApi, IRenderApi
    {
        /// <summary>
        /// Identifier returned by api; it is set only in the constructor.
        /// </summary>
        private string _api;

        public _DrawMultiLinesRenderApi()
        {
            this.api = "string.draw.multi-lines";
        }

        private void _drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle, HAlign alignment)
        {
            if (lines == null)
            {
                return;
            }
            if (renderEngine.textWritingMode == TextWritingMode.Horizontal)
            {
                var currentX = rectangle.right;
                var currentY = rectangle.top;
                foreach (var m in lines)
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
                // Any mode other than Horizontal stacks lines downward: y grows by each line's
                // height before drawing, so heights 10 and 14 put the lines at top+10 and top+24.
                var currentX = rectangle.left;
                var currentY = rectangle.top;
                foreach (var m in lines)
                {
                    currentY += m.size.height;
                    if (alignment == HAlign.Left) //all left
                    {
                        renderEngine.drawString(m.text, currentX, currentY, null, null);
                    }
                    else if (alignment == HAlign.Center) //all center
                    {
                        // With left 0, width 80 and a line of width 30, Center gives x 25 and
                        // Right gives x 50; an alignment outside these three draws nothing.
                        renderEngine.drawString(m.text, currentX + (rectangle.width - m.size.width) / 2, currentY, null, null);
                    }
                    else if (alignment == HAlign.Right) //all right
                    {
                        renderEngine.drawString(m.text, currentX + rectangle.width - m.size.width, currentY, null, null);
                    }
                }
            }
        }

        public void drawMultiLines(IRenderEngine renderEngine, List<ILineStringMetricsResult> lines, IRectangle rectangle, HAlign alignment, IRegion clipping = null, IMatrix transform = null)
        {
            if (lines == null)
            {
                return;
            }
            // Lines are drawn with null clipping and transform, so the group is the only way
            // either one applies, and endGroup must follow.
            if (clipping != null || transform != null)
            {
                renderEngine.startGroup(null, clipping, transform);
                this._drawMultiLines(renderEngine, lines, rectangle, alignment);
                renderEngine.endGroup();
                return;
            }
            this._drawMultiLines(renderEngine, lines, rectangle, alignment);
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
        /// Shared instance; the only state is the constant api string.
        /// </summary>
        public static readonly _DrawMultiLinesRenderApi _drawMultiLinesRenderApi = new _DrawMultiLinesRenderApi();
    }
}
