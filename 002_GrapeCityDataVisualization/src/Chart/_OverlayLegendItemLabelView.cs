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
    public class _OverlayLegendItemLabelViewBuilder : ILegendItemLabelViewBuilder {
        private static ILegendItemLabelViewBuilder __legendItemLabelViewBuilder;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static ILegendItemLabelViewBuilder _legendItemLabelViewBuilder() {
            if (__legendItemLabelViewBuilder == null) {
                __legendItemLabelViewBuilder = new _OverlayLegendItemLabelViewBuilder();
            }
            return __legendItemLabelViewBuilder;
        }
        public ILegendItemLabelView _buildLegendItemLabelView(ILegendItemView ownerView) {
            return new _OverlayLegendItemLabelView(ownerView);
        }
    }
}
