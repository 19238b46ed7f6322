/*
 * Keeps one lazily created, process-wide collection of data-label layout builders and asks them,
 * in turn, for a layout policy for a plot view. _builders creates the single instance on first
 * call. _convert decides which plugins join the collection. _nativeDataLabelLayout walks the
 * collected builders and stops at the first one that produces a policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;
	using System.Text.Json;

	public class _BuildInNativeDataPointLabelLayoutBuilderCollection : GrapeCity.DataVisualization.Chart._BuildInObjectCollection<GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder>
	{
		/// <summary>
		/// Shared instance that _builders fills on first use; it stays null until then.
		/// </summary>
		private static GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection _instance;
		public const string _pluginType = "DataLabelLayoutPlugin";
		/// <summary>
		/// Synchronized so that two threads calling at once cannot each create an instance; every
		/// caller after the first gets the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection _builders()
		{
			if (GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection._instance == null)
			{
				GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection._instance = new GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection(new System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder>(), "DataLabelLayoutPlugin");
			}
			return GrapeCity.DataVisualization.Chart._BuildInNativeDataPointLabelLayoutBuilderCollection._instance;
		}
		public _BuildInNativeDataPointLabelLayoutBuilderCollection(System.Collections.Generic.List<GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder> objects, string type) : 
				base(objects, type)
		{

		}
		/// <summary>
		/// Accepts a plugin only if it implements INativeDataLabelLayoutBuilder; any other plugin
		/// maps to null.
		/// </summary>
		protected override GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder _convert(GrapeCity.DataVisualization.Chart.IPlugin plugin)
		{
			if (plugin is GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder)
			{
				return plugin as GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder;
			}
			return null;
		}
		/// <summary>
		/// Returns null when no builder yields a policy, including when the collection is empty.
		/// </summary>
		public GrapeCity.DataVisualization.Chart.IPlotDataLabelViewListLayoutPolicy _nativeDataLabelLayout(GrapeCity.DataVisualization.Chart.IPlotView plotView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions, GrapeCity.DataVisualization.Chart.PluginCollection pluginCollection = null)
		{
			// Builders are tried in the order the base class's _objects yields them, and the first
			// non-null policy wins, so later builders are never asked.
			foreach (GrapeCity.DataVisualization.Chart._BuildInObjectInfo<GrapeCity.DataVisualization.Chart.INativeDataLabelLayoutBuilder> bi in this._objects(pluginOptions, pluginCollection))
			{
				GrapeCity.DataVisualization.Chart.IPlotDataLabelViewListLayoutPolicy ll = bi.item._buildDataLabelLayout(plotView);
				if (ll != null)
				{
					return ll;
				}
			}
			return null;
		}
	}
}
