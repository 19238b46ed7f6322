/*
 * Chooses the view that draws a chart legend. A shared collection of legend view builders is
 * created lazily, then asked to build a view from the plot area and the legend data model, in the
 * order _objects returns the builders. The first non-null view wins. If every builder returns
 * null, the caller's default builder builds the view instead. The shared instance starts with an
 * empty built-in list, and _convert keeps only plugins that are legend view builders.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInLegendViewBuilderCollection : _BuildInObjectCollection<ILegendViewBuilder>
    {
        private static _BuildInLegendViewBuilderCollection? _instance = default;

        /* static */
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInLegendViewBuilderCollection _defaultBuildInLegendViewBuilders()
        {
            if (_instance == null)
            {
                _instance = new _BuildInLegendViewBuilderCollection(
                    new List<ILegendViewBuilder>
                    {
                    },
                    _pluginType
                );
            }
            return _instance;
        }

        public const string _pluginType = "LegendViewBuilder";

        public _BuildInLegendViewBuilderCollection(
            List<ILegendViewBuilder> objects,
            string type) : base(objects, type)
        { 
        }

        /// <summary>
        /// Plugins of any other interface, and null, give null.
        /// </summary>
        protected override ILegendViewBuilder? _convert(IPlugin? plugin)
        {
            if (plugin is ILegendViewBuilder)
            {
                return plugin as ILegendViewBuilder;
            }
            return null;
        }

        public ILegendView? _legendView(
            IPlotAreaView plotAreaView,
            ILegendDataModel legendDataModel,
            ILegendViewBuilder defaultLegendViewBuilder,
            List<IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection)
        {
            var configOption = pluginOptions;
            var __objectInfoList = this._objects(
                configOption,
                pluginCollection);

            foreach (var __p in __objectInfoList)
            {
                var __itemiziedLegendView =
                    __p.item._buildLegendView(
                        plotAreaView,
                        legendDataModel);

                if (__itemiziedLegendView != null)
                {
                    return __itemiziedLegendView;
                }
            }

            // This line is reached when no listed builder produced a view, so a view is still
            // attempted with the default builder.
            return defaultLegendViewBuilder._buildLegendView(plotAreaView, legendDataModel);
        }
    }
}
