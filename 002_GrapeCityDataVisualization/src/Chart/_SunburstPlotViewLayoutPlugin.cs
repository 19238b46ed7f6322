/*
 * Plugin that builds a sunburst plot view layout from configuration options, reading the radius
 * fraction from the plugin arguments with 0.95 passed as the default; the shared default instance
 * has priority 16.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SunburstPlotViewLayoutPlugin : ISunburstPlotViewLayoutBuilder, IQueryInterface, IPlugin
	{

		private string _name;
		private string _type;
		private double _priority;

		public string name
		{
			get { return this._name; }
			private set { this._name = value; }
		}

		public string type
		{
			get { return this._type; }
			private set { this._type = value; }
		}

		public double priority
		{
			get { return this._priority; }
			private set { this._priority = value; }
		}

		public static readonly _SunburstPlotViewLayoutPlugin _defaultPlugin = new _SunburstPlotViewLayoutPlugin();

		public _SunburstPlotViewLayoutPlugin()
		{
			this.name = "";
			this.type = "";
			this.priority = 16;
		}

		/// <summary>
		/// Returns this instance when the name matches the compared string, and null for any other
		/// name.
		/// </summary>
		public IQueryInterface? queryInterface(string name)
		{
			if (name == "")
			{
				return this;
			}
			if (name == "")
			{
				return this;
			}
			return null;
		}

		public ISunburstPlotViewLayout? _buildPlotViewLayout(ISunburstPlotView? plotView, IConfigPluginOption? option)
		{
			if (plotView != null)
			{
				var pluginOption = option?.arguments;
				// Strict mode is read only when the arguments implement IOptionStrictMode;
				// otherwise it stays null.
				var strictMode = pluginOption is IOptionStrictMode ? ((IOptionStrictMode?)pluginOption)?._strictMode : null;
				// Arguments that are already of the sunburst type are used directly; any others
				// are wrapped, together with their raw option and the strict mode, in a new
				// arguments object.
				var argumentsOption = pluginOption is ISunburstPlotViewLayoutPluginArgumentsOption ? (ISunburstPlotViewLayoutPluginArgumentsOption?)pluginOption : new _SunburstPlotViewLayoutPluginArgumentsOption(pluginOption?.option(), strictMode);
				return new _SunburstPlotViewLayout(_Utility._toNonNullNumber(argumentsOption.radius, 0.95));
			}
			// Without a plot view no layout is built.
			return null;
		}
	}
}
