/*
 * Registers the bar plot type as a plugin. The constructor fixes its name, plugin type and
 * priority. When _buildPlotDefinition is called for a plot option typed "bar", it builds a
 * Cartesian bar definition wired to the layout's data schema and a default legend symbol builder.
 * queryInterface exposes the object only under its builder and plugin interface names.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;


namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianPlotPlugin
        : IPlotDefinitionBuilder
        , IQueryInterface
        , IPlugin
    {
        public _BarCartesianPlotPlugin()
        {
            this.name = "bar-cartesian-plot-framework";
            // Uses the plugin type constant of the built-in plot definition builder collection,
            // which groups this plugin with those builders.
            this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            this.priority = 0;
        }
        #region IPlotDefinitionBuilder
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // The match is an exact string comparison. Any other type returns null, so this plugin
            // does not claim the option.
            if (option.type == "bar")
            {
                return new _BarCartesianPlotDefinition<IPlotListLayoutDefinition>(
                   layoutDefinition
                   , layoutDefinition._findDataSchema(option.data)
                   , option
                   , new _BarCartesianLegendSymbolViewBuilder()
                );
            }

            return null;
        }
        #endregion
        #region IPlugin
        private string _name;
        public string name
        {
            get { return this._name; }
            private set { this._name = value; }
        }

        private string _type;
        public string type
        {
            get { return this._type; }
            private set { this._type = value; }
        }

        private Double _priority;
        public double priority
        {
            get { return this._priority; }
            private set { this._priority = value; }
        }

        public IQueryInterface queryInterface(string name)
        {
            // Any other name, including IQueryInterface itself, yields null.
            if (name != "IPlotDefinitionBuilder" && name != "IPlugin")
            {
                return null;
            }

            return this;
        }
        #endregion
    }
}
