/*
 * Holds one shared Hloc plugin instance and tests whether a plot definition is an Hloc plot.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotUtility
    {
        static IPlugin _plugin;        

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create a single plugin.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            if (_plugin == null)
            {
                _plugin = new _HlocPlotPlugin();
            }
            return _plugin;
        }

        public static bool _isHlocPlotDefinition(IPlotDefinition plotDefinition)
        {
            // A definition that is not cartesian returns false without its option being read.
            if (plotDefinition is ICartesianPlotDefinition)
            {
                return plotDefinition._plotOption.type == PlotTypes.Hloc;
            }

            return false;
        }
    }
}
