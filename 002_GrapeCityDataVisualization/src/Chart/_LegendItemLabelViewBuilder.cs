/*
 * Keeps one shared builder, created on first request, that makes a new legend item label view for
 * each owner view passed in.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendItemLabelViewBuilder : ILegendItemLabelViewBuilder
    {
        private static ILegendItemLabelViewBuilder _instance;

        /// <summary>
        /// Synchronized makes the null check and creation one step, so concurrent first calls share
        /// a single instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ILegendItemLabelViewBuilder _legendItemLabelViewBuilder()
        {
            if (_instance == null)
            {
                _instance = new _LegendItemLabelViewBuilder();
            }

            return _instance;
        }

        public ILegendItemLabelView _buildLegendItemLabelView(ILegendItemView ownerView)
        {
            return new _LegendItemLabelView(ownerView);
        }
    }
}
