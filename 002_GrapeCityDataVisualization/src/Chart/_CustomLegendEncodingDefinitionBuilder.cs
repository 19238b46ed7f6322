/*
 * Builds a custom color legend for cartesian plots from the color encoding's explicit item list.
 * An item is kept only if it has a title and a rule type, and that rule type has not already been
 * accepted. The built-in rule builder collection must also resolve a builder for its rule type.
 * The surviving items, the option label and a sort definition are wrapped into a custom legend
 * definition. The result is null for text cartesian plots, non-color legend types, empty item
 * lists or no surviving items. As a plugin, the instance answers the "document" and "view" queries
 * with itself.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    #region 公共类

    /// 类_CustomLegendEncodingDefinitionBuilder 定义条件图例
    public class _CustomLegendEncodingDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder, IPlugin
    {
        /// 构造函数
        public _CustomLegendEncodingDefinitionBuilder()
        {
            // Plugin identity values are set once here, since their setters are private.
            name = "_SOLDENIX_CustomLegendEncodingDefinitionBuilder";
            type = "_NoTypeYet";
            priority = 0;
        }

        #region IEncodingLegendDefinitionBuilder接口实现

        /// <inheritdoc />
        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, Options.IEncodingOption option, Options.IConfigPluginOption pluginOption)
        {
            // Non-cartesian plots skip every branch and reach the final null.
            if (plotDefinition is ICartesianPlotDefinition)
            {
                var cartesianDefinition = plotDefinition as ICartesianPlotDefinition;
                if (plotDefinition is ITextCartesianPlotDefinition)
                {
                    return null;
                }
                // A null legend type means the option yields no legend, so no items are examined.
                var legendType = _legendType(option);
                if (legendType == null)
                {
                    return null;
                }

                if (legendType == Options.LegendType.Color)
                {
                    var colorOption = option as Options.IColorEncodingOption;
                    if (colorOption.items != null && colorOption.items.Count > 0)
                    {
                        // Records the rule types already accepted so that duplicates are dropped.
                        // For example, items with rule types A, B, A keep only the first two.
                        var buildInCustomLegendItemRuleSet = new List<string>();
                        var items = colorOption.items;
                        {
                            items = items.filter((item) =>
                            {
                                // An item missing its title or its rule type is discarded before
                                // any builder lookup.
                                if (item.title == null || item.ruleType == null)
                                {
                                    return false;
                                }
                                if (buildInCustomLegendItemRuleSet.indexOf(item.ruleType) >= 0)
                                {
                                    return false;
                                }
                                // A fresh empty list is passed to each lookup and is not read
                                // again in this method.
                                var configPlugins = new List<Options.IConfigPluginOption>();
                                var customLegendItemBuilder = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(cartesianDefinition, item.ruleType, configPlugins, cartesianDefinition._pluginCollection);
                                // When no builder is found, the item is dropped without recording
                                // its rule type. A later item with the same rule type is then
                                // looked up again.
                                if (customLegendItemBuilder == null)
                                {
                                    return false;
                                }
                                // The rule type is recorded only after the item is accepted, which
                                // keeps the first valid item for each rule type.
                                buildInCustomLegendItemRuleSet.push(item.ruleType);
                                return true;
                            });

                        }
                        // If filtering removes every item, the method falls through to null.
                        if (items.Count > 0)
                        {
                            // The sort definition is built against the color encoding's field
                            // using the plot's data schema.
                            var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(colorOption.sort, cartesianDefinition._dataSchema, colorOption.field, null);
                            return new _CustomEncodingLegendDefinition(cartesianDefinition, new _CustomLegendEncodingDefinition(items, option.label, sortDefinition));
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region 字段

        /// _defaultPlugin为custom条件图例生成器实例
        public static readonly _CustomLegendEncodingDefinitionBuilder _defaultPlugin = new _CustomLegendEncodingDefinitionBuilder();

        #endregion

        #region IPlugin接口实现

        /// <inheritdoc />
        public string name { get; private set; }

        /// <inheritdoc />
        public string type { get; private set; }

        /// <inheritdoc />
        public double priority { get; private set; }

        #endregion

        #region IQueryInterface接口实现

        /// <inheritdoc />
        public override IQueryInterface queryInterface(string name)
        {
            // Only the "document" and "view" names return this plugin. Any other name yields null.
            if (name == "document" || name == "view")
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        #endregion
    }

    #endregion
}
