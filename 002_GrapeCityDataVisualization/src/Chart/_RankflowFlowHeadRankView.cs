/*
 * Sizes and lays out the head rank label of a rankflow flow, using a default style of white fill
 * and grey text that is built lazily. _measure picks the width, and _layoutContent measures
 * against the full rectangle before passing that rectangle's size to the shared rankflow label
 * layout policy.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowFlowHeadRankView : _BaseRankflowLabelView<IRankflowFlowView>
    {
        private IStyle _defaultStyle;

        public _RankflowFlowHeadRankView(IRankflowFlowView ownerView, string text, IRankflowPlotConfigTextOption textOption) : base(ownerView, text, textOption) { }

        protected override IStyle _getDefaultStyle()
        {
            // Built on the first request and reused on later calls.
            if (_defaultStyle == null)
            {
                _defaultStyle = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
                _defaultStyle.fill = new _CssColor("rgb(255,255,255)");
                _defaultStyle.textFill = "rgb(89,89,89)";
            }
            return _defaultStyle;
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize)
        {
            var size = suggestedSize.clone();
            var maxWidth = _textOption?.maxWidth;
            double? width;
            // An explicit width wins, capped by maxWidth, and is written back onto the measured
            // size whatever the text needs. For example, width 200 with maxWidth 120 gives 120.
            if (((_textOption == null ? null : _textOption.width) != null) && ((width = _textOption?.width) != null))
            {
                size.width = maxWidth != null ? (double)Math.min(width.Value, maxWidth.Value) : width.Value;
                var result = base._measure(render, size);
                result._size.width = size.width;
                return result;
            }
            else
            {
                if (maxWidth != null)
                {
                    size.width = (double)Math.min(size.width, maxWidth.Value);
                }
                var measure = base._measure(render, size);
                // Without an explicit width, the width comes from the measured height as height ×
                // 20.4. For example, height 10 gives 204, which is then cut to maxWidth if that is
                // smaller.
                var result = measure._size.height * 24 * 85 / 100;
                if ((maxWidth != null) && (result > maxWidth))
                {
                    result = maxWidth.Value;
                }
                measure._size.width = result;
                return measure;
            }
        }

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var size = DrawingFactory.buildSize(rectangle.width, rectangle.height);
            _measure(render, DrawingFactory.buildSize(rectangle.width, rectangle.height));
            _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy._layoutRankflowLableView(render, rectangle, context, this, size);
        }
    }
}
