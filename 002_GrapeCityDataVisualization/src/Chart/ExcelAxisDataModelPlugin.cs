/*
 * Supplies the plugin that builds an axis data model. build turns whatever plugin arguments it
 * gets into an Excel axis data model options object, then passes them with the content encodings
 * and value scale type to a new _ExcelAxisDataModel. queryInterface lets callers find it under the
 * axis data model builder or plugin names, and a shared static instance is exposed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;

    public class ExcelAxisDataModelPlugin : IAxisDataModelBuilder
    {
        /// <inheritdoc />
        public string name { get; private set; }

        /// <inheritdoc />
        public string type { get; private set; }

        /// <inheritdoc />
        public double priority { get; private set; }

        /// <summary>
        /// Shared instance; build reads no instance state, so one object can serve every call.
        /// </summary>
        public static readonly ExcelAxisDataModelPlugin _defaultPlugin = new ExcelAxisDataModelPlugin();

        /// <summary>
        /// The constructor of ExcelAxisDataModelPlugin.
        /// </summary>
        public ExcelAxisDataModelPlugin()
        {
            this.name = "ExcelAxisDataModelPlugin";
            this.type = "";
            this.priority = 0;
        }

        /// <inheritdoc />
        public IAxisDataModel build(List<IAggregateContentEncodingDefinition> contentEncodingDefinitions, ValueScaleType? valueScaleType, IConfigPluginOption pluginOption)
        {
            // Strict mode is taken only when the arguments implement IOptionStrictMode; otherwise
            // it stays null.
            var stricMode = pluginOption?.arguments is IOptionStrictMode strictModeOption ? strictModeOption._strictMode : null;
            // Null arguments give a null option, and arguments that already implement
            // IExcelAxisDataModelArgumentsOption are used as they are. Anything else is rewrapped
            // from its option() result together with the strict mode read above.
            var option = pluginOption?.arguments == null ? null :
                pluginOption.arguments is IExcelAxisDataModelArgumentsOption argumentsOption ? argumentsOption :
                new _ExcelAxisDataModelArgumentsOption(pluginOption.arguments.option(), stricMode);
            return new _ExcelAxisDataModel(contentEncodingDefinitions, valueScaleType, option);
        }

        /// <inheritdoc />
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IAxisDataModelBuilder":
                case "IPlugin":
                    return this;
                default:
                    return null;
            }
        }
    }
}
