/*
 * Turns plugin options into the objects used for chart data: data source definitions, filters,
 * date parsers, aggregators and string wrap policies. Each build method asks the matching built-in
 * builder collection, passing the options and the plugin collection given at construction, and
 * returns a default object when that collection yields null. _buildDataSourceDefinition first
 * tries data source plugins and, failing that, puts together a definition from the aggregator,
 * filter and date parser builders. _PluginsFactory has static helpers that create this builder and
 * string wrap results.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PluginObjectBuilder : IPluginObjectBuilder, IDataSourceDefinitionPluginBuilder, IDateParserPluginBuilder, IAggregatorPluginBuilder, IStringWrapPolicyPluginBuilder
    {
        /// <summary>
        /// Set once in the constructor and passed to every built-in collection lookup; it may be
        /// null, which the collection methods accept as their default.
        /// </summary>
        readonly PluginCollection _pluginCollection;

        public _PluginObjectBuilder(PluginCollection pluginCollection)
        {
            _pluginCollection = pluginCollection;
        }

        /// <summary>
        /// A data source plugin's definition wins outright; only when none applies is the built-in
        /// items definition assembled from the separate builders below.
        /// </summary>
        public IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption, List<IConfigPluginOption> pluginOptions)
        {
            var definition = _BuildInDataSourceDefinitionBuilderCollection._buildInDataSourceDefinitionBuilders()._buildDataSourceDefinition(dataOption, pluginOptions, _pluginCollection);
            if (definition != null)
            {
                return definition;
            }

            IFilter categoryFilter = null, valueFilter = null;
            IDateParser dateParser = null;

            IAggregator aggregator = _buildAggregator(pluginOptions);
            categoryFilter = _buildCategoryFilter(pluginOptions);
            valueFilter = _buildValueFilter(pluginOptions);
            // The date parser is built from a new empty option list, not from pluginOptions.
            dateParser = _buildDateParser(new List<IConfigPluginOption>());

            // The date parser is wrapped together with the option's dateFormats in a
            // _DateStringParser.
            return new _ItemsDataSourceDefinition(dataOption,
                aggregator,
                categoryFilter,
                valueFilter,
                new _DateStringParser(dataOption.dateFormats, dateParser)
                );
        }

        /// <summary>
        /// Without a category filter plugin, categories fall back to _ExcludeNullsFilter; the value
        /// filter uses the same fallback.
        /// </summary>
        public IFilter _buildCategoryFilter(List<IConfigPluginOption> pluginOptions)
        {
            var categoryFilter = _BuildInCategoryFilterBuilderCollection._buildInCategoryFilterBuilders()._buildFilter(pluginOptions, _pluginCollection);
            if (categoryFilter != null)
            {
                return categoryFilter;
            }
            return new _ExcludeNullsFilter();
        }

        public IFilter _buildValueFilter(List<IConfigPluginOption> pluginOptions)
        {
            var valueFilter = _BuildInValueFilterBuilderCollection._buildInValueFilterBuilders()._builderFilter(pluginOptions, _pluginCollection);
            if (valueFilter != null)
            {
                return valueFilter;
            }
            return new _ExcludeNullsFilter();
        }

        public IDateParser _buildDateParser(List<IConfigPluginOption> pluginOptions)
        {
            // The string "buildin" is passed as the first argument of this lookup.
            var dateParser = _BuildInDateParserBuilderCollection._buildInDateParserBuilders()._buildDateParser("buildin", pluginOptions, _pluginCollection);
            if (dateParser != null)
            {
                return dateParser;
            }

            return new _BuildInDateParser();
        }

        public IAggregator _buildAggregator(List<IConfigPluginOption> pluginOptions)
        {
            var aggregator = _BuildInAggregatorBuilderCollections._buildInAggregatorBuilders()._buildAggregator(pluginOptions, _pluginCollection);
            if (aggregator != null)
            {
                return aggregator;
            }

            return new _DefaultAggregator();
        }

        /// <summary>
        /// The result is a wrap policy, despite the local name; _DefaultWordWrapPolicy is used when
        /// no plugin supplies one.
        /// </summary>
        public IStringWrapPolicy _buildStringWrapPolicy(List<IConfigPluginOption> pluginOptions)
        {
            var builder = _BuildInStringWrapPolicyBuilderCollection._buildInStringWrapPolicyBuilders()._buildStringWrapPolicy(pluginOptions, _pluginCollection);
            if (builder != null)
            {
                return builder;
            }

            return new _DefaultWordWrapPolicy();
        }
    }

    public class _PluginsFactory
    {
        public static IPluginObjectBuilder _buildPluginObjectBuilder(PluginCollection pluginCollection)
        {
            return new _PluginObjectBuilder(pluginCollection);
        }

        public static IStringWrapResult _buildStringWrapResult(List<string> lines, bool canWrap)
        {
            return new _StringWrapResult(lines, canWrap);
        }
    }
}
