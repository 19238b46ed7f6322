/*
 * Keeps one shared, lazily created collection of data-label layout builders registered under the
 * "DataLabelLayoutPlugin" type, and picks a label layout policy for a plot view by asking each
 * builder in turn. _convert keeps only the plugins that implement the builder interface.
 * _nativeDataLabelLayout returns the first policy that is not null, or null when no builder
 * handles the view.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInNativeDataPointLabelLayoutBuilderCollection : _BuildInObjectCollection<INativeDataLabelLayoutBuilder>
	{
		private static _BuildInNativeDataPointLabelLayoutBuilderCollection instance;

		public const string _pluginType = "DataLabelLayoutPlugin";

		/// <summary>
		/// Synchronized on a static method locks on the type, so concurrent first calls still
		/// create only one instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildInNativeDataPointLabelLayoutBuilderCollection _builders()
		{
			if (instance == null)
			{
				instance = new _BuildInNativeDataPointLabelLayoutBuilderCollection(new List<INativeDataLabelLayoutBuilder>(),
					_pluginType);
			}

			return instance;
		}

		public _BuildInNativeDataPointLabelLayoutBuilderCollection(List<INativeDataLabelLayoutBuilder> objects, string type) : base(objects, type)
		{
		}

		protected override INativeDataLabelLayoutBuilder _convert(IPlugin plugin)
		{
			if (plugin is INativeDataLabelLayoutBuilder)
				return plugin as INativeDataLabelLayoutBuilder;
			return null;
		}

		public IPlotDataLabelViewListLayoutPolicy _nativeDataLabelLayout(IPlotView plotView, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
		{
			foreach (var dataLabelLayoutPlugin in _objects(pluginOptions, pluginCollection))
			{
				var dataPointLabelViewListLayoutPolicy = dataLabelLayoutPlugin.item._buildDataLabelLayout(plotView);
				// Builders that come earlier in the sequence win; a builder that returns null
				// passes the plot view on to the next one.
				if (dataPointLabelViewListLayoutPolicy != null)
					return dataPointLabelViewListLayoutPolicy;
			}

			return null;
		}
	}
}
