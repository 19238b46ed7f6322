/*
 * Label view for overlay legend items that resets its text view before each measurement, so every
 * measure reflects the current text instead of an earlier result.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _OverlayLegendItemLabelView : _LegendItemLabelView {
        public _OverlayLegendItemLabelView(ILegendItemView ownerView)
            : base(ownerView) {
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize) {
            this._resetTextView();
            return this._textView()._measure(render, suggestedSize);
        }
    }
}
