/*
 * Stores a treemap label's text together with its cached text style and the last rectangle it was
 * laid out or drawn in.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        private IStyle _textStyle;
        private IRectangle _rectangle;
        private string _text;

        public _TreeMapLabelView(ITreeMapPointView ownerView, string text) : base(ownerView)
        {
            _text = text;
        }

        /// <summary>
        /// Changes only the text; the cached style and rectangle stay as they are until the next
        /// layout or render.
        /// </summary>
        public void _setLabel(string value)
        {
            _text = value;
        }
    }
}
