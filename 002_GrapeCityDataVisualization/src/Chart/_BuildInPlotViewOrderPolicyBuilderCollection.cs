/*
 * Keeps one shared, lazily created collection of plot view order policy builders and finds a
 * policy for a given coordinate system view. Builders are asked in turn; the first non-null policy
 * is returned, and null means no builder handled the view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPlotViewOrderPolicyBuilderCollection : _BuildInObjectCollection<IPlotViewOrderPolicyBuilder>
    {
        static _BuildInPlotViewOrderPolicyBuilderCollection _builtInPlotViewOrderPolicyBuilders;

        public const string _pluginType = "PlotOrderPolicy";

        /// <summary>
        /// Synchronized on a static method locks on the type, so only one shared instance is ever
        /// created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInPlotViewOrderPolicyBuilderCollection _buildInPlotViewOrderPolicyBuilders()
        {
            if (_builtInPlotViewOrderPolicyBuilders == null)
            {
                // Begins with an empty builder list tagged with the "PlotOrderPolicy" type
                // constant.
                _builtInPlotViewOrderPolicyBuilders = new _BuildInPlotViewOrderPolicyBuilderCollection(
                    new List<IPlotViewOrderPolicyBuilder>(),
                    _pluginType);
            }

            return _builtInPlotViewOrderPolicyBuilders;
        }

        public _BuildInPlotViewOrderPolicyBuilderCollection(List<IPlotViewOrderPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        protected override IPlotViewOrderPolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that do not implement IPlotViewOrderPolicyBuilder map to null.
            return plugin is IPlotViewOrderPolicyBuilder ? (IPlotViewOrderPolicyBuilder)plugin : null;
        }

        public IPlotViewOrderPolicy _findPlotViewOrderPolicy(ICoordinateSystemView coordinateSystemView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            // Iteration order sets priority: a builder returning a policy stops the search, so
            // later builders are never asked.
            foreach (var obj in _objects(pluginOptions, pluginCollection))
            {
                var policy = obj.item._buildPlotViewOrderPolicy(coordinateSystemView);
                if (policy != null)
                {
                    return policy;
                }
            }

            return null;
        }
    }
}
