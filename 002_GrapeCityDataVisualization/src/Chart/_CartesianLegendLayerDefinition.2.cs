/*
 * Registers the Cartesian legend as a built-in legend layer plugin named "cartesianLegend" with
 * priority 0. The same instance acts as its own definition builder, so building a definition hands
 * back itself. That definition then supplies a fresh Cartesian legend view builder each time a
 * view builder is asked for.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendLayerDefinition : _BuildInLegendLayerDefinition, ILegendLayerDefinitionBuilder, IQueryInterface, ILegendLayerDefinition, IPlugin
    {
        private string _name;

        private string _type;

        private double _priority;

        /// <summary>
        /// Shared ready-made instance; because building returns the builder itself, every build
        /// from it yields this same object.
        /// </summary>
        public static readonly _CartesianLegendLayerDefinition _defaultPlugin = new _CartesianLegendLayerDefinition();

        public _CartesianLegendLayerDefinition()
        {
            name = "cartesianLegend";
            type = _BuildInLegendLayerDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        /// <summary>
        /// The plugin option is not read; the definition holds no per-option state, so the same
        /// instance is returned.
        /// </summary>
        public ILegendLayerDefinition _buildLegendLayerDefinition(GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            return this;
        }

        /// <summary>
        /// A new builder per call, so callers do not share builder instances.
        /// </summary>
        public override ILegendViewBuilder _getLegendViewBuilder()
        {
            return new _CartesianLegendViewBuilder();
        }

        public string name
        {
            get
            {
                return this._name;
            }

            private set
            {
                this._name = value;
            }
        }

        public string type
        {
            get
            {
                return this._type;
            }

            private set
            {
                this._type = value;
            }
        }

        public double priority
        {
            get
            {
                return this._priority;
            }

            private set
            {
                this._priority = value;
            }
        }

        /// <summary>
        /// Answers only to the two legend definition names, returning this same instance; any other
        /// name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "iCartesianLegendDefinition" || name == "iLegendDefinition")
            {
                return this;
            }

            return null;
        }
    }
}
