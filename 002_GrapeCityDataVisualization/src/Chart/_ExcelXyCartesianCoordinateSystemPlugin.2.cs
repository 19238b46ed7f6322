/*
 * Plugin of type "excel" that builds coordinate system definitions. It answers only the "xy" type,
 * with an _ExcelXyCartesianCoordinateSystemDefinition, and returns null for any other type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

	public class _ExcelXyCartesianCoordinateSystemPlugin : ICoordinateSystemDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _ExcelXyCartesianCoordinateSystemPlugin()
		{
			this.name = "excel_xycartesian_coordinatesystem_plugin";
			this.type = "excel";
			this.priority = 0;
		}

		/// <summary>
		/// The type parameter is the requested coordinate system kind, not this plugin's own type
		/// property; the comparison is exact and case-sensitive.
		/// </summary>
		public ICoordinateSystemDefinition _buildCoordinateSystemDefinition(IPlotListLayoutDefinition layoutDefinition, string type, HAlign? hAlign, VAlign? vAlign)
		{
			if (type == "xy")
			{
				return new _ExcelXyCartesianCoordinateSystemDefinition(layoutDefinition, hAlign, vAlign);
			}
			return null;
		}

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			// Any name other than the two listed yields null.
			if (!(name == "IPlugin" || name == "ICoordinateSystemDefinitionBuilder")) return null;
			return this;
		}

		public static readonly _ExcelXyCartesianCoordinateSystemPlugin _defaultPlugin = new _ExcelXyCartesianCoordinateSystemPlugin();
	}
}
