/*
 * Holds the process-wide collection of built-in plot-area plugins that can produce an inner plot
 * area layouting, and picks the first one that yields a result. The synchronized accessor creates
 * the single instance on first call. _convert filters plugins down to the builder interface, and
 * _buildLayouting asks each builder that the base collection yields, in turn.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInInnerPlotAreaLayoutingBuilderCollection : _BuildInObjectCollection<IInnerPlotAreaLayoutingBuilder>
    {
        private static _BuildInInnerPlotAreaLayoutingBuilderCollection _singleton = null;
        public const string _pluginType = "PlotArea";

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInInnerPlotAreaLayoutingBuilderCollection _buildInPlotAreaDefinitionBuilders()
        {
            if (_singleton == null)
            {
                _singleton = new _BuildInInnerPlotAreaLayoutingBuilderCollection(new List<IInnerPlotAreaLayoutingBuilder>(), _pluginType);
            }

            return _singleton;
        }

        public _BuildInInnerPlotAreaLayoutingBuilderCollection(List<IInnerPlotAreaLayoutingBuilder> objects, string type): base(objects, type)
        {
        }

        protected override IInnerPlotAreaLayoutingBuilder _convert(IPlugin plugin)
        {
            // A plugin that is not a layouting builder converts to null.
            if (plugin is IInnerPlotAreaLayoutingBuilder)
            {
                return plugin as IInnerPlotAreaLayoutingBuilder;
            }

            return null;
        }

        public IInnerPlotAreaLayouting _buildLayouting(List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // Returns the first non-null layouting, so the order of the builders decides
            // precedence. It returns null when no builder is available or none produces a
            // layouting.
            foreach (var buildInInfo in _objects(pluginOptions, pluginCollection))
            {
                var layout = buildInInfo.item.buildInnterPlotAreaLayouting(buildInInfo.option);

                if (layout!=null)
                {
                    return layout;
                }
            }

            return null;
        }
    }
}
