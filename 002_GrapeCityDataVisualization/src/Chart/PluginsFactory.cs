/*
 * Turns plugin options into the data-processing objects a chart needs: a data source definition,
 * filters, a date parser, an aggregator and a string wrap policy. Each builder method first asks
 * the matching shared built-in builder collection, passing the plugin collection held since
 * construction, and falls back to a fixed default when that returns null.
 * _buildDataSourceDefinition chains the others when no plugin supplies a definition.
 * _PluginsFactory gives static entry points that construct the builder and a string wrap result.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PluginObjectBuilder : IPluginObjectBuilder, IDataSourceDefinitionPluginBuilder, IDateParserPluginBuilder, 
        IAggregatorPluginBuilder,
        IStringWrapPolicyPluginBuilder
    {
        /// <summary>
        /// Plugin collection passed to every built-in collection lookup, fixed once set in the
        /// constructor.
        /// </summary>
        readonly PluginCollection _pluginCollection;
        public _PluginObjectBuilder(PluginCollection pluginCollection)
        {
            _pluginCollection = pluginCollection;
        }

        public IDataSourceDefinition _buildDataSourceDefinition(GrapeCity.DataVisualization.Options.IDataOption dataOption, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // A plugin-supplied definition wins outright; none of the aggregator, filter or parser
            // builders below run in that case.
            IDataSourceDefinition dataSDefinition = _BuildInDataSourceDefinitionBuilderCollection._buildInDataSourceDefinitionBuilders()._buildDataSourceDefinition(dataOption, pluginOptions, _pluginCollection);
            if(dataSDefinition != null)
            {
                return dataSDefinition;
            }

            // Fallback path: the definition is assembled from an aggregator and category and value
            // filters built from the same plugin options.
            IAggregator aggregator = _buildAggregator(pluginOptions);
            IFilter categoryFilter = null;
            IFilter valueFilter = null;
            IDateParser dateParser;
            
            dateParser = _buildDateParser(new List<GrapeCity.DataVisualization.Options.IConfigPluginOption>());

            categoryFilter = _buildCategoryFilter(pluginOptions);
            valueFilter = _buildValueFilter(pluginOptions);

            // Dates are parsed with a _DateStringParser built from the data option's dateFormats
            // and the plugin collection.
            return new _ItemsDataSourceDefinition(
                dataOption,
                aggregator, 
                categoryFilter, 
                valueFilter, 
                new _DateStringParser(dataOption.dateFormats, _pluginCollection));
        }

        public IFilter _buildCategoryFilter(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            IFilter categoryFilter = _BuildInCategoryFilterBuilderCollection._buildInCategoryFilterBuilders()._buildFilter(pluginOptions, _pluginCollection);
            if(categoryFilter != null)
            {
                return categoryFilter;
            }

            // With no plugin filter, categories default to an _ExcludeNullsFilter.
            IFilter _defaultCategoryFilter = new _ExcludeNullsFilter();
            return _defaultCategoryFilter;
        }

        public IFilter _buildValueFilter(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            IFilter valueFilter = _BuildInValueFilterBuilderCollection._buildInValueFilterBuilders()._builderFilter(pluginOptions, _pluginCollection);
            if (valueFilter != null)
            {
                return valueFilter;
            }
            // Values get the same null-excluding default as categories.
            IFilter _defaultValueFilter = new _ExcludeNullsFilter();
            return _defaultValueFilter;
        }

        public IDateParser _buildDateParser(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // The lookup uses the default date parser builder collection with its own plugin type
            // constant; a null result falls back to _BuildInDateParser.
            IDateParser dateParser = _BuildInDateParserBuilderCollection._defaultBuildInDateParserBuilders()._dateParser(_BuildInDateParserBuilderCollection._pluginType, pluginOptions, _pluginCollection);
            if(dateParser != null)
            {
                return dateParser;
            }

            IDateParser _defualtDateParser = new _BuildInDateParser();
            return _defualtDateParser;
        }

        public IAggregator _buildAggregator(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // With no plugin aggregator, _DefaultAggregator is used, so the result is never null.
            IAggregator aggregator = _BuildInAggregatorBuilderCollections._buildInAggregatorBuilders()._buildAggregator(pluginOptions, _pluginCollection);
            if(aggregator != null)
            {
                return aggregator;
            }

            IAggregator defaultAggregator = new _DefaultAggregator();
            return defaultAggregator;
        }

        public IStringWrapPolicy _buildStringWrapPolicy(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // A null policy from the plugins falls back to _DefaultWordWrapPolicy.
            IStringWrapPolicy policy = _BuildInStringWrapPolicyBuilderCollection._buildInStringWrapPolicyBuilders()._buildStringWrapPolicy(pluginOptions, _pluginCollection);
            if(policy != null)
            {
                return policy;
            }

            IStringWrapPolicy defaultPolicy = new _DefaultWordWrapPolicy();
            return defaultPolicy;
        }
    }

    public class _PluginsFactory
    {
        public static IPluginObjectBuilder _buildPluginObjectBuilder(PluginCollection pluginCollection)
        {
            return new _PluginObjectBuilder(pluginCollection);
        }
        /// <summary>
        /// Wraps the wrapped lines and whether the text could be wrapped into a result object.
        /// </summary>
        public static IStringWrapResult _buildStringWrapResult(List<string> lines, bool canWrap)
        {
            return new _StringWrapResult(lines, canWrap);
        }
    }
}
