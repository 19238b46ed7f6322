/*
 * Plugin that builds radial Cartesian coordinate-system definitions. Its type string is the
 * coordinate-system builder collection's plugin type, and its priority is 1.
 * _buildCoordinateSystemDefinition creates a definition only for the type string "CartesianRadial"
 * and returns null for every other type. A shared instance is exposed as _defaultPlugin.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Runtime.CompilerServices;
	using System.Text.Json;

	public class _RadialCartesianCoordinateSystemDefinitionPlugin : GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinitionBuilder, IPlugin
	{
		private string _name;
		private string _typeName;
		private double _priority;
		/// <summary>
		/// Setting the type from _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType
		/// ties this plugin to that collection's category.
		/// </summary>
		public _RadialCartesianCoordinateSystemDefinitionPlugin()
		{
			this.name = "CartesianRadial";
			this.type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
			this.priority = 1;
		}
		public GrapeCity.DataVisualization.Chart.ICoordinateSystemDefinition _buildCoordinateSystemDefinition(GrapeCity.DataVisualization.Chart.IPlotListLayoutDefinition layoutDefinition, string type, GrapeCity.DataVisualization.Options.HAlign? hAlign, GrapeCity.DataVisualization.Options.VAlign? vAlign)
		{
			// The comparison is exact and case-sensitive, so a type spelled differently gets null.
			if (type == "CartesianRadial")
			{
				return new GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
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
				return this._typeName;
			}
			private set
			{
				this._typeName = value;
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
		public GrapeCity.DataVisualization.Chart.IQueryInterface queryInterface(string name)
		{
			// Returns itself for exactly two fixed strings, one of them its class name, and null
			// for anything else.
			if (name == "0.6.0.0" || name == "_RadialCartesianCoordinateSystemDefinitionPlugin")
			{
				return this;
			}
			return null;
		}
		/// <summary>
		/// One shared, read-only instance.
		/// </summary>
		public static readonly GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new GrapeCity.DataVisualization.Chart._RadialCartesianCoordinateSystemDefinitionPlugin();
	}
}
