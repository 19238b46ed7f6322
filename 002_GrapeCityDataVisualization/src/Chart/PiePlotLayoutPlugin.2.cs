/*
 * Supplies the pie layout for cartesian plots. buildPlotLayout returns a new _PiePlotLayout only
 * when the plugin options enable this plugin and the view is a bar view that reports itself as a
 * pie; otherwise it returns null. The plugin's name, type and priority are fixed in the
 * constructor, and queryInterface returns this same instance under two lookup keys.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class PiePlotLayoutPlugin : ICartesianPlotLayoutBuilder, IPlugin
    {
        private string name_ = null;
        private string type_ = null;
        private double priority_ = 0;
        /// <summary>
        /// Name, type and priority have private setters, so the values set here stay in place for
        /// the plugin's lifetime.
        /// </summary>
        public PiePlotLayoutPlugin()
        {
            this.name = "piePlot";
            this.type = _BuildInCartesianPlotLayoutBuilderCollection._pluginType;
            this.priority = 1;
        }

        public ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
        {
            // Needs an option whose type and name both match this plugin. A null list, an empty
            // list or a list with no such entry returns null, and duplicate entries make no
            // difference.
            if (pluginOptions != null && pluginOptions.FindAll(a => a.type == type && a.name == name).Count > 0)
            {
                if (plotView is IBarCartesianPlotView)
                {
                    var view = (IBarCartesianPlotView)plotView;
                    if (view._isPie())
                    {
                        return new _PiePlotLayout();
                    }
                }
            }
            return null;
        }

        public static readonly PiePlotLayoutPlugin defaultPlugin = new PiePlotLayoutPlugin();
        public string name
        {
            get
            {
                return this.name_;
            }
            private set
            {
                this.name_ = value;
            }
        }
        public string type
        {
            get
            {
                return this.type_;
            }
            private set
            {
                this.type_ = value;
            }
        }
        public double priority
        {
            get
            {
                return this.priority_;
            }
            private set
            {
                this.priority_ = value;
            }
        }
        public IQueryInterface queryInterface(string name)
        {
            // Either key returns the plugin itself, and any other key, null included, returns
            // null.
            if (name == "plotLayout" || name == "plotLayout.Pie")
            {
                return this;
            }
            return null;
        }
    }
}
