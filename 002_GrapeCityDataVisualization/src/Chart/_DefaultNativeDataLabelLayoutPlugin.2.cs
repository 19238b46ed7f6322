/*
 * Default data-label layout plugin. For any plot view it builds the generic
 * _PlotDataLabelViewListLayoutPolicy. Its type string matches the data-label layout collection's
 * plugin type, and its priority is zero. A shared instance is exposed through _defaultPlugin.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Runtime.CompilerServices;
	using System.Text.Json;

	public class _DefaultNativeDataLabelLayoutPlugin : GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder, IPlugin
	{
		private string _name;
		private string _typeName;
		private double _priority;
		/// <summary>
		/// Name, type and priority are fixed here; their setters are private, so they cannot change
		/// after construction.
		/// </summary>
		public _DefaultNativeDataLabelLayoutPlugin()
		{
			this.name = "";
			this.type = "DataLabelLayoutPlugin";
			this.priority = 0;
		}
		/// <summary>
		/// Never returns null, so a collection that stops at the first non-null policy stops here.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPlotDataLabelViewListLayoutPolicy _buildDataLabelLayout(GrapeCity.DataVisualization.Chart.IPlotView plotView)
		{
			return new GrapeCity.DataVisualization.Chart._PlotDataLabelViewListLayoutPolicy<GrapeCity.DataVisualization.Chart.IPlotView>(plotView);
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
			// Answers with itself for two fixed names, one being its class name; any other name
			// yields null.
			if (name == "" || name == "_DefaultNativeDataLabelLayoutPlugin")
			{
				return this;
			}
			return null;
		}
		public static readonly GrapeCity.DataVisualization.Chart._DefaultNativeDataLabelLayoutPlugin _defaultPlugin = new GrapeCity.DataVisualization.Chart._DefaultNativeDataLabelLayoutPlugin();
	}
}
