/*
 * Plugin that turns overlay options into line annotation definitions for bar, line, scatter and
 * area cartesian plots. It is registered under the built-in overlay definition builder plugin
 * type, and `_defaultPlugin` holds a shared instance. `_buildOverlayDefinition` accepts either an
 * already typed line overlay option or a generic overlay option whose type is `"line"`. A generic
 * option is rewrapped as a `_LineOverlayOption` built from its raw option data, with any strict
 * mode carried along. Every other combination of plot and option returns null.
 */
using System;


using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
    {
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public _LineOverlayPlugin()
        {
            this.name = "_LineOverlayPlugin";
            this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
            this.priority = 100;
        }

        //IQueryInterface
        public IQueryInterface queryInterface(string name)
        {
            // Answers only to these two names and otherwise returns null, with no fallback to any
            // other lookup.
            if (name == ("IOverlayDefinitionBuilder") || name == ("_LineOverlayPlugin"))
            {
                return this;
            }
            return null;
        }

        public static readonly _LineOverlayPlugin _defaultPlugin = new _LineOverlayPlugin();

        public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, Options.IOption option, Options.IConfigPluginOption pluginOption)
        {
            // Plot definitions of any other kind get no line overlay and return null.
            if (plotDefinition is IBarCartesianPlotDefinition || plotDefinition is ILineCartesianPlotDefinition ||
                plotDefinition is IScatterCartesianPlotDefinition || plotDefinition is IAreaCartesianPlotDefinition)
            {
                if (option is Options.ILineOverlayOption)
                {
                    Options.ILineOverlayOption lineoption = option as Options.ILineOverlayOption;
                    // A typed line overlay option is used as is, without rewrapping.
                    return new _LineAnnotationDefinition<Options.ILineOverlayOption>(plotDefinition, lineoption);
                }
                if (option is Options.IOverlayOption)
                {
                    Options.IOverlayOption overlayoption = option as Options.IOverlayOption;
                    // The type check is an exact, case-sensitive comparison with `"line"`.
                    if (overlayoption.type == "line")
                    {
                        // Strict mode is copied only when the option implements
                        // `IOptionStrictMode`; otherwise null is passed on.
                        var strictMode = overlayoption is IOptionStrictMode ? ((IOptionStrictMode)overlayoption)._strictMode : null;
                        return new _LineAnnotationDefinition<Options.ILineOverlayOption>(plotDefinition, new Options._LineOverlayOption(option.option(), strictMode));
                    }
                }
            }
            return null;
        }
    }
}
