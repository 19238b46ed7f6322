/*
 * Registers a data-label builder plugin that turns a plot's text option and plugin arguments into
 * a multi-functional point label definition. The shared default instance has a fixed name, the
 * built-in builder plugin type and priority 29. A definition is built only for point scopes.
 * queryInterface exposes the object under its two interface names.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
    public class MultiFunctionalDataLabelPlugin : IDataLabelDefinitionBuilder, IPlugin {
        private string _name;
        private string _type;
        private double _priority;
        public MultiFunctionalDataLabelPlugin() {
            name = "multiFunctionalDataLabel";
            type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
            priority = 29;
        }
        public static readonly MultiFunctionalDataLabelPlugin defaultPlugin = new MultiFunctionalDataLabelPlugin();
        public IDataLabelDefinition? _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption) {
            // A scope that is not null, "point" or "point125" yields null, so no label is built.
            // The same check runs on the argument option, and missing plugin options also give
            // null.
            if (option.scope != null && option.scope != "point" && option.scope != "point125") {
                return null;
            }
            if (pluginOption != null) {
                var arguments = pluginOption.arguments;
                // Strict mode is read only when the arguments implement IOptionStrictMode;
                // otherwise it stays null.
                var strictMode = (arguments is IOptionStrictMode ? arguments : null) !=null? ((IOptionStrictMode)arguments)._strictMode:(bool?)null;
                // Arguments that already are a multi-functional option are used as they are.
                // Otherwise their raw JSON, or null when there are no arguments, is wrapped in an
                // overlay option.
                var option2 = (arguments as IMultiFunctionalDataLabelOption) ?? new _MultiFunctionalDataLabelOverlayOption(arguments != null ? arguments.option():(JsonElement?)null, strictMode);
                if (option2.scope != null && option2.scope != "point" && option2.scope != "point125") {
                    return null;
                }
                return new _MultiFunctionalDataPointLabelDefinition(plotDefinition, option2);
            }
            return null;
        }
        public string name { get => _name; private set => _name = value; }
        public string type { get => _type; private set => _type = value; }
        public double priority { get => _priority; private set => _priority = value; }
        public IQueryInterface? queryInterface(string name) {
            if (name == "IPlugin" || name == "IDataLabelDefinitionBuilder") {
                return this;
            }
            return null;
        }
    }
}
