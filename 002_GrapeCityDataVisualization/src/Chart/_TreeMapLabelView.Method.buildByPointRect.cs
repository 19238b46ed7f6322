/*
 * Places a label's possibly multi-line text at the bottom-left of a point rectangle, trimming each
 * line that is too wide and summing the line heights.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        private _ClippingText _buildByPointcRect(IRender render, IRectangle rect)
        {
            ISize sizeText;
            List<string> arrText;
            int index;
            var text = _text;

            sizeText = DrawingFactory.buildSize(0, 0);
            // The split is on the two-character sequence backslash-n, not on a newline character,
            // and the join below uses the same sequence.
            arrText = text.split("\\n");
            for (index = 0; index < arrText.Count; index++)
            {
                var sz = render.measureSingleLineString(arrText.get(index));
                if (sz.width > rect.width)
                {
                    arrText.set(index, _cutText(render, arrText.get(index), rect.width - 10));
                    sz = render.measureSingleLineString(text);
                }
                // Only height accumulates, one line at a time; the width of sizeText stays 0.
                sizeText.height += sz.height;
            }

            // The text is inset 2 from the left and bottom edges. For example, left 10, bottom 100
            // and two lines of height 12 give a top of 100 - 24 - 2 = 74.
            return new _ClippingText
            {
                rectangle = DrawingFactory.buildRectangle(
                        rect.left + 2,
                        rect.bottom - sizeText.height - 2,
                        rect.width - 2,
                        sizeText.height),
                text = arrText.join("\\n"),
            };
        }
    }
}
