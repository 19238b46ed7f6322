/*
 * Plugin that builds area plot definitions. When an option's type is "Area", it looks up the data
 * schema named by the option's data in the layout definition and wraps the two in an area
 * definition. Every other option type yields null.
 */
namespace GrapeCity.DataVisualization.Chart {
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.String;
	using GrapeCity.DataVisualization.TypeScript;

	public class _AreaCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _AreaCartesianPlotPlugin()
		{
			this.name= "";
			// This type marks the plugin as a built-in plot definition builder. The name stays
			// empty and the priority stays zero, because the private setters are used only here.
			this.type = _BuildInPlotDefinitionBuilderCollection._pluginType;
			this.priority = 0;
		}
		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, Options.IPlotOption option, IPlotDefinitionBuildContext context)
		{
			// The string comparison is case-sensitive, so "area" does not match.
			if(option.type == "Area"){
				// No legend symbol builder is passed, so the base definition receives null for it.
				return new _AreaCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
			}
			return null;
		}
		string _name;
		public string name {
			get {
				return this._name;
			}
			private set {
				this._name = value;
			}
		}
		string _type;
		public string type {
			get {
				return this._type;
			}
			private set {
				this._type = value;
			}
		}
		double _priority;
		public double priority {
			get {
				return this._priority;
			}
			private set {
				this._priority = value;
			}
		}
		public IQueryInterface queryInterface(string name) {
			// Only these two interface names return this plugin; any other name returns null.
			if (name == "IPlotDefinitionBuilder" ||
				name == "IPlugin"
			) {
				return this;
			}

			return null;
		}
	}
}
