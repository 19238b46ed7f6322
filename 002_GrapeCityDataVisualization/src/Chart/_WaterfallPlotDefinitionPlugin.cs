/*
 * Decides whether a plot option describes a waterfall chart and, if so, builds its definition.
 * _buildPlotDefinition requires the bar plot type, a waterfall entry in config.bar, a category
 * encoding whose field yields at least one hierarchical field definition, and at least one value
 * encoding that is not a range field encoding. Any failed check returns null. One shared instance
 * is kept in _defaultPlugin.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.Chart._EncodingUtility;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotDefinitionPlugin : IPlotDefinitionBuilder
    {
        public _WaterfallPlotDefinitionPlugin()
        {
            name = "waterfallPlotDefinitionPlugin";
            priority = _PlotDefinition._createDefinitionPriority;
            type = "waterfall";
        }

        public static readonly _WaterfallPlotDefinitionPlugin _defaultPlugin = new _WaterfallPlotDefinitionPlugin();

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        public IQueryInterface queryInterface(string name)
        {
            // Answers both the general plugin name and the plot definition builder name with
            // itself; any other name gives null.
            return name == _PluginQueryInterface._iPlugin || name == _PluginQueryInterface._iPlotDefinitionBuilder ? this : null;
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // The schema is looked up before the type check, so it is fetched even for options
            // that are not bar plots.
            var dataSchema = layoutDefinition._findDataSchema(option.data);

            if (option.type != _PlotDefinition._barPlotTypeName)
                return null;

            if (!_isWaterfall(option, dataSchema))
                return null;

            var def = new _WaterfallPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, dataSchema, option);
            // A second guard after construction: the definition reads the waterfall entry from its
            // own config option, and a null there drops the plot.
            if (def._getWaterfallOption() == null)
                return null;

            return def;
        }

        protected bool _isWaterfall(IPlotOption option, IDataSchema dataSchema)
        {
            // The then-branch is empty, so a null config, config.bar or config.bar.waterfall
            // returns false.
            if (option.config != null && option.config.bar != null && option.config.bar.waterfall != null) { } else
                return false;

            if (!(option.encodings != null && option.encodings.category != null))
                return false;

            var categoryEncodingOption = option.encodings.category;
            if (!_validateFields(categoryEncodingOption, dataSchema))
                return false;

            if (!_validateValues(option.encodings.values))
                return false;

            return true;
        }

        bool _validateFields(ICategoryEncodingOption categoryOption, IDataSchema dataSchema)
        {
            if (categoryOption.field == null)
            {
                return false;
            }
            // A null field fails the check above, and an empty definition list fails it here.
            var defs = _buildHierarchicalDataFieldDefinitions(categoryOption, dataSchema);
            if (defs.Count == 0)
            {
                return false;
            }

            return true;
        }

        bool _validateValues(List<IValueEncodingOption> valueOptions)
        {
            if (valueOptions == null)
                return false;

            // One non-range value is enough: for values [range, plain] the loop returns true at
            // the second entry, while an empty list or one made only of range encodings returns
            // false.
            foreach (var valueOption in valueOptions)
            {
                if (!(valueOption is IRangeFieldValueEncodingOption))
                    return true;
            }

            return false;
        }
    }
}
