/*
 * Plugin that builds an XY cartesian coordinate system definition when it is asked for the
 * "cartesian" type, registered under a fixed name, plugin type and priority of 1.
 */
namespace GrapeCity.DataVisualization.Chart

{
	public class _XyCartesianCoordinateSystemDefinitionPlugin:ICoordinateSystemDefinitionBuilder, IPlugin
	{
		public _XyCartesianCoordinateSystemDefinitionPlugin()
		{
			this.name = "xy-cartesian-coordinate-definition";
			this.type = _BuildInCoordinateSystemDefinitionBuilderCollection._pluginType;
			this.priority = 1;
		}

		/// <summary>
		/// Shared instance; the plugin holds no state beyond its fixed name, type and priority.
		/// </summary>
		public static readonly _XyCartesianCoordinateSystemDefinitionPlugin _defaultPlugin = new _XyCartesianCoordinateSystemDefinitionPlugin();

		public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, GrapeCity.DataVisualization.Options.HAlign? hAlign, GrapeCity.DataVisualization.Options.VAlign? vAlign)
		{
			// Any other type yields null.
			if(type == "cartesian")
			{
				return new _XyCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
			}

			return null;
		}

		public string name
		{
			get;
			private set;
		}

		public string type
		{
			get;
			private set;
		}

		public double priority
		{
			get;
			private set;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Returns itself for both interface names, since it acts as both the builder and the
			// plugin item; any other name gives null.
			if(name == "coordinateSystemDefinitionBuilder" || name == "pluginItem")
			{
				return this;
			}

			return null;
		}
	}
}
