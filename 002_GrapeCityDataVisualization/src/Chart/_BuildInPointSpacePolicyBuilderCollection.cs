/*
 * Keeps one lazily created collection of point-space-policy builders, registered as plugins of
 * type "PointSpacePolicy", and asks them in turn for a policy for a plot view. The static accessor
 * creates the shared instance with an empty builder list on its first call. _convert keeps only
 * plugins that implement the builder interface. _pointSpacePolicy returns the first non-null
 * policy built from the builders that _objects yields for the given plugin options.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// BuildInPointSpacePolicyBuilder集合实现
    /// </summary>
    public class _BuildInPointSpacePolicyBuilderCollection : _BuildInObjectCollection<IPointSpacePolicyBuilder>
    {
        /// <summary>
        /// Shared instance, created on demand by the accessor below and reused by every later call.
        /// </summary>
        static _BuildInPointSpacePolicyBuilderCollection _instance;
        
        /// <summary>
        /// PointSpacePolicy
        /// </summary>
        public const string _pluginType = "PointSpacePolicy";

        /// <summary>
        /// BuildInPointSpacePolicyBuilderCollection
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPointSpacePolicyBuilderCollection _buildInPointSpacePolicyBuilders()
        {
            // The Synchronized attribute locks the whole method, so concurrent first calls still
            // create only one instance.
            if (_instance == null)
            {
                _instance = new _BuildInPointSpacePolicyBuilderCollection(new List<IPointSpacePolicyBuilder>() { }, _pluginType);
            }
            return _instance;
        }

        /// <summary>
        /// _BuildInPointSpacePolicyBuilderCollection构造函数
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="type"></param>
        public _BuildInPointSpacePolicyBuilderCollection(List<IPointSpacePolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        //converts an plugin to an IPointSpacePolicyBuilder
        protected override IPointSpacePolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that do not implement the builder interface map to null.
            if (plugin is IPointSpacePolicyBuilder)
            {
                return plugin as IPointSpacePolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// _pointSpacePolicy
        /// </summary>
        /// <param name="plotView"></param>
        /// <param name="pluginOptions"></param>
        /// <param name="pluginCollection"></param>
        /// <returns></returns>
        public IPointSpacePolicy _pointSpacePolicy(IPlotView plotView, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            // The order in which _objects yields builders sets their priority: the first builder
            // that returns a policy wins, and null is returned when none does or none are yielded.
            foreach (var objectInfo in _objects(pluginOptions, pluginCollection))
            {
                IPointSpacePolicy result = objectInfo.item._buildPointSpacePolicy(plotView, objectInfo.option);
                if (result != null) return result;
            }
            return null;
        }
    }

}
