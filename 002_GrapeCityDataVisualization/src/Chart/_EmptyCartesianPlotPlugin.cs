/*
 * Plugin that turns a plot option whose type equals the cartesian resource string into an
 * _EmptyCartesianPlotDefinition. It gets the data schema by looking up option.data on the layout
 * definition. Its name and type are both that cartesian string, and its priority is 1.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _EmptyCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
	{
		private string _name;

		private string _type;

		private double _priority;

		public _EmptyCartesianPlotPlugin() : base()
		{
			this.name = _chartModule.resource.cartesian;
			this.type = _chartModule.resource.cartesian;
			this.priority = 1;
		}

		public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
		{
			// Any other option type gets null.
			if (option.type == _chartModule.resource.cartesian)
			{
				return new _EmptyCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
			}
			return null;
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
		/// Answers only to the IPlotDefinitionBuilder and IPlugin resource names by returning
		/// itself; any other name gives null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if ((name == _chartModule.resource.IPlotDefinitionBuilder) || (name == _chartModule.resource.IPlugin))
			{
				return this;
			}
			return null;
		}
	}
}
