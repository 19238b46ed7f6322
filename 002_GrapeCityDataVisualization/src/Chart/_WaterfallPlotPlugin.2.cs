/*
 * Registers a plot definition builder that turns a plot option into a waterfall plot definition,
 * but only when all of the following hold: the option type is "waterfall", a bar waterfall config
 * is set, the category encoding has a field that resolves to at least one hierarchical data field,
 * and no value encoding is a range field. In every other case the builder returns null. The plugin
 * also answers interface queries for its own name and for the plot plugin builder name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotPlugin : IPlotDefinitionBuilder, IPlugin
    {
        /// <summary>
        /// Name, type and priority are fixed here and have only private setters; the type is the
        /// shared built-in plot definition builder plugin type, and the priority is 2.
        /// </summary>
        public _WaterfallPlotPlugin()
        {
            name = "waterfallPlotPlugin";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 2;
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // The data schema is looked up before the type check, so this lookup runs for every
            // option, including options that are not waterfall plots.
            var dataSchema = layoutDefinition._findDataSchema(option.data);
            if (option.type == "waterfall")
            {
                if (_isWaterfall(option, dataSchema))
                {
                    var waterfallPlotDefinition = new _WaterfallPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, dataSchema, option, null);
                    // A definition whose waterfall option comes back null is dropped, and null is
                    // returned instead of it.
                    return waterfallPlotDefinition._getWaterfallOption() != null ? waterfallPlotDefinition : null;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns false as soon as one requirement fails, in this order: config.bar.waterfall is
        /// missing, the category encoding is missing, the category is unusable, or a range value is
        /// present.
        /// </summary>
        protected bool _isWaterfall(GrapeCity.DataVisualization.Options.IPlotOption option, IDataSchema dataSchema)
        {
            if ((option.config != null && option.config.bar != null && option.config.bar.waterfall != null) == false)
            {
                return false;
            }

            if ((option.encodings != null && option.encodings.category != null) == false)
            {
                return false;
            }
            var category = option.encodings.category;

            if (_isWaterfallCategory(category, dataSchema) == false)
            {
                return false;
            }
            // A single range field among the value encodings rules the option out; for example,
            // values [plain field, range field] make this return false.
            if (_hasRangeValues(option.encodings.values))
            {
                return false;
            }
            return true;
        }
        private bool _isWaterfallCategory(GrapeCity.DataVisualization.Options.ICategoryEncodingOption category, IDataSchema dataSchema)
        {
            if (category.field == null)
            {
                return false;
            }
            // A category field that resolves to zero hierarchical data field definitions against
            // the schema does not count as a waterfall category.
            if (_EncodingUtility._buildHierarchicalDataFieldDefinitions(category, dataSchema).Count == 0)
            {
                return false;
            }
            return true;
        }
        private bool _hasRangeValues(System.Collections.Generic.List<GrapeCity.DataVisualization.Options.IValueEncodingOption> values)
        {
            // Having no value encodings at all means there are no range values, so a null list
            // does not block the waterfall.
            if (values == null)
            {
                return false;
            }
            foreach (var value in values)
            {
                if (value is GrapeCity.DataVisualization.Options.IRangeFieldValueEncodingOption)
                {
                    return true;
                }
            }
            return false;
        }

        public string name
        {
            get;
            private set;
        }

        public string type
        {
            get;
            private set;
        }

        public double priority
        {
            get;
            private set;
        }

        /// <summary>
        /// The name comparison is exact and case-sensitive; any other name, including null, returns
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "WaterfallPlotPlugin" || name == "IPlotPluginBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
