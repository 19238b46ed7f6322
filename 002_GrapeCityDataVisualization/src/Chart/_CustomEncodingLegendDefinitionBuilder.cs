/*
 * Plugin that turns a colour encoding with custom legend items into a custom encoding legend
 * definition. It registers under the type LegendDefinitionBuilder with the name
 * CustomEncodingLegendDefinition and priority 1, and it offers a shared default instance.
 * _buildLegendDefinition accepts only Cartesian plots that are not text plots and whose option
 * resolves to the Color legend type. It filters the option's items down to valid ones whose rule
 * type resolves through the custom legend-item rule builders. It then builds the sort and encoding
 * definitions from the items that remain. Any failed condition gives null.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _CustomEncodingLegendDefinitionBuilder
    /// </summary>
    public class _CustomEncodingLegendDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder, IPlugin
    {
        private string __name;

        private string __type;

        /// <summary>
        /// The setters are private and are used only by the constructor, so name, type and priority
        /// are fixed once the object is built.
        /// </summary>
        private double __priority;

        /// <summary>
        /// _defaultPlugin
        /// </summary>
        public static readonly _CustomEncodingLegendDefinitionBuilder _defaultPlugin = new _CustomEncodingLegendDefinitionBuilder();
        /// <summary>
        /// constructor
        /// </summary>
        public _CustomEncodingLegendDefinitionBuilder()
        {
            name = "CustomEncodingLegendDefinition";
            type = "LegendDefinitionBuilder";
            priority = 1;
        }

        /// <summary>
        /// name
        /// </summary>
        public string name
        {
            get
            {
                return this.__name;
            }

            private set
            {
                this.__name = value;
            }
        }

        /// <summary>
        /// type
        /// </summary>
        public string type
        {
            get
            {
                return this.__type;
            }

            private set
            {
                this.__type = value;
            }
        }

        /// <summary>
        /// priority
        /// </summary>
        public double priority
        {
            get
            {
                return this.__priority;
            }

            private set
            {
                this.__priority = value;
            }
        }

        /// <summary>
        /// _buildLegendDefinition
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <param name="option"></param>
        /// <param name="pluginOption"></param>
        /// <returns></returns>
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption)
        {
            // Plots that are not Cartesian are not handled and fall through to null.
            if (plotDefinition is ICartesianPlotDefinition)
            {
                var cartesianPlotDefinition = plotDefinition as ICartesianPlotDefinition;

                // Text Cartesian plots are excluded before the option is inspected at all.
                if (_TextCartesianPlotUtility._isTextCartesianPlotDefinition(plotDefinition))
                {
                    return null;
                }

                // _legendType comes from the base builder; a missing value ends the build with
                // null.
                var legendType = _legendType(option);
                if (!legendType.HasValue)
                {
                    return null;
                }

                if (legendType.Value == GrapeCity.DataVisualization.Options.LegendType.Color)
                {
                    // Once the legend type is Color, the option is cast to the colour encoding
                    // interface, and a null or empty item list leads to null.
                    var encodingOption = option as GrapeCity.DataVisualization.Options.IColorEncodingOption;
                    if (encodingOption.items != null && encodingOption.items.Count > 0)
                    {
                        var supportedRuleTypes = new List<string>();
                        var legendItems = encodingOption.items;
                        // An item is kept only if the item, its title and its rule type are
                        // non-null, its rule type has not already been kept, and a rule can be
                        // built for it. Example: of two items that share a rule type only the
                        // first is kept, and an item without a rule type is dropped.
                        legendItems = legendItems.filter(legendItem =>
                        {
                            if (legendItem == null ||
                                legendItem.title == null ||
                                legendItem.ruleType == null)
                            {
                                return false;
                            }

                            if (supportedRuleTypes.indexOf(legendItem.ruleType) >= 0)
                            {
                                return false;
                            }

                            // A fresh empty option list is passed, so rules are looked up with no
                            // plugin options.
                            var legendItemRuleOptions = new List<IConfigPluginOption>();
                            var legendItemRule = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(cartesianPlotDefinition, legendItem.ruleType, legendItemRuleOptions, cartesianPlotDefinition._pluginCollection);
                            if (legendItemRule == null)
                            {
                                return false;
                            }

                            // The rule type is recorded only after its rule resolves, so a later
                            // item with a rule type that failed earlier is tested again rather
                            // than skipped as a duplicate.
                            supportedRuleTypes.push(legendItem.ruleType);

                            return true;
                        });
                        // If filtering removes every item, no legend is built.
                        if (legendItems.Count <= 0)
                        {
                            return null;
                        }

                        // The sort is built from the option's sort and the schema field named by
                        // the option's field.
                        var sort = _DataUtility._buildSortDefinition(encodingOption.sort, cartesianPlotDefinition._dataSchema, cartesianPlotDefinition._dataSchema._getDataField(encodingOption.field), null);
                        var encodingDefinition = new _CustomLegendEncodingDefinition(legendItems, option.label, sort);
                        return new _CustomEncodingLegendDefinition(cartesianPlotDefinition, encodingDefinition);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// queryInterface
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "" || name == "")
            {
                return this;
            }

            return null;
        }
    }
}
