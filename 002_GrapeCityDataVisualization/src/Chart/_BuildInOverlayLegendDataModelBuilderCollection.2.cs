/*
 * Keeps one shared collection of builders that derive a legend data model from a plot's overlays,
 * seeded with a single _OverlayColorLegendBuilder. _overlayLegendDataModel asks each candidate
 * yielded for the given options and plugin collection and returns the first non-null model. Unlike
 * the legend view lookup there is no fallback builder, so a null result means the plot gets no
 * overlay legend.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInOverlayLegendDataModelBuilderCollection : _BuildInObjectCollection<IOverlayLegendDataModelBuilder>
    {
        private static _BuildInOverlayLegendDataModelBuilderCollection _BuildInOverlayLegendDataModelBuilders;
        public const string _pluginType = "OverlayLegendDataModel";

        /// <summary>
        /// Synchronized keeps concurrent first calls from building two shared instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInOverlayLegendDataModelBuilderCollection _defaultBuildInOverlayLegendDataModelBuilders()
        {
            if (_BuildInOverlayLegendDataModelBuilders == null)
            {
                _BuildInOverlayLegendDataModelBuilders = new _BuildInOverlayLegendDataModelBuilderCollection(
                    new List<IOverlayLegendDataModelBuilder>() { new _OverlayColorLegendBuilder() }, "OverlayLegendDataModel");
            }

            return _BuildInOverlayLegendDataModelBuilders;
        }

        public _BuildInOverlayLegendDataModelBuilderCollection(List<IOverlayLegendDataModelBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Plugins that are not overlay legend builders convert to null.
        /// </summary>
        protected override IOverlayLegendDataModelBuilder _convert(IPlugin plugin)
        {
            if (plugin is IOverlayLegendDataModelBuilder c)
            {
                return c;
            }

            return null;
        }

        /// <summary>
        /// pluginCollection may be omitted, in which case null is passed through to the candidate
        /// lookup.
        /// </summary>
        public ILegendDataModel _overlayLegendDataModel(IPlotDefinition plotDefinition, List<Options.IConfigPluginOption> options, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(options, pluginCollection))
            {
                var ret = item.item._buildOverlayLegendDataModel(plotDefinition);
                if (ret != null)
                {
                    return ret;
                }
            }

            // No candidate produced a model, so there is no overlay legend.
            return null;
        }
    }
}
