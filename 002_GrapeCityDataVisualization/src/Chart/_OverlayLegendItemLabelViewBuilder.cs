/*
 * Keeps one lazily created shared builder, and each build call returns a new overlay label view
 * owned by the given legend item view.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLegendItemLabelViewBuilder : ILegendItemLabelViewBuilder
    {
        private static ILegendItemLabelViewBuilder _DefaultLegendItemLabelViewBuilder;

        //for es output,it should be singleton here.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendItemLabelViewBuilder _legendItemLabelViewBuilder()
        {
            // Synchronized on a static method locks on the type, so concurrent first calls still
            // create only one builder.
            if (_DefaultLegendItemLabelViewBuilder == null)
            {
                _DefaultLegendItemLabelViewBuilder = new _OverlayLegendItemLabelViewBuilder();
            }
            return _DefaultLegendItemLabelViewBuilder;
        }

        public ILegendItemLabelView _buildLegendItemLabelView(ILegendItemView ownerView)
        {
            return new _OverlayLegendItemLabelView(ownerView);
        }

    }
}
