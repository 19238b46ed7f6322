/*
 * Supplies the pie layout policy for cartesian plots, registered under the name "pie", the
 * cartesian plot layout plugin type and priority 10.1. _buildCartesianPlotLayoutPolicy returns a
 * new _PieSimpleCartesianPlotLayoutPolicy only when the options list is non-null, holds an option
 * naming this plugin, and the plot view is a bar view whose _isPie reports true. In every other
 * case it returns null. queryInterface hands out this same object under the layout builder and
 * plugin interface names.
 */
using System.Linq;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.Chart._ChartPluginManager;

namespace GrapeCity.DataVisualization.Chart
{
    public class PiePlotLayoutPlugin : ICartesianPlotLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public PiePlotLayoutPlugin()
        {
            name = "pie";
            type = _PluginType.CartesianPlotLayout;
            priority = 10.1;
        }

        /// <summary>
        /// Both type and name must equal this plugin's own values, so options meant for other
        /// plugins or other layout names do not match.
        /// </summary>
        private bool MatchingBaseName(GrapeCity.DataVisualization.Options.IConfigPluginOption p)
        {
            return p.type == type && p.name == name;
        }

        public ICartesianPlotLayoutPolicy _buildCartesianPlotLayoutPolicy(ICartesianPlotView plotView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // A null options list yields no policy, as does a list with no option naming this
            // plugin.
            if (pluginOptions != null)
            {
                if (pluginOptions.filter(this.MatchingBaseName).Count <= 0)
                {
                    return null;
                }
                if (pluginOptions.Count <= 0)
                {
                    return null;
                }
                if (plotView is IBarCartesianPlotView)
                {
                    if (((IBarCartesianPlotView)plotView)._isPie())
                    {
                        return new _PieSimpleCartesianPlotLayoutPolicy();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The name of plugin.
        /// </summary>
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == _QueryInterfaceName.ICartesianPlotLayoutBuilder || name == _QueryInterfaceName.IPlugin)
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Shared instance built once with the constructor's fixed name, type and priority.
        /// </summary>
        public static readonly PiePlotLayoutPlugin defaultPlugin = new PiePlotLayoutPlugin();
    }
}
