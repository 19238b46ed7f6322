/*
 * Builds a custom legend definition from a color encoding's legend items. It is a plugin of type
 * LegendDefinitionBuilder with priority 100. A legend is built only for Cartesian plots that are
 * not text plots, and only when the encoding's legend type is Custom. Items are filtered first,
 * keeping only those whose rule type a custom legend item rule builder can handle. When any items
 * remain, their definition is wrapped together with the label and a sort definition built from the
 * encoding.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CustomEncodingLegendDefinitionBuilder : _BaseEncodingLegendDefinitionBuilder
    {
        /// <summary>
        /// A shared instance, usable wherever a default builder of this kind is needed.
        /// </summary>
        public static readonly _CustomEncodingLegendDefinitionBuilder _defaultPlugin = new _CustomEncodingLegendDefinitionBuilder();

        private string _nameValue;
        public string name
        {
            get { return _nameValue; }
            private set { _nameValue = value; }
        }

        private string _typeValue;
        public string type
        {
            get { return _typeValue; }
            private set { _typeValue = value; }
        }

        private double _priorityValue;
        public double priority
        {
            get { return _priorityValue; }
            private set { _priorityValue = value; }
        }

        public _CustomEncodingLegendDefinitionBuilder()
        {
            name = "CustomEncodingLegendDefinitionBuilder";
            type = "LegendDefinitionBuilder";
            priority = 100;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "" || name == "")
            {
                return this;
            }
            return null;
        }

        public override IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption)
        {
            var cartesianPlotDefinition = plotDefinition as ICartesianPlotDefinition;
            // Plots that are not Cartesian, and Cartesian text plots, get no custom legend.
            if (cartesianPlotDefinition == null || plotDefinition is ITextCartesianPlotDefinition)
            {
                return null;
            }

            var legendType = _legendType(option);
            // When _legendType gives no value for the option, no legend is built.
            if (!legendType.HasValue)
            {
                return null;
            }
            if (legendType.Value == LegendType.Custom)
            {
                var colorEncodingOption = option as IColorEncodingOption;
                if (colorEncodingOption.items != null && colorEncodingOption.items.Count > 0)
                {
                    var legendItems = colorEncodingOption.items;
                    // Rule types already accepted; only the first item with each rule type is
                    // kept.
                    List<string> checkedSupportedRuleTypes = new List<string>();
                    // Example: items [A rule x, B rule x, C with null title], where rule x is
                    // supported. A is kept, B is dropped as a repeated rule type, and C is
                    // dropped. A rule type that failed lookup is not recorded, so a later item
                    // with it repeats the lookup.
                    legendItems = legendItems.filter(a =>
                    {
                        if (a == null || a.title == null || a.ruleType == null)
                        {
                            return false;
                        }
                        if (checkedSupportedRuleTypes.indexOf(a.ruleType) >= 0)
                        {
                            return false;
                        }
                        else
                        {
                            var buildPolicyOptions = new List<IConfigPluginOption>();
                            // The rule lookup uses an empty option list, so only the plot's plugin
                            // collection can supply the rule.
                            if (_BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(cartesianPlotDefinition, a.ruleType, buildPolicyOptions, cartesianPlotDefinition._pluginCollection) != null)
                            {
                                checkedSupportedRuleTypes.push(a.ruleType);
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    });
                    // When filtering removes every item, the method falls through and returns
                    // null.
                    if (legendItems.Count > 0)
                    {
                        // The sort is built from the encoding's sort setting, with the plot's data
                        // schema and the encoding field.
                        var sort = _EncodingUtility._buildSortDefinition(colorEncodingOption.sort, cartesianPlotDefinition._dataSchema, colorEncodingOption.field);
                        return new _CustomEncodingLegendDefinition(cartesianPlotDefinition, new _CustomLegendEncodingDefinition(legendItems, option.label, sort));
                    }
                }
            }
            return null;
        }
    }
}
