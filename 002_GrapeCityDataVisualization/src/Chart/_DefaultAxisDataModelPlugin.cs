/*
 * Provides a stateless fallback builder, shared through a static instance, that always produces a
 * _AxisDataModel. It turns the plugin option's arguments into an IAxisDataModelArgumentsOption
 * when they are present. Interface queries resolve to this object only for the axis data model
 * builder and plugin interfaces.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class _DefaultAxisDataModelPlugin :
        IAxisDataModelBuilder, IQueryInterface, IPlugin {

        public static readonly _DefaultAxisDataModelPlugin
            _defaultPlugin = new _DefaultAxisDataModelPlugin();

        public _DefaultAxisDataModelPlugin() {
            name = "";
            type = "";
            priority = 0;
        }

        public IAxisDataModel build(
            List<IAggregateContentEncodingDefinition> contentEncodingDefinitions,
            ValueScaleType? valueScaleType,
            IConfigPluginOption pluginOption) {
            // Stays null when there is no plugin option or it has no arguments, and the model is
            // then built without arguments.
            IAxisDataModelArgumentsOption args = null;

            if (pluginOption != null) {
                if (pluginOption.arguments != null) {
                    IOption arguments = pluginOption.arguments;
                    // The strict mode flag is read only from arguments that implement
                    // IOptionStrictMode, and is null otherwise.
                    bool? strictMode = arguments is IOptionStrictMode ?
                        ((IOptionStrictMode)(object)arguments)._strictMode :
                        null;
                    // Arguments that already have the expected interface are used as they are; any
                    // other arguments are wrapped from their raw option() value together with the
                    // strict mode flag.
                    IAxisDataModelArgumentsOption argumentsOpt = pluginOption.arguments is IAxisDataModelArgumentsOption ?
                        (IAxisDataModelArgumentsOption)(object)arguments :
                        new _AxisDataModelArgumentsOption(arguments.option(), strictMode);

                    args = (IAxisDataModelArgumentsOption)argumentsOpt;
                }
            }

            // This is never null, so in the builder collection's loop this plugin ends the search
            // whenever it is reached.
            return new _AxisDataModel(contentEncodingDefinitions, valueScaleType, args);
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name) {
            return name != _Interfaces._axisDataModelBuilder && name != _Interfaces._plugin ? null : this;
        }

    }
}
