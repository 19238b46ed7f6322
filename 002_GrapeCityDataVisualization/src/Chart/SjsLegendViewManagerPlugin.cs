/*
 * Plugs an alternative legend view manager into the chart plugin system with a fixed name, type
 * and priority of 21. It answers interface queries with itself and turns a plugin option into a
 * legend layer definition. When the option's arguments already implement
 * ISjsLegendViewManagerOption they are used as they are. Otherwise a new option object is built
 * from the raw option and any strict-mode flag, so the layer definition always gets a typed
 * option.
 */
using System.Diagnostics.CodeAnalysis;

using pd = GrapeCity.DataVisualization.Chart.___PluginObfuscationData;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plugin that overrides the legendViewManager in order to provide new functionality for rendering legends.
    /// </summary>
    public class SjsLegendViewManagerPlugin : ILegendLayerDefinitionBuilder, IQueryInterface, IPlugin
    {
        public SjsLegendViewManagerPlugin()
        {
            name = pd._getSjsLegendViewManagerPluginName;
            type = pd._getLegendViewManagerType;
            priority = 21;
        }

        /// <summary>
        /// Shared instance; its only state is the three values set in the constructor.
        /// </summary>
        public static readonly SjsLegendViewManagerPlugin defaultPlugin = new SjsLegendViewManagerPlugin();

        public ILegendLayerDefinition _buildLegendLayerDefinition(IConfigPluginOption pluginOption)
        {
            var argument = pluginOption?.arguments;
            // strictMode stays null when the arguments carry no strict-mode flag, including when
            // pluginOption or its arguments are null.
            var strictMode = (argument is IOptionStrictMode) ? (argument as IOptionStrictMode)._strictMode : null;
            var options = (argument is ISjsLegendViewManagerOption) ? argument as ISjsLegendViewManagerOption : new _SjsLegendViewManagerOption(argument?.option(), strictMode);
            return new _SjsLegendLayerDefinition(options);
        }

        private string __name;

        public string name
        {
            get => this.__name;
            private set { this.__name = value; }
        }
        private string __type;

        public string type
        {
            get => this.__type;
            private set { this.__type = value; }
        }
        private double __priority;

        public double priority
        {
            get => this.__priority;
            private set { this.__priority = value; }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Returns itself only for the legend-layer-builder and query-interface names; any
            // other name yields null, so callers can probe for interfaces the plugin lacks.
            if (name == pd._getLegendLayerDefinitionBuilder || name == pd._getQueryInterface)
                return this;
            return null;
        }
    }
}
