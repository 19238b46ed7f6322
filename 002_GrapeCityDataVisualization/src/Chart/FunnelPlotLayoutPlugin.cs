/*
 * Offers a cartesian plot-layout policy for stacked funnel plots that stacks series in reverse
 * order. The builder produces the policy only when plugin options are supplied, the plot view is a
 * funnel view, an option matches this plugin's type and name, and the view is stacked. In every
 * other case it returns null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class FunnelPlotLayoutPlugin:ICartesianPlotLayoutPolicyBuilder, IPlugin
    {
        public static readonly FunnelPlotLayoutPlugin defaultPlugin = new FunnelPlotLayoutPlugin();

        public FunnelPlotLayoutPlugin()
        {
            this.name = "FunnelPlotLayout";
            this.type = _BuildInCartesianPlotLayoutPolicyBuilderCollection._pluginType;
            this.priority = 1;
        }
        public ICartesianPlotLayoutPolicy _buildCartesianPlotLayoutPolicy(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null)
            {
                if (plotView is IFunnelPlotView)
                {
                    // Opting in needs an option whose type and name both match, and the type is
                    // the shared built-in layout builder plugin type.
                    if (pluginOptions.filter(a => a.type == this.type && a.name == this.name).Count > 0)
                    {
                        if ((plotView as IFunnelPlotView)._isStack())
                        {
                            return new _FunnelCartesianPlotLayoutPolicy();
                        }
                    }
                }
            }


            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "cartesianPlotLayoutPolicyBuilder" || name=="plugin")
                return this;
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
    }

    /// <summary>
    /// 针对漏斗图做始终反序的定制处理
    /// </summary>
    class _FunnelCartesianPlotLayoutPolicy : _BarCartesianPlotLayoutPolicy
    {
       

        protected override void _stack(List<ICartesianSeriesView> a, string b, string c)
        {
            // Series [s1, s2, s3] are handed to the base stacking as [s3, s2, s1], and the other
            // two arguments pass through unchanged.
            List<ICartesianSeriesView> seriesList = a.slice().reverse();

            base._stack(seriesList, b, c);

        }
    }
}
