/*
 * Works as a plugin that turns an encoding option into a hierarchical legend definition for
 * hierarchical plots only. It reads the legend type from the option and handles only the auto
 * type. It splits the comma-separated field and label strings, resolves each field against the
 * plot's data schema, and pairs it with the label at the same position. When no field resolves, it
 * still returns an auto legend, but one with no field list.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder, IPlugin, IQueryInterface
    {
        /// <summary>
        /// A shared instance for registration; the builder holds no per-call state.
        /// </summary>
        public static readonly _HierarchicalLegendEncodingDefinitionBuilder _defaultPlugin = new _HierarchicalLegendEncodingDefinitionBuilder();
        public _HierarchicalLegendEncodingDefinitionBuilder()
        {
            // Name and type use the same identifier, and priority is fixed at 1.
            name = "hierarchicalLegendOption";
            this.priority = 1;
            type = "hierarchicalLegendOption";
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption)
        {
            if (plotDefinition is IHierarchicalPlotDefinition)
            {
                var type = _legendType(option);
                // A missing legend type means no legend is built.
                if (!type.HasValue)
                {
                    return null;
                }
                var legendType = type.Value;
                // Any type other than auto falls through to the final null return.
                if (legendType == LegendType.auto)
                {
                    if (option.field != null)
                    {
                        // Fields use a splitter that takes escaped characters into account, while
                        // labels use a plain split on commas.
                        var fields = _EscapedCharacterStringUtility._split(option.field, ",");
                        // Labels are optional and positional: fields "a,b" with label "A" give "a"
                        // the label "A" and give "b" a null label.
                        var labels = option.label != null ? option.label.split(",") : new List<string> { };
                        var dataFieldDefinitions = new List<IDataFieldDefinition>();
                        for (var i = 0; i < fields.Count; i++)
                        {
                            // Fields that fail to resolve against the schema return null and are
                            // skipped, so later fields still keep labels by their original index.
                            var dataFieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields[i], plotDefinition._dataSchema, i < labels.Count ? labels[i] : null);
                            if (dataFieldDefinition != null)
                            {
                                dataFieldDefinitions.push(dataFieldDefinition);
                            }
                        }
                        if (dataFieldDefinitions.Count > 0)
                        {
                            return new _HierarchicalLegendEncodingDefinition(plotDefinition, legendType, dataFieldDefinitions);
                        }
                    }
                    // Reached when the field is null or none of the fields resolved.
                    return new _HierarchicalLegendEncodingDefinition(plotDefinition, LegendType.auto, null);
                }
            }
            return null;
        }
        /// <summary>
        /// Answers only the two plugin protocol names; any other name yields null.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case Plugin.pluginProtocol:
                case PluginListDialog.pluginProtocol:
                    return this;
            }
            return null;
        }
    }
}
