/*
 * Holds one process-wide collection of built-in builders for the "PlotArea" plugin type and turns
 * configured plugins into an inner plot-area layouting. Plugins are filtered down to builders, and
 * the first builder that produces a layouting wins.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInInnerPlotAreaLayoutingBuilderCollection : _BuildInObjectCollection<IInnerPlotAreaLayoutingBuilder>
    {
        #region type
        public const string _pluginType = "PlotArea";
        #endregion

        #region singleton
        private static _BuildInInnerPlotAreaLayoutingBuilderCollection _instance;

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls create only
        /// one instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInInnerPlotAreaLayoutingBuilderCollection _buildInPlotAreaDefinitionBuilders()
        {
            if (_instance == null) _instance = new _BuildInInnerPlotAreaLayoutingBuilderCollection(new List<IInnerPlotAreaLayoutingBuilder>(), _pluginType);
            return _instance;
        }
        #endregion

        public _BuildInInnerPlotAreaLayoutingBuilderCollection(List<IInnerPlotAreaLayoutingBuilder> objects, string type) : base(objects, type)
        {

        }

        /// <summary>
        /// Plugins that are not builders become null rather than throwing.
        /// </summary>
        protected override IInnerPlotAreaLayoutingBuilder _convert(IPlugin plugin)
        {
            if (plugin is IInnerPlotAreaLayoutingBuilder)
            {
                return plugin as IInnerPlotAreaLayoutingBuilder;
            }
            return null;
        }

        #region method

        /// <summary>
        /// Builders are tried in the order _objects yields them. The first non-null layouting is
        /// returned, and the result is null when the sequence is empty or every builder declines.
        /// </summary>
        public IInnerPlotAreaLayouting _buildLayouting(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var info in _objects(pluginOptions, pluginCollection))
            {
                var layouting = info.item.buildInnterPlotAreaLayouting(info.option);
                if (layouting != null) return layouting;
            }
            return null;
        }
        #endregion
    }

}
