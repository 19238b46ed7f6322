/*
 * Keeps one shared, lazily created collection of plot-view order policy builders and asks them in
 * turn for an order policy for a coordinate system view. The collection starts with no built-in
 * builders, so any result depends on what the base _objects yields for the given plugin options
 * and plugin collection.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

    public class _BuildInPlotViewOrderPolicyBuilderCollection : _BuildInObjectCollection<IPlotViewOrderPolicyBuilder>
    {
        public const string _pluginType = "PlotOrderPolicy";
        private static _BuildInPlotViewOrderPolicyBuilderCollection _instance = null;


        /// <summary>
        /// Synchronized locks the static method, so concurrent first calls create only one
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPlotViewOrderPolicyBuilderCollection _buildInPlotViewOrderPolicyBuilders()
        {
            if(_instance == null)
            {
                _instance = new _BuildInPlotViewOrderPolicyBuilderCollection(
                    new List<IPlotViewOrderPolicyBuilder>(), 
                    "PlotOrderPolicy"
                    );
            }
            return _instance;
        }

        public _BuildInPlotViewOrderPolicyBuilderCollection(List<IPlotViewOrderPolicyBuilder> objects, string type) :
            base(objects, type)
        {

        }

        protected override IPlotViewOrderPolicyBuilder _convert(IPlugin plugin)
        {
            // Plugins that are not order policy builders map to null.
            if(plugin is IPlotViewOrderPolicyBuilder)
            {
                return plugin as IPlotViewOrderPolicyBuilder;
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null policy in the order _objects yields builders, or null when
        /// none gives one or there are none.
        /// </summary>
        public IPlotViewOrderPolicy _findPlotViewOrderPolicy(ICoordinateSystemView coordinateSystemView, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach(_BuildInObjectInfo<IPlotViewOrderPolicyBuilder> info in _objects(pluginOptions, pluginCollection))
            {
                IPlotViewOrderPolicy result = info.item._buildPlotViewOrderPolicy(coordinateSystemView);
                if(result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
