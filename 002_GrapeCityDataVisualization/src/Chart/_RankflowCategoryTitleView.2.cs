/*
 * Sizes and places a rankflow category title label. Measuring applies the text option's fixed
 * height and width cap to the suggested size. Layout measures within a width of at most 300, or of
 * maxWidth when set. It then passes a rectangle of the measured height to the shared default label
 * layout policy.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart {
    public class _RankflowCategoryTitleView : _BaseRankflowLabelView<IRankflowPlotView> {
        public _RankflowCategoryTitleView(IRankflowPlotView ownerView, string text, Options.IRankflowPlotConfigTextOption textOption) : base(ownerView, text, textOption) {
        }

        public override IRectangleViewMetricsResult _measure(IRender render, ISize suggestedSize) {
            var size = suggestedSize.clone();
            double? height = this._textOption?.height;
            double? maxWidth = this._textOption?.maxWidth;
            if (height != null) size.height = height.Value;
            if (maxWidth != null) size.width = Math.min(size.width, maxWidth.Value);
            var viewMetricsRet = base._measure(render, size);
            // The base measure may report a different height, so the configured height is written
            // back and the title reserves exactly that height.
            if (height != null) viewMetricsRet._size.height = height.Value;
            return viewMetricsRet;
        }
        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context) {
            ISize size;
            // For example, a 500-wide rectangle with no maxWidth gives a viewWidth of 300, and a
            // 200-wide one gives 200.
            double? maxWidth = this._textOption?.maxWidth; double viewWidth = Math.min(rectangle.width, maxWidth != null ? maxWidth.Value : 300);
            var layoutPolicy = _DefaultRankflowLabelViewLayoutPolicy._defaultLayoutPolicy;
            size = this._measure(render, DrawingFactory.buildSize(viewWidth, 300))._size;
            // Narrow text is widened to the full view width: a title measured at 120 with
            // viewWidth 300 is laid out 300 wide.
            if (size.width < viewWidth) {
                size.width = viewWidth;
            }
            layoutPolicy._layoutRankflowLableView(render, DrawingFactory.buildRectangle(rectangle.left, rectangle.top, rectangle.width, size.height), context, this, size);
        }
    }
}
