// Copies kept out of the build, moved unchanged from _WaterfallPlotPlugin.2.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{

    public class _WaterfallPlotUtility
    {
        static private IPlugin _plugin;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static public IPlugin _buildPlotPlugin()
        {
            if (_plugin == null)
            {
                _plugin = new _WaterfallPlotPlugin();
            }
            return _plugin;
        }
    }
}
