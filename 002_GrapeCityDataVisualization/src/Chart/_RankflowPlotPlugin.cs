/*
 * Registers the rankflow plot type and decides whether a plot option can become a rankflow plot
 * definition. _buildPlotDefinition checks the option type, the Cartesian axis mode and that a
 * rankflow setting is present, then builds the definition. It keeps the definition only when its
 * encodings fit and otherwise returns null. The constructor fixes the name, plugin type and
 * priority, and queryInterface exposes the same instance as both builder and plugin.
 */
using System;
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance: the only fields are name, type and priority, all set in the constructor
        /// through private setters, so one object can serve every build call.
        /// </summary>
        public static readonly _RankflowPlotPlugin _defaultPlugin = new _RankflowPlotPlugin();

        private string _name;
        private string _type;
        private double _priority;

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            IPlotConfigOption config;
            bool isRankflowConfig;

            if ((option.type == "rankflow") && (option.config != null) && (option.config.axisMode == AxisMode.Cartesian))
            {
                config = option.config;
                // A typed rankflow config is checked through its rankflow property, and any other
                // config is checked through its raw JSON option.
                isRankflowConfig = config is IRankflowPlotConfigOption;
                if (isRankflowConfig)
                {
                    if (((IRankflowPlotConfigOption)config).rankflow == null)
                    {
                        return null;
                    }
                }
                else
                {
                    var configOption = config.option();
                    // Rejects the option when the raw value is absent or not a JSON object, lacks
                    // a rankflow property, or holds null or undefined there.
                    if (!configOption.HasValue
                        || configOption.Value.ValueKind != JsonValueKind.Object
                        || !configOption.Value.TryGetProperty("rankflow", out var rankflowElement)
                        || rankflowElement.ValueKind == JsonValueKind.Null
                        || rankflowElement.ValueKind == JsonValueKind.Undefined)
                    {
                        return null;
                    }
                }
                var rankflowPlotDefinition = new _RankflowPlotDefinition<IPlotListLayoutDefinition>(
                    layoutDefinition,
                    layoutDefinition._findDataSchema(option.data),
                    option,
                    _XyParallelCoordinateSystemTypes._verticalType,
                    new _RankflowLegendSymbolViewBuilder(false, false)
                );
                // The built definition is also dropped when it yields no rankflow option or no
                // parallel value encodings.
                if (rankflowPlotDefinition._getRankflowOption() == null)
                {
                    return null;
                }
                var parallelValueEncodingDefinitions = rankflowPlotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
                if (parallelValueEncodingDefinitions.Length == 0)
                {
                    return null;
                }
                // The first encoding decides first. A parallel value encoding is accepted
                // outright, while an aggregate one is accepted when a category encoding exists.
                if (parallelValueEncodingDefinitions.get(0) is IParallelValueEncodingDefinition)
                {
                    return rankflowPlotDefinition;
                }
                if ((parallelValueEncodingDefinitions.get(0) is IAggregateValueEncodingDefinition) && (rankflowPlotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null))
                {
                    return rankflowPlotDefinition;
                }
                // Otherwise the definition is kept only if at least one encoding is an aggregate
                // value encoding.
                return parallelValueEncodingDefinitions.filter((definition) => definition is IAggregateValueEncodingDefinition).Count > 0 ? rankflowPlotDefinition : null;
            }
            return null;
        }

        public _RankflowPlotPlugin()
        {
            name = "rankflow";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            // Name, type and priority are assigned only here, because their setters are private.
            priority = 30;
        }

        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        public string type
        {
            get
            {
                return _type;
            }
            private set
            {
                _type = value;
            }
        }

        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Any name other than these two yields null.
            if (name == "plotDefinitionBuilder" || name == "plugin")
            {
                return this;
            }
            return null;
        }
    }
}
