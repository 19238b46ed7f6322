/*
 * Supplies the pictorial-bar renderer for bar points. The host calls _buildViewRender with a
 * render type, the owning view and a plugin option. A _PictorialBarCartesianPointViewRender is
 * built only when the type matches and the owner is a bar cartesian plot view. That renderer's
 * settings come from buildArgumentsOption, which turns the option's arguments into the
 * pictorial-bar argument shape.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class PictorialBarCartesianPointViewRenderPlugin : IViewRenderBuilder, IQueryInterface, IPlugin
    {

        public PictorialBarCartesianPointViewRenderPlugin()
        {
            name = "PictorialBarCartesianPointViewRenderPlugin";
            // The type string is this plugin's category; the render type matched in
            // _buildViewRender is the separate string "pictorialBar".
            type = "pictorialBarRender";
            priority = 0.0;
        }

        public IViewRender _buildViewRender(string type, IView owner, IConfigPluginOption option)
        {
            // Any other type, or an owner that is not a bar cartesian plot view, falls through to
            // null, so this plugin builds nothing for that request.
            if ((type == "pictorialBar"))
            {
                if (owner is IPlotView)
                {
                    if (((IPlotView)owner) is IBarCartesianPlotView)
                    {
                        return new _PictorialBarCartesianPointViewRender(this.buildArgumentsOption(option));
                    }
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only the IViewRenderBuilder and IPlugin names return this instance; every other
            // name, including IQueryInterface, gives null.
            if (!(name == "IViewRenderBuilder") && !(name == "IPlugin"))
            {
                return null;
            }
            return this;
        }

        private IPictorialBarPluginArgumentsOption buildArgumentsOption(IConfigPluginOption option)
        {
            if (option != null)
            {
                if (option.arguments != null)
                {
                    var arguments = option.arguments;
                    // Arguments already in pictorial-bar form are used as they are. Others are
                    // rebuilt from their raw option() value, keeping the strict-mode flag when the
                    // arguments expose one and using null when they don't.
                    if ((arguments is IPictorialBarPluginArgumentsOption))
                    {
                        return ((IPictorialBarPluginArgumentsOption)arguments);
                    }
                    bool? strictMode;
                    if (((arguments is IOptionStrictMode)))
                    {
                        strictMode = ((IOptionStrictMode)arguments)._strictMode;
                    }
                    else
                    {
                        strictMode = null;
                    }
                    return new _PictorialBarPluginArgumentsOption(arguments.option(), strictMode);
                }
            }
            // A missing option or missing arguments gives null, which the render's constructor
            // turns into empty settings with repetition off.
            return null;
        }
    }
}
