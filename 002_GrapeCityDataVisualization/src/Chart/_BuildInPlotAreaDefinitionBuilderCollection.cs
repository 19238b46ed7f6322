/*
 * Holds the process-wide collection of built-in plot-area plugins that can build a plot area
 * definition, and always returns a definition. That is the first non-null definition from a
 * builder, or the standard _PlotAreaDefinition when every builder declines. The single instance is
 * created lazily under a lock. Its plugin type string is the same as the one used by the inner
 * layouting collection.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPlotAreaDefinitionBuilderCollection : _BuildInObjectCollection<IPlotAreaDefinitionBuilder>
    {
        private static _BuildInPlotAreaDefinitionBuilderCollection _singleton = null;
        public const string _pluginType = "PlotArea";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInPlotAreaDefinitionBuilderCollection _buildInPlotAreaDefinitionBuilders()
        {
            if (_singleton == null)
            {
                _singleton = new _BuildInPlotAreaDefinitionBuilderCollection(new List<IPlotAreaDefinitionBuilder>(), _pluginType);
            }

            return _singleton;
        }

        public _BuildInPlotAreaDefinitionBuilderCollection(List<IPlotAreaDefinitionBuilder> objects, string type): base(objects, type)
        {

        }

        /// <summary>
        /// A plugin that is not a definition builder converts to null.
        /// </summary>
        protected override IPlotAreaDefinitionBuilder _convert(IPlugin plugin)
        {
            if (plugin is IPlotAreaDefinitionBuilder)
            {
                return plugin as IPlotAreaDefinitionBuilder;
            }

            return null;
        }

        public IPlotAreaDefinition _plotAreaDefinition(IDvDefinition dvDefinition, IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection )
        {
            // Each builder gets the same definition, plot-area option and plot options; the loop
            // stops at the first builder that returns a definition.
            foreach (var buildInInfo in _objects(pluginOptions, pluginCollection))
            {
                var plotAreaDefinition = buildInInfo.item._buildPlotAreaDefinition(dvDefinition, plotAreaOption, plotOptions);
                if (plotAreaDefinition != null)
                {
                    return plotAreaDefinition;
                }
            }

            // This is the default when no builder applies, including when the builder list is
            // empty.
            return new _PlotAreaDefinition(dvDefinition, plotAreaOption, plotOptions);
        }
    }
}
