using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Cartesian plot layout policy builder collection
    /// </summary>
    public class _BuildInCartesianPlotLayoutPolicyBuilderCollection :
        _BuildInObjectCollection<ICartesianPlotLayoutPolicyBuilder>
    {
        private static _BuildInCartesianPlotLayoutPolicyBuilderCollection _defaultInstance;

        /// <summary>
        /// Default cartesian plot layout policy builders
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInCartesianPlotLayoutPolicyBuilderCollection defaultBuildInCartesianPlotLayoutPolicyBuilders()
        {
            if (_defaultInstance == null)
            {
                _defaultInstance = new _BuildInCartesianPlotLayoutPolicyBuilderCollection(
                    new List<ICartesianPlotLayoutPolicyBuilder>
                    {
                    }, _pluginType);
            }
            return _defaultInstance;
        }
        /// <summary>
        /// Plugin type
        /// </summary>
        public const string _pluginType = "PlotLayout";

        /// <summary>
        /// Cartesian plot layout policy builder collection
        /// </summary>
        /// <param name="objects">objects</param>
        /// <param name="type">type</param>
        public _BuildInCartesianPlotLayoutPolicyBuilderCollection(List<ICartesianPlotLayoutPolicyBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// convert plugin
        /// </summary>
        /// <param name="plugin">plugin</param>
        protected override ICartesianPlotLayoutPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is ICartesianPlotLayoutPolicyBuilder) return plugin as ICartesianPlotLayoutPolicyBuilder;
            return null;
        }

        /// <summary>
        /// Find cartesian plot layout policy
        /// </summary>
        /// <param name="plotView">plot view</param>
        /// <param name="options">options</param>
        /// <param name="pluginCollection">pluginCollection</param>
        public ICartesianPlotLayoutPolicy _findPlotLayoutPolicy(ICartesianPlotView plotView, List<IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(options, pluginCollection))
            {
                var plotLayoutPolicy = item.item._buildCartesianPlotLayoutPolicy(plotView, options);
                if (plotLayoutPolicy != null) return plotLayoutPolicy;
            }

            return null;
        }
    }
}
