/*
 * Chooses an _ExcelAbsoluteValuesPlotLayout for pie-style bar views when a plugin option requests
 * it. The option must match this plugin's type and name, and that type is read from
 * _BuildInCartesianPlotLayoutBuilderCollection._pluginType rather than written as a literal. The
 * single-case switch (0) blocks act as exits that break can leave. A missing or empty option list,
 * a view that is not a bar view, or a bar view that is not a pie all return null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

/* The PieExcel PlotLayout Plugin */

namespace GrapeCity.DataVisualization.Chart
{
    public class PieExcelPlotLayoutPlugin : ICartesianPlotLayoutBuilder, IPlugin
    {
        public static readonly PieExcelPlotLayoutPlugin defaultPlugin = new PieExcelPlotLayoutPlugin();

        public PieExcelPlotLayoutPlugin()
        {
            this.name = "pie-excel";
            this.type = _BuildInCartesianPlotLayoutBuilderCollection._pluginType;
            this.priority = 0;
        }

        public ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
        {
            if (pluginOptions != null && pluginOptions.Count > 0)
            {
                switch (0)
                {
                    case 0:
                        // Both fields must match, so an option with the right name but another
                        // type does not enable this layout.
                        if (pluginOptions.filter(a => a.type == type && a.name == name).Count <= 0)
                        {
                            break;
                        }
                        if (plotView is IBarCartesianPlotView)
                        {
                            switch (0)
                            {
                                case 0:
                                    // Any pie bar view qualifies, whether or not it is stacked.
                                    if ((plotView as IBarCartesianPlotView)._isPie() == false)
                                    {
                                        break;
                                    }
                                    return new _ExcelAbsoluteValuesPlotLayout();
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
