/*
 * Plugin that builds a radial Sankey plot definition from a plot option. It answers only when the
 * option type is "sankeyradial" and the config asks for the radial axis mode; for any other option
 * it returns null, so other builders can handle it. Like the coordinate system plugin, it is found
 * through queryInterface, and a shared default instance is provided.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialPlotPlugin : IPlotDefinitionBuilder, IPlugin
    {
        public _SankeyRadialPlotPlugin()
        {
            this.name = "sankeyradial";
            this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }

        private string _name;
        public string name
        {
            get
            {
                return _name;
            }
            private set
            {
                _name = value;
            }
        }

        private string _typeName;
        public string type
        {
            get
            {
                return _typeName;
            }
            private set
            {
                _typeName = value;
            }
        }

        private double _priority;
        public double priority
        {
            get
            {
                return _priority;
            }
            private set
            {
                _priority = value;
            }
        }

        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // All three conditions must hold; the config null check comes before axisMode so that
            // a missing config returns null instead of throwing.
            if(option.type == "sankeyradial" && option.config != null && option.config.axisMode == AxisMode.Radial)
            {
                // The data schema is looked up from the layout by the option's data reference
                // before the definition is constructed.
                return new _SankeyRadialPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
            }

            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both interface names resolve to this same object.
            if (name == "plugin" || name == "plotDefinitionBuilder")
            {
                return this;
            }
            return null;
        }
        
        /// <summary>
        /// The shared default instance holds only fixed, read-only metadata.
        /// </summary>
        public static readonly _SankeyRadialPlotPlugin _defaultPlugin = new _SankeyRadialPlotPlugin();
    }
}
