/*
 * Builds the legend data model for a plot's overlays. A shared collection is created once under a
 * lock on its type, with _OverlayColorLegendBuilder as its one built-in builder.
 * _overlayLegendDataModel asks the builders from _objects in turn and returns the first non-null
 * model. Unlike the legend view lookup there is no default builder, so the result is null when no
 * builder produces a model.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInOverlayLegendDataModelBuilderCollection : 
        _BuildInObjectCollection<IOverlayLegendDataModelBuilder>
    {
        private static _BuildInOverlayLegendDataModelBuilderCollection? _instance = default;

        /* static */
        public static _BuildInOverlayLegendDataModelBuilderCollection _defaultBuildInOverlayLegendDataModelBuilders()
        {
            lock (typeof(_BuildInOverlayLegendDataModelBuilderCollection)){
                if (_instance == null)
                {
                    _instance = new _BuildInOverlayLegendDataModelBuilderCollection(
                        new List<IOverlayLegendDataModelBuilder>
                        {
                            new _OverlayColorLegendBuilder()
                        },
                        _pluginType
                    );
                }
                return _instance;
            }
        }

        /// <summary>
        /// Plugin type name; _OverlayColorLegendBuilder answers queryInterface with this same
        /// string.
        /// </summary>
        public const string _pluginType = "OverlayLegendDataModel";

        public _BuildInOverlayLegendDataModelBuilderCollection(
            List<IOverlayLegendDataModelBuilder> objects,
            string type) : base(objects, type)
        { 
        }

        /// <summary>
        /// Only plugins that implement IOverlayLegendDataModelBuilder are kept; anything else, null
        /// included, gives null.
        /// </summary>
        protected override IOverlayLegendDataModelBuilder? _convert(IPlugin? plugin)
        {
            if (plugin is IOverlayLegendDataModelBuilder)
            {
                return plugin as IOverlayLegendDataModelBuilder;
            }
            return null;
        }

        public ILegendDataModel? _overlayLegendDataModel(
            IPlotDefinition plotDefinition,
            List<IConfigPluginOption> options,
            PluginCollection? pluginCollection = null)
        {
            var configOption = options;
            var __objectInfoList = this._objects(
                configOption, 
                pluginCollection);

            foreach (var __p in __objectInfoList)
            {
                var __overlayLegendDataModel =
                    __p.item._buildOverlayLegendDataModel(
                        plotDefinition);

                if (__overlayLegendDataModel != null)
                {
                    return __overlayLegendDataModel;
                }
            }
            return null;
        }
    }
}
