// Copies kept out of the build, moved unchanged from _WaterfallOverlayDefinitionBuilder._ts.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript; // ArrayExtensions for Extensions.cs
using GrapeCity.DataVisualization.Chart.Models; // Definition for Extensions.cs
using GrapeCity.DataVisualization.Options;
using System; // Stream for Extensions.cs
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	// @startIgnore
	/**
	 * @hidden
	 * @private
	 */
	public class _BuildInWaterfallOverlayDefinitionBuilderCollection : _BuildInObjectCollection<IWaterfallOverlayDefinitionBuilder>
	{

		// @internal
		private static _BuildInWaterfallOverlayDefinitionBuilderCollection _builders_instance;
		// @internal
		public const string _pluginType = "Waterfall";

		/// <summary>
		/// Synchronized locks the whole static method, so concurrent first calls create only one
		/// collection, and later calls return the cached instance.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static _BuildInWaterfallOverlayDefinitionBuilderCollection _builders()
		{
			if (_builders_instance == null)
			{
				// The default collection holds a single _DefaultWaterfallOverlayDefinitionBuilder,
				// registered under the plugin type "Waterfall".
				_builders_instance = new _BuildInWaterfallOverlayDefinitionBuilderCollection(new List<IWaterfallOverlayDefinitionBuilder>{ new _DefaultWaterfallOverlayDefinitionBuilder() }, _pluginType);
			}
			return _builders_instance;
		}

		public _BuildInWaterfallOverlayDefinitionBuilderCollection(List<IWaterfallOverlayDefinitionBuilder> objects, string type) : base(objects, type) { }

		/// <summary>
		/// Plugins that implement IWaterfallOverlayDefinitionBuilder join the candidates; any other
		/// plugin maps to null.
		/// </summary>
		protected override IWaterfallOverlayDefinitionBuilder _convert(IPlugin plugin)
		{
			if (plugin is IWaterfallOverlayDefinitionBuilder)
			{
				return plugin as IWaterfallOverlayDefinitionBuilder;
			}

			return null;
		}

		/// <summary>
		/// Asks each candidate from _objects in turn and returns the first non-null definition.
		/// Null means that no candidate built one.
		/// </summary>
		public IOverlayDefinition _waterfall(IPlotDefinition plotDefinition, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
		{
			foreach (var info in this._objects(pluginOptions, pluginCollection))
			{
				var definition = info.item._buildWaterfallOverlayDefinition(plotDefinition);
				if (definition != null)
				{
					return definition;
				}
			}

			return null;
		}
	}
}
