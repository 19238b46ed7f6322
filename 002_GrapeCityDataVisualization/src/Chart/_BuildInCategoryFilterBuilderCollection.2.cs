/*
 * Holds the category-filter builders and turns plugin options into one filter. A shared default
 * collection, made once on first request, holds an `_ExcludeNullsFilter`; `_filter` walks the
 * builders chosen for the given options and plugin collection and returns the first filter one of
 * them builds.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInCategoryFilterBuilderCollection : _BuildInObjectCollection<IFilterBuilder>
    {
        static _BuildInCategoryFilterBuilderCollection s_defaultBuilders;

        /// <summary>
        /// Synchronized locks on the type for a static method, so two threads calling at once
        /// cannot each create a separate default collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static public _BuildInCategoryFilterBuilderCollection _defaultBuildInFilterBuilders()
        {
            if(s_defaultBuilders == null)
            {
                s_defaultBuilders = new _BuildInCategoryFilterBuilderCollection(new List<IFilterBuilder> { new _ExcludeNullsFilter() }, _pluginType);
            }

            return s_defaultBuilders;
        }

        public const string _pluginType = "CategoryFilter";

        public _BuildInCategoryFilterBuilderCollection(List<IFilterBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that do not implement IFilterBuilder come back as null.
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
        /// Takes the first non-null result from `build()`. If no builder produces a filter,
        /// including when there are none, it throws with code M200002 instead of returning null.
        /// </summary>
        public IFilter _filter(List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach(var item in _objects(options, pluginCollection))
            {
                var filter = item.item.build();
                if(filter != null)
                {
                    return filter;
                }
            }
            
            throw new RuntimeError(ErrorCode.M200002);
        }
    }
}
