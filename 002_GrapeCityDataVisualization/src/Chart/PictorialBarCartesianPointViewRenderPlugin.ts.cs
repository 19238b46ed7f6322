/*
 * Supplies a point renderer for bar-style Cartesian plots when the pictorial-bar plugin is
 * configured. The chart calls _buildViewRender with a render type and an owner view. Only the
 * "point" type on a plot view that is also a bar Cartesian plot view produces a
 * _PictorialBarCartesianPointViewRender, built from arguments normalized by _readOption.
 * queryInterface exposes the object under its plugin and builder interface names.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Chart
{
    public class PictorialBarCartesianPointViewRenderPlugin : IViewRenderBuilder, IQueryInterface, IPlugin
    {
        public PictorialBarCartesianPointViewRenderPlugin()
        {
            this.name = "com.grapecity.documents.chart.ViewRenderBuilder.PictorialBarCartesianPointViewRenderPlugin";
            this.type = "synthesized.PictorialBar.CartesianPoint";
            this.priority = 3;
        }
        public IViewRender _buildViewRender(
            string type, IView owner, GrapeCity.DataVisualization.Options.IConfigPluginOption option)
        {
            // Any other type or owner returns null, which lets the caller fall through to other
            // builders for this request.
            if (type == "point")
            {
                if (owner is IPlotView)
                {
                    var plotView = owner as IPlotView;
                    if (plotView is IBarCartesianPlotView)
                    {
                        return new _PictorialBarCartesianPointViewRender(_readOption(option));
                    }
                }
            }
            return null;
        }
        string _name;
        public string name { get { return _name; } private set { _name = value; } }
        string _type;
        public string type { get { return _type; } private set { _type = value; } }
        double _priority;
        public double priority { get { return _priority; } private set { _priority = value; } }
        /// <summary>
        /// Returns this object only for the exact names "IPlugin" and "IViewRenderBuilder"; any
        /// other name, including "IQueryInterface", gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IPlugin" || name == "IViewRenderBuilder")
            {
                return this;
            }
            return null;
        }
        private GrapeCity.DataVisualization.Options.IPictorialBarPluginArgumentsOption _readOption(GrapeCity.DataVisualization.Options.IConfigPluginOption option)
        {
            // A null option or null arguments yields null, and that null is passed straight into
            // the renderer's constructor.
            if (option != null)
            {
                if (option.arguments != null)
                {
                    var opt = option.arguments;
                    if (opt is GrapeCity.DataVisualization.Options.IPictorialBarPluginArgumentsOption)
                    {
                        return opt as GrapeCity.DataVisualization.Options.IPictorialBarPluginArgumentsOption;
                    }
                    else
                    {
                        // Arguments lacking the typed interface are rebuilt from their raw
                        // option() value, keeping the strict-mode flag when they expose one and
                        // null otherwise.
                        var strictMode = opt is IOptionStrictMode ? (opt as IOptionStrictMode)._strictMode : null;
                        return new GrapeCity.DataVisualization.Options._PictorialBarPluginArgumentsOption(opt.option(), strictMode);
                    }
                }
            }
            return null;
        }

    }
}
