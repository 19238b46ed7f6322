/*
 * Returns an absolute-values plot layout only when the plugin options contain an entry matching
 * this plugin and the plot is a bar plot on a radial axis; otherwise buildPlotLayout returns null.
 * An option matches when both its type and its name equal this instance's. queryInterface returns
 * the instance for two layout-builder keys and null for any other key.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class DonutExcelPlotLayoutPlugin : ICartesianPlotLayoutBuilder, IPlugin
	{
		public DonutExcelPlotLayoutPlugin()
		{
			name = "excel.DonutExcelPlotLayoutPlugin";
			type = _BuildInCartesianPlotLayoutBuilderCollection._pluginType;
			priority = 60;
		}
		public ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<IConfigPluginOption> pluginOptions)
		{
			// A null or empty option list skips every check and reaches the final null.
			if((pluginOptions != null) )
			{ 
				if((pluginOptions.Count > 0))
				{
					if (pluginOptions.filter(_equalPlugin).Count > 0)
					{
						if((plotView is IBarCartesianPlotView) && (plotView._getCartesianPlotDefinition()._getAxisMode() == AxisMode.Radial))
						{
							return new _ExcelAbsoluteValuesPlotLayout();
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The type check runs first, so an option with a matching name but a different type is
		/// rejected.
		/// </summary>
		bool _equalPlugin(IConfigPluginOption a)
		{
			if (a.type == this.type)
			{
				return a.name == this.name;
			}
			return false;
		}
		public static readonly DonutExcelPlotLayoutPlugin defaultPlugin = new DonutExcelPlotLayoutPlugin();
		#region IPlugin
		string _name { get; set; }
		public string type {private set; get;}
		public double priority {private set; get;}

		public string name { get { return _name; } private set { _name = value; } }
		public IQueryInterface queryInterface(string name)
		{
			switch (name)
			{
				case "_ICartesianPlotLayoutBuilder":
				case "gc.excel._ICartesianPlotLayoutBuilder":
					return this;
				default:
					return null;
			}
		}
		#endregion
	}
}
