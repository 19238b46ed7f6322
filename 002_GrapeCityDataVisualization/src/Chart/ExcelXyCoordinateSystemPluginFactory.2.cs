/*
 * Lazily creates one _ExcelXyCartesianCoordinateSystemPlugin and then reuses it; the Synchronized
 * attribute serializes calls so concurrent first calls build one instance.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    public class ExcelXyCoordinateSystemPluginFactory
    {
        static IPlugin _plugin;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin buildPlugin()
        {
            if (_plugin == null)
            {
                _plugin = new _ExcelXyCartesianCoordinateSystemPlugin();
            }
            return _plugin;
        }
    }
}
