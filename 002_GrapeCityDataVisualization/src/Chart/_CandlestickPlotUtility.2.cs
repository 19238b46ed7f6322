/*
 * Hands out one shared candlestick plot plugin, created on the first request, and tells
 * candlestick plot definitions apart from other plot definitions by their option type string.
 */
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CandlestickPlotUtility
    {
        private static IPlugin _plugin;

        /// <summary>
        /// Synchronizing on the type keeps the null check and the creation together, so concurrent
        /// first calls still share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            if (_plugin == null)
            {
                _plugin = new _CandlestickPlotPlugin();
            }
            return _plugin;
        }

        public static bool _isCandlestickPlotDefinition(IPlotDefinition plotDefinition)
        {
            // Non-cartesian definitions return false before the option type is read.
            if (plotDefinition is ICartesianPlotDefinition)
            {
                return plotDefinition._plotOption.type == "candlestickPlot";
            }
            return false;
        }
    }
}
