/*
 * Holds one shared, lazily created registry of Cartesian plot layout policy builders, tagged with
 * the "PlotLayout" plugin type. _convert accepts only plugins that implement the builder
 * interface. _findPlotLayoutPolicy asks the builders that _objects yields, in order, for a policy
 * and returns the first one built.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Basic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BuildInCartesianPlotLayoutPolicyBuilderCollection
    /// </summary>
    public class _BuildInCartesianPlotLayoutPolicyBuilderCollection : _BuildInObjectCollection<ICartesianPlotLayoutPolicyBuilder>
    {
        /// <summary>
        /// Shared instance, created on the first call of
        /// defaultBuildInCartesianPlotLayoutPolicyBuilders and reused afterwards.
        /// </summary>
        private static _BuildInCartesianPlotLayoutPolicyBuilderCollection _instance = null;
        /// <summary>
        /// default
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCartesianPlotLayoutPolicyBuilderCollection defaultBuildInCartesianPlotLayoutPolicyBuilders()
        {
            // The method is synchronized, so concurrent first calls cannot create two instances.
            if (_instance == null)
            {
                _instance = new _BuildInCartesianPlotLayoutPolicyBuilderCollection(new List<ICartesianPlotLayoutPolicyBuilder>(), _BuildInCartesianPlotLayoutPolicyBuilderCollection._pluginType);
            }
            return _instance;
        }
        /// <summary>
        /// Plugin type name that the shared instance passes to the base collection.
        /// </summary>
        public const string _pluginType = "PlotLayout";

        /// <summary>
        /// _BuildInCartesianPlotLayoutPolicyBuilderCollection
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="type"></param>
        public _BuildInCartesianPlotLayoutPolicyBuilderCollection(List<ICartesianPlotLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// convert
        /// </summary>
        /// <param name="plugin"></param>
        /// <returns></returns>
        protected override ICartesianPlotLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            // Any plugin that does not implement the builder interface yields null instead of a
            // builder.
            if (plugin is ICartesianPlotLayoutPolicyBuilder)
            {
                return plugin as ICartesianPlotLayoutPolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// _findPlotLayoutPolicy
        /// </summary>
        /// <param name="plotView"></param>
        /// <param name="options"></param>
        /// <param name="pluginCollection"></param>
        /// <returns></returns>
        public ICartesianPlotLayoutPolicy _findPlotLayoutPolicy(ICartesianPlotView plotView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var item in this._objects(options, pluginCollection))
            {
                // A null result passes the search on to the next builder, so earlier builders take
                // priority.
                var plotLayoutPolicy = item.item._buildCartesianPlotLayoutPolicy(plotView, options);
                if (plotLayoutPolicy != null) return plotLayoutPolicy;
            }
            // Null when no builder produced a policy, including when there are no builders at all.
            return null;
        }
    }
}
