/*
 * Registers a legend initializer builder plugin that produces initializers for merged values-name
 * legends.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _ValuesNameLegendInitializerBuilder : ILegendInitializerBuilder, IQueryInterface, IPlugin {
        public _ValuesNameLegendInitializerBuilder() {
            name = "Valuesname";
            type = _BuildInLegendInitializerBuilderCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// Returns a merged initializer, given all the merged definitions, only when the definition
        /// is a values-name encoding definition and the legend is a merged values-name model. Any
        /// other legend gets null.
        /// </summary>
        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend) {
            if (legend._getDefinition() is IValuesNameEncodingLegendDefinition) {
                if (legend is _MergedValuesNameLegendDataModel) {
                    var definitions = ((_MergedValuesNameLegendDataModel)legend)._definitions.asArray<IValuesNameEncodingLegendDefinition>();
                    return new _MergedValuesNameLegendInitializer((_MergedValuesNameLegendDataModel)legend, definitions);
                }
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Answers both the plugin and legend-initializer-builder names with this same instance,
        /// and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "plugin" || name == "LegendInitializerBuilder") {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Shared instance carrying the built-in legend initializer plugin type and priority 0.
        /// </summary>
        public static readonly _ValuesNameLegendInitializerBuilder _defaultPlugin = new _ValuesNameLegendInitializerBuilder();
    }
}
