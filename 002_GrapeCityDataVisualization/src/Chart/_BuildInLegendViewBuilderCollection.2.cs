/*
 * Lazily creates one shared collection of legend view builders and asks its candidates, in turn,
 * to build a view for a plot area. The shared instance starts with an empty built-in list, so any
 * candidate comes from the plugin options and plugin collection passed to _legendView. The first
 * non-null view is returned, and the caller's default builder is used when none produces one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendViewBuilderCollection : _BuildInObjectCollection<ILegendViewBuilder>
    {
        private static _BuildInLegendViewBuilderCollection _BuildInLegendViewBuilders;
        public const string _pluginType = "LegendViewBuilder";

        /// <summary>
        /// Synchronized on a static method locks the type, so two threads cannot both see null and
        /// create two shared instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendViewBuilderCollection _defaultBuildInLegendViewBuilders()
        {
            if (_BuildInLegendViewBuilders == null)
            {
                _BuildInLegendViewBuilders = new _BuildInLegendViewBuilderCollection(new List<ILegendViewBuilder>()
                {
                }, "LegendViewBuilder");
            }

            return _BuildInLegendViewBuilders;
        }

        public _BuildInLegendViewBuilderCollection(List<ILegendViewBuilder> objects, string type) : base(objects, type)
        {
        }

        /// <summary>
        /// Type check that turns a plugin into a legend view builder; any other plugin yields null.
        /// </summary>
        protected override ILegendViewBuilder _convert(IPlugin plugin)
        {
            if (plugin is ILegendViewBuilder c)
            {
                return c;
            }
            return null;
        }

        public ILegendView _legendView(IPlotAreaView plotAreaView, ILegendDataModel legendDataModel, ILegendViewBuilder defaultLegendViewBuilder, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            // Each candidate gets the same plot area and data model, and a null result means that
            // candidate declines.
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var ret = item.item._buildLegendView(plotAreaView, legendDataModel);
                if (ret != null)
                {
                    return ret;
                }
            }

            // Reached when there are no candidates or every one returned null;
            // defaultLegendViewBuilder must not be null here.
            return defaultLegendViewBuilder._buildLegendView(plotAreaView, legendDataModel);
        }
    }
}
