/*
 * Keeps one shared registry of axis data model builders and asks them, in the order the base
 * class's _objects yields them for the given plugin options, to build an axis data model. The
 * first builder that returns a non-null model wins. If none does, the call fails with a
 * not-supported error.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Runtime.CompilerServices;
    using GrapeCity.DataVisualization.Options;

    public class _BuildInAxisDataModelCollection :
        _BuildInObjectCollection<IAxisDataModelBuilder> {

        private static _BuildInAxisDataModelCollection _buildInAxisDataModel;

        public const string _pluginType = "AxisModelPolicy";

        /// <summary>
        /// The lock makes the lazy creation run once under concurrent first calls; the instance
        /// starts with an empty builder list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _BuildInAxisDataModelCollection _buildInAxisDataModels() {
            if (_buildInAxisDataModel == null) {
                _buildInAxisDataModel = new _BuildInAxisDataModelCollection(new List<IAxisDataModelBuilder> { }, "");
            }
            return _buildInAxisDataModel;
        }

        public _BuildInAxisDataModelCollection(List<IAxisDataModelBuilder> objects, string type)
            : base(objects, type) {
        }

        /// <summary>
        /// Plugins that don't implement IAxisDataModelBuilder become null here.
        /// </summary>
        protected override IAxisDataModelBuilder _convert(IPlugin plugin) {
            return plugin is IAxisDataModelBuilder ? (IAxisDataModelBuilder)plugin : null;
        }

        public IAxisDataModel _createAxisDataModel(
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
            ValueScaleType? valueScaleType,
            List<IConfigPluginOption> pluginOptions,
            PluginCollection pluginCollection = null) {
            // Each entry pairs a builder with the plugin option that selected it, and that option
            // is handed to build.
            foreach (_BuildInObjectInfo<IAxisDataModelBuilder> builder in this._objects(pluginOptions, pluginCollection)) {
                IAxisDataModel dataModel = builder.item.build(contentEncodingDefinitions, valueScaleType, builder.option);
                if (dataModel != null) {
                    return dataModel;
                }
            }

            // Reached only when every builder returned null or no builder was yielded.
            throw new RuntimeError(ErrorCode.NotSupported);
        }

    }
}
