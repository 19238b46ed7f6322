/*
 * Static helpers for text plots: one builds a single shared text plot plugin, and the other tests
 * whether a plot definition belongs to the text kind.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextCartesianPlotUtility
    {
        private static IPlugin _plotPlugin;

        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls create only
        /// one plugin, and every later call returns that same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            if (_plotPlugin == null)
            {
                _plotPlugin = new _TextCartesianPlotPlugin();
            }

            return _plotPlugin;
        }

        /// <summary>
        /// Non-Cartesian definitions, including null, return false. Cartesian ones are judged only
        /// by their plot option's type string.
        /// </summary>
        public static bool _isTextCartesianPlotDefinition(IPlotDefinition plotDefinition)
        {
            if (plotDefinition is ICartesianPlotDefinition)
            {
                return plotDefinition._plotOption.type == "";
            }
            
            return false;
        }
    }
}
