/*
 * Plugin that turns the coordinate system type string "SankeyRadial" into a Sankey radial
 * coordinate system definition. The host finds it through its name, type and priority, and through
 * queryInterface under "plugin" or "coordinateSystemDefinitionBuilder". When asked to build, it
 * answers only for its own type string and returns null for any other, so other builders can claim
 * those types. A single shared instance is exposed as the default.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyRadialCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder, IPlugin
    {
        public _SankeyRadialCoordinateSystemPlugin()
        {
            // The plugin name is lowercase, while the type string matched in
            // _buildCoordinateSystemDefinition is "SankeyRadial".
            this.name = "sankeyradial";
            this.type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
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

        public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(
            IPlotListLayoutDefinition layoutDefinition,
            string type,
            Options.HAlign? hAlign,
            Options.VAlign? vAlign
        )
        {
            // An exact, case-sensitive string comparison: "sankeyradial" or a null type does not
            // match and falls through to null.
            if (type == _SankeyRadialCoordinateSystemDefinition._type)
            {
                return new _SankeyRadialCoordinateSystemDefinition(layoutDefinition, type, hAlign, vAlign);
            }
            return null;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Both interface names resolve to this object, since it acts as both the plugin and
            // the builder.
            if (name == "plugin" || name == "coordinateSystemDefinitionBuilder")
            {
                return this;
            }
            return null;
        }        
        
        /// <summary>
        /// One shared instance holds no per-chart state, because every property is set once in the
        /// constructor.
        /// </summary>
        public static readonly _SankeyRadialCoordinateSystemPlugin _defaultPlugin = new _SankeyRadialCoordinateSystemPlugin();
    }
}
