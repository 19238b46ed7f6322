/*
 * Chooses a point visibility policy for a plot view by asking, in order, the builders selected
 * from the plugin options and plugin collection. The builder collection itself is created once and
 * shared.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPointVisibilityPolicyBuilderCollection : _BuildInObjectCollection<IPointVisibilityPolicyBuilder>
    {
        private static _BuildInPointVisibilityPolicyBuilderCollection _buildInPointVisibilityPolicyBuildersField;

        public const string _pluginType = "PointVisibilityPolicy";

        /// <summary>
        /// Synchronized locks on the type, so the empty shared collection is built only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPointVisibilityPolicyBuilderCollection _buildInPointVisibilityPolicyBuilders()
        {
            if(_buildInPointVisibilityPolicyBuildersField == null)
            {
                _buildInPointVisibilityPolicyBuildersField = new _BuildInPointVisibilityPolicyBuilderCollection(
                   new List<IPointVisibilityPolicyBuilder> { }, _pluginType
                );
            }

            return _buildInPointVisibilityPolicyBuildersField;
        }

        public _BuildInPointVisibilityPolicyBuilderCollection(List<IPointVisibilityPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        override protected IPointVisibilityPolicyBuilder _convert(IPlugin plugin)
        {
            return (plugin is IPointVisibilityPolicyBuilder) ? plugin as IPointVisibilityPolicyBuilder : null;
        }

        /// <summary>
        /// Returns the first non-null policy. There is no fallback, so when no builder answers the
        /// caller receives null and has to handle it.
        /// </summary>
        public IPointVisibilityPolicy pointVisibilityPolicy(IPlotView plotView, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var pointVisibilityPolicy = item.item._buildPointVisibilityPolicy(plotView);
                if (pointVisibilityPolicy != null) return pointVisibilityPolicy;
            }
            return null;
        }
    }
}
