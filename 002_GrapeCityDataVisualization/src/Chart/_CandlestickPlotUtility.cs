/*
 * Holds one shared candlestick plugin, created on first request, and tests whether a plot
 * definition is a candlestick one.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotUtility
    {
        private static IPlugin s_plotPlugin = null;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create only one plugin.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            if (s_plotPlugin == null)
            {
                s_plotPlugin = new _CandlestickPlotPlugin();
            }

            return s_plotPlugin;
        }
        public static bool _isCandlestickPlotDefinition(IPlotDefinition plotDefinition)
        {
            {
                ICartesianPlotDefinition to;
                // Only cartesian definitions are checked, so anything else reports false even if
                // its option type matches.
                if ((to = plotDefinition as ICartesianPlotDefinition) != null)
                {
                    return plotDefinition._plotOption.type == "candlestickPlot";
                }
            }
            return false;
        }
    }
}
