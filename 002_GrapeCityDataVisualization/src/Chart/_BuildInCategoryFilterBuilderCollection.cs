/*
 * Keeps one shared collection of category-filter builder plugins and picks a filter from them. The
 * static accessor creates the instance on first use under a lock. Plugins are narrowed to
 * IFilterBuilder by _convert. _buildFilter walks the builders that _objects yields for the given
 * options and plugins, and returns the first filter one of them builds.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCategoryFilterBuilderCollection : _BuildInObjectCollection<IFilterBuilder>
    {
        public const string _pluginType = "CategoryFilter";

        /// <summary>
        /// Lazy singleton: the null check and the creation both run inside a lock on the type, so
        /// concurrent first calls still share a single instance.
        /// </summary>
        public static _BuildInCategoryFilterBuilderCollection _buildInCategoryFilterBuilders()
        {
            lock (typeof(_BuildInCategoryFilterBuilderCollection))
            {
                if (_buildInObjectCollections == null)
                {
                    _buildInObjectCollections = new _BuildInCategoryFilterBuilderCollection(new List<IFilterBuilder>(), "CategoryFilter");
                }
                return _buildInObjectCollections;
            }
        }
        private static _BuildInCategoryFilterBuilderCollection _buildInObjectCollections;

        public _BuildInCategoryFilterBuilderCollection(List<IFilterBuilder> objects, string type) : base(objects, type) { }
        /// <summary>
        /// Plugins that are not IFilterBuilder map to null.
        /// </summary>
        protected override IFilterBuilder _convert(IPlugin plugin)
        {
            if (plugin is IFilterBuilder)
            {
                return plugin as IFilterBuilder;
            }
            return null;
        }
        /// <summary>
        /// Returns the first non-null result of build(), in the order _objects yields the builders,
        /// or null when none builds a filter.
        /// </summary>
        public IFilter _buildFilter(List<IConfigPluginOption> options, PluginCollection pluginCollection)
        {
            foreach (var _objectInfo in _objects(options, pluginCollection))
            {
                var filter = _objectInfo.item.build();
                if (filter != null)
                {
                    return filter;
                }
            }
            return null;
        }
    }
}
