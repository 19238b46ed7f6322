/*
 * Turns a plot option into a sunburst plot definition. This happens when the option's type is
 * "sunburst", its config sets a radial or polygonal axis mode, and the new definition's
 * hierarchical detail encoding has more than one data field. The definition is built before that
 * last check because the encoding is read from it, and it is dropped when the check fails.
 * queryInterface exposes this object as both a plot builder and a plugin.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _SunburstPlotPlugin: IPlotDefinitionBuilder, IQueryInterface, IPlugin {
        private string? _name;
        private string? _type;
        private double _priority;

        public _SunburstPlotPlugin() {
            name = "sunburst";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 1;
        }

        public IPlotDefinition? _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context) {
            if (option.type == "sunburst")
            {
                if (option.config != null)
                {
                    if (option.config.axisMode == AxisMode.Radial || option.config.axisMode == AxisMode.Polygonal)
                    {
                        // The data schema is looked up from the layout definition using the
                        // option's data, then passed into the new definition.
                        var plotDefinition = new _SunburstPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);

                        var encodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getHierarchicalFieldsDetailEncodingDefinition();
                        // At least two fields are needed; for example, a single field returns null
                        // here, as does a null encoding.
                        if (encodingDefinition != null && encodingDefinition._dataFieldDefinitions.Count > 1)
                        {
                            return plotDefinition;
                        }
                    }
                }
            }

            return null;
        }

        public string? name
        {
            get => _name;
            private set => _name = value;
        }
        public string? type
        {
            get => _type;
            private set => _type = value;
        }
        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Any name other than these two gets null.
        /// </summary>
        public IQueryInterface? queryInterface(string name) {
            if (name == "plotBuilder")
            {
                return this;
            }
            if (name == "plugin")
            {
                return this;
            }

            return null;
        }

        public static readonly _SunburstPlotPlugin _defaultPlugin = new _SunburstPlotPlugin();
    }
}
