/*
 * Defines a cartesian legend layer plugin. One shared instance carries a fixed name, type and zero
 * priority. It builds itself as its own legend layer definition and supplies a new cartesian
 * legend view builder on each request.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLegendLayerDefinition : _BuildInLegendLayerDefinition, ILegendLayerDefinitionBuilder
    {
        public static readonly _CartesianLegendLayerDefinition _defaultPlugin = new _CartesianLegendLayerDefinition();

        public _CartesianLegendLayerDefinition()
        {
            name = "cartesian-legend";
            priority = 0.0;
            type = "chart.cartesian";
        }

        /// <summary>
        /// The plugin option is ignored and this same instance is returned, so callers get the
        /// name, type and priority set in the constructor.
        /// </summary>
        public ILegendLayerDefinition _buildLegendLayerDefinition(GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            return this;
        }

        public override ILegendViewBuilder _getLegendViewBuilder()
        {
            return new _CartesianLegendViewBuilder();
        }

        string _name;

        public string name
        {
            get => _name;
            private set => _name = value;
        }

        string _type;

        public string type
        {
            get => _type;
            private set => _type = value;
        }

        double _priority;
        public double priority
        {
            get => _priority;
            private set => _priority = value;
        }

        /// <summary>
        /// Only the two listed interface names resolve to this instance; any other name yields
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if(name == "chart.legend.layer" || name == "chart.plugin")
            {
                return this;
            }

            return null;
        }
    }
}
