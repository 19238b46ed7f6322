// Copies kept out of the build, moved unchanged from _OverlayLegendItemLabelView.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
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
