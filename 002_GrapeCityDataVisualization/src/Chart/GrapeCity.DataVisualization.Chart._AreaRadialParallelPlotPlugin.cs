/*
 * Registers the area radial parallel plot type as a plugin that turns a plot option into a plot
 * definition. _buildPlotDefinition acts only on options whose type is areaRadialParallel. It
 * builds the definition against the schema found from option.data, with a legend builder that
 * neither shows symbols nor uses symbol style. It returns the definition only when the first
 * parallel value encoding is an IParallelValueEncodingDefinition, and null in every other case.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _AreaRadialParallelPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin {
        public _AreaRadialParallelPlotPlugin() {
            this.name = "soldenix.plugin.chart.plot.areaRadialParallel";
            this.type = "areaRadialParallel";
            this.priority = ds.d(24);
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context) {
            if (option.type == "areaRadialParallel") {
                var pd = new _AreaRadialParallelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition,
                    layoutDefinition._findDataSchema(option.data), option, "parallel",
                    new _AreaRadialParallelLegendSymbolViewBuilder(false, false));
                // The definition is built before the check below, and dropped if the check fails;
                // a null or empty encoding array, or a first entry of another type, all lead to
                // null.
                var encodingDefs = pd._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;

                if (encodingDefs != null) {
                    if (encodingDefs.Length > 0) {
                        if (encodingDefs[0] is IParallelValueEncodingDefinition) {
                            return pd;
                        }
                    }
                }
            }

            return null;
        }

        public string name {
            get {
                return this.__name;
            }
            private set {
                this.__name = value;
            }
        }
        public string type {
            get {
                return this.__type;
            }
            private set {
                this.__type = value;
            }
        }
        public double priority {
            get {
                return this.__priority;
            }
            private set {
                this.__priority = value;
            }
        }

        /// <summary>
        /// Both the plugin query and the plot-definition-builder query get this same instance; any
        /// other name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name) {
            if (name == "plugin") {
                return this;
            } else if (name == "plotDefinitionBuilder") {
                return this;
            }

            return null;
        }

        private string __name;
        private string __type;
        private double __priority;

        /// <summary>
        /// Shared instance created with the fixed name, type and priority set in the constructor.
        /// </summary>
        public static readonly _AreaRadialParallelPlotPlugin _defaultPlugin = new _AreaRadialParallelPlotPlugin();
    }
}
