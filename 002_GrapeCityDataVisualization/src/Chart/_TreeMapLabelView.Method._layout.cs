/*
 * Lays the label out in the given rectangle and measures how much single-line space its text needs
 * within a width limit.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    partial class _TreeMapLabelView
    {
        public void _layout(IRender render, IRenderContext context, IRectangle rectangle)
        {
            _rectangle = rectangle.clone();
            _layoutContent(render, context);
        }

        public ISize _measureSize(IRender render, double width)
        {
            ISize size = default;
            var text = _text;

            // The label's text style is applied between beginTransform and restoreTransform so the
            // measurement uses the label's font.
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, _getTextStyle());
            size = render.measureSingleLineString(text);
            // Text that is too wide is trimmed to width minus 10 and measured again; for example,
            // width 80 trims to fit 70. The returned size is not clamped to width.
            if (size.width > width)
            {
                text = _cutText(render, text, width - 10);
                size = render.measureSingleLineString(text);
            }
            render.restoreTransform();

            return size;
        }
    }
}
