/*
 * Chooses a plot layout for funnel bar charts, but only when asked to by a plugin option. The
 * options list must hold an entry whose type and name both equal this plugin's. The plot view must
 * also be a bar view that reports both funnel and stacked. In that case an
 * _BELROVANAccumulatePlotLayout is returned. Each switch (0) with its single case 0 serves as a
 * block that break can leave, and every break falls through to the final return null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

/* The Funnel PlotLayout Plugin */

namespace GrapeCity.DataVisualization.Chart
{
    public class FunnelPlotLayoutPlugin : ICartesianPlotLayoutBuilder
    {
        public static readonly FunnelPlotLayoutPlugin defaultPlugin = new FunnelPlotLayoutPlugin();

        public FunnelPlotLayoutPlugin()
        {
            this.name = "funnel";
            this.type = "cartesian-plot-layout";
            this.priority = 0;
        }

        public ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
        {
            // A null or empty options list means the plugin was not requested, so no layout is
            // built.
            if (pluginOptions != null && pluginOptions.Count > 0)
            {
                switch (0)
                {
                    case 0:
                        // Both type and name must match; the priority of the options is not looked
                        // at.
                        if (pluginOptions.filter(a => a.type == type && a.name == name).Count <= 0)
                        {
                            break;
                        }
                        if (plotView is IBarCartesianPlotView)
                        {
                            switch (0)
                            {
                                case 0:
                                    var view = plotView as IBarCartesianPlotView;
                                    // Bar views that are not funnels get no layout from this
                                    // plugin.
                                    if (view._isFunnel() == false)
                                    {
                                        break;
                                    }
                                    // A funnel that is not stacked also falls through to null.
                                    if (view._isStack())
                                    {
                                        return new _BELROVANAccumulatePlotLayout();
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name != "ICartesianPlotLayoutBuilder" && name != "IPlugin")
            {
                return null;
            }
            return this;
        }
    }
}
