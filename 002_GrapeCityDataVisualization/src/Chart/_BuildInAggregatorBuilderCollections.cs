/*
 * Lazily created, process-wide collection of aggregator builders, registered under the plugin type
 * "Aggregator". _buildAggregator walks the builders that the base collection yields for the given
 * plugin options and collection. It returns the first aggregator any of them produces.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAggregatorBuilderCollections : _BuildInObjectCollection<IAggregatorBuilder>
    {
        #region _aggregators

        private static _BuildInAggregatorBuilderCollections _aggregatorBuilders;

        public const string _pluginType = "Aggregator";

        /// <summary>
        /// On a static method, Synchronized locks the type, so the null check and creation run as
        /// one step and concurrent first callers share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAggregatorBuilderCollections _buildInAggregatorBuilders()
        {
            if (_aggregatorBuilders == null)
            {
                _aggregatorBuilders = new _BuildInAggregatorBuilderCollections(new List<IAggregatorBuilder>(), _pluginType);
            }
            return _aggregatorBuilders;
        }

        #endregion

        #region _aggregatorDefinitionsBuilders

        public _BuildInAggregatorBuilderCollections(List<IAggregatorBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// A plugin that is not an aggregator builder maps to null.
        /// </summary>
        protected override IAggregatorBuilder _convert(IPlugin plugin)
        {
            return plugin is IAggregatorBuilder v ? v : null;
        }

        /// <summary>
        /// The order from _objects decides which builder wins. The result is null when the sequence
        /// is empty or every builder returns null.
        /// </summary>
        public IAggregator _buildAggregator(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var buildInObject in _objects(pluginOptions, pluginCollection))
            {
                var item = buildInObject.item;
                var result = item._buildAggregator();
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        #endregion
    }
}
