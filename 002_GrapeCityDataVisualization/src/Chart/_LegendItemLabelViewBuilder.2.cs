/*
 * Hands out one shared builder, created on first request, which makes a new label view for each
 * legend item view it is given.
 */
#define TRACE

using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLabelViewBuilder : ILegendItemLabelViewBuilder
    {
        #region Class-Level Declarations

        private static ILegendItemLabelViewBuilder _legendItemLabelViewBuilder_ = null;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendItemLabelViewBuilder _legendItemLabelViewBuilder()
        {
            // The Synchronized attribute locks the type, so callers arriving together at first use
            // still get a single instance, and later calls reuse the stored one.
            return (_LegendItemLabelViewBuilder._legendItemLabelViewBuilder_ = ((_LegendItemLabelViewBuilder._legendItemLabelViewBuilder_) ?? (new _LegendItemLabelViewBuilder())));
        }

        #endregion

        #region Methods

        public ILegendItemLabelView _buildLegendItemLabelView(ILegendItemView ownerView)
        {
            // Each call makes a new view and does not cache it.
            return new _LegendItemLabelView(ownerView);
        }

        #endregion
    }
}
