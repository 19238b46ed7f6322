/*
 * Keeps one shared collection of plot-area definition builders, registered under the "PlotArea"
 * plugin type, and uses it to turn plot-area and plot options into a plot-area definition.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInPlotAreaDefinitionBuilderCollection : _BuildInObjectCollection<IPlotAreaDefinitionBuilder>
    {
        private static _BuildInPlotAreaDefinitionBuilderCollection _buildInPlotAreaDefinitionBuildersValue;
        /// <summary>
        /// Synchronized so concurrent first calls create only one shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInPlotAreaDefinitionBuilderCollection _buildInPlotAreaDefinitionBuilders()
        {
            if (_buildInPlotAreaDefinitionBuildersValue == null)
            {
                _buildInPlotAreaDefinitionBuildersValue = new _BuildInPlotAreaDefinitionBuilderCollection(new List<IPlotAreaDefinitionBuilder>(), _pluginType);
            }
            return _buildInPlotAreaDefinitionBuildersValue;
        }

        public const string _pluginType = "PlotArea";

        public _BuildInPlotAreaDefinitionBuilderCollection(List<IPlotAreaDefinitionBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that are not plot-area definition builders become null.
        /// </summary>
        protected override IPlotAreaDefinitionBuilder _convert(IPlugin plugin)
        {
            if(plugin is IPlotAreaDefinitionBuilder)
            {
                return plugin as IPlotAreaDefinitionBuilder;
            }
            return null;
        }

        /// <summary>
        /// Builders are asked in the order _objects returns them and the first non-null definition
        /// wins. If every builder declines, or none is present, a default _PlotAreaDefinition with
        /// no view-builder callback is returned, which later creates a plain _PlotAreaView.
        /// </summary>
        public IPlotAreaDefinition _plotAreaDefinition(IDvDefinition dvDefinition, IPlotAreaOption plotAreaOption, List<IPlotOption> plotOptions, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            foreach (var builder in _objects(pluginOptions, pluginCollection))
            {
                IPlotAreaDefinition definition = builder.item._buildPlotAreaDefinition(dvDefinition, plotAreaOption, plotOptions);
                if(definition != null)
                {
                    return definition;
                }
            }
            return new _PlotAreaDefinition(dvDefinition, plotAreaOption, plotOptions, null);
        }
    }
}
