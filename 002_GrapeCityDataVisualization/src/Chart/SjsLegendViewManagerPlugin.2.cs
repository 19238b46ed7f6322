/*
 * Builds the legend layer definition for the legend view manager from a plugin configuration, and
 * exposes itself through name-based interface lookup. _buildLegendLayerDefinition turns the
 * plugin's arguments into an ISjsLegendViewManagerOption and wraps it in a
 * _SjsLegendLayerDefinition, which passes the same option on to the legend builders.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class SjsLegendViewManagerPlugin : ILegendLayerDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly SjsLegendViewManagerPlugin defaultPlugin = new SjsLegendViewManagerPlugin();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public SjsLegendViewManagerPlugin()
        {
            name = "@grapecity/dataviz-undefined-legend-view-manager";
            type = _BuildInLegendLayerDefinitionBuilderCollection._pluginType;
        }

        /// <summary>
        /// A null plugin option or null arguments still yields a definition, built from null
        /// settings. Arguments that already implement the manager option are used as they are. Any
        /// other arguments are wrapped from their option() value and their strict-mode flag, which
        /// stays null when the arguments don't carry one.
        /// </summary>
        public ILegendLayerDefinition _buildLegendLayerDefinition(IConfigPluginOption pluginOption)
        {
            IOption option = pluginOption == null ? null : pluginOption.arguments;

            bool? isStrictMode = option is IOptionStrictMode ? ((IOptionStrictMode)option)._strictMode : null;
            ISjsLegendViewManagerOption sjsLegendOption = option is ISjsLegendViewManagerOption ? (ISjsLegendViewManagerOption)option : new _SjsLegendViewManagerOption(option == null ? null : option.option(), isStrictMode);

            return new _SjsLegendLayerDefinition(sjsLegendOption);
        }

        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "ILegendLayerDefinitionBuilder":
                case "@grapecity/dataviz-undefined-legend-view-manager":
                    return this;
            }
            return null;
        }
    }
}
