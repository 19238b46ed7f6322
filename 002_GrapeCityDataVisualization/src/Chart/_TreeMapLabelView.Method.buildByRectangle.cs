/*
 * Fits a label as one line centred vertically in a header rectangle. Helpers trim text by dropping
 * trailing characters and create the text style lazily.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        /// <summary>
        /// Pairs the text to draw with the rectangle it is drawn in.
        /// </summary>
        private class _ClippingText
        {
            public string text;
            public IRectangle rectangle;
        }

        private _ClippingText _buildByRectangle(IRender render, IRectangle rect)
        {
            string text = _text;
            ISize sizeText = render.measureSingleLineString(text);
            if (sizeText.width > rect.width)
            {
                text = _cutText(render, text, rect.width - 10);
                sizeText = render.measureSingleLineString(text);
            }

            // Centred vertically: a rect with top 0 and height 30 and text of height 12 gives a
            // top of 0 + (30 - 12) / 2 = 9.
            return new _ClippingText
            {
                rectangle = DrawingFactory.buildRectangle(
                        rect.left,
                        rect.top + (rect.height - sizeText.height) / 2,
                        rect.width,
                        sizeText.height),
                text = text.split("\\n").join(),
            };
        }

        /// <summary>
        /// Drops one trailing character per pass and measures again until the label fits or is
        /// empty, so the number of measurements grows with the number of characters removed.
        /// </summary>
        private string _cutText(IRender render, string label, double width)
        {
            ISize size = render.measureSingleLineString(label);
            while (size.width > width && label.Length > 0)
            {
                label = label.substr(0, label.Length - 1);
                size = render.measureSingleLineString(label);
            }
            return label;
        }

        /// <summary>
        /// Built once on first use and then reused, so option changes made later are not picked up.
        /// </summary>
        private IStyle _getTextStyle()
        {
            if (_textStyle == null)
            {
                _textStyle = _createTextStyle();
            }
            return _textStyle;
        }
    }
}
