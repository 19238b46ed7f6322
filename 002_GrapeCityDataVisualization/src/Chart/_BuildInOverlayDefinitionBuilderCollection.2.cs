/*
 * Keeps one lazily created, shared collection of overlay definition builders under the plugin type
 * "Overlay". It turns a plot's option into an overlay definition by asking each builder in turn.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class _BuildInOverlayDefinitionBuilderCollection : _BuildInObjectCollection<IOverlayDefinitionBuilder> {
		private static _BuildInOverlayDefinitionBuilderCollection bld;
		
		public const string _pluginType = "Overlay";

		/// <summary>
		/// On a static method, Synchronized locks on the type. Concurrent first calls therefore
		/// create only one instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildInOverlayDefinitionBuilderCollection _builders() {
			if (bld == null) {
				bld = new _BuildInOverlayDefinitionBuilderCollection(new List<IOverlayDefinitionBuilder>(), _pluginType);
			}
			return bld;
		}

		public _BuildInOverlayDefinitionBuilderCollection(List<IOverlayDefinitionBuilder> objects, string type)
			: base(objects, type) {
		}

		/// <summary>
		/// A plugin that is not an overlay definition builder converts to null.
		/// </summary>
		protected override IOverlayDefinitionBuilder _convert(IPlugin plugin) {
			if (plugin is IOverlayDefinitionBuilder) {
				return plugin as IOverlayDefinitionBuilder;
			}
			return null;
		}

		/// <summary>
		/// The first builder that returns a non-null definition wins, and later builders are not
		/// asked. A null result means no builder produced a definition.
		/// </summary>
		public IOverlayDefinition _overlayDefinition(IPlotDefinition plotDefinition, IOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection) {
			foreach (var entry in _objects(pluginOptions, pluginCollection)) {
				var obj = entry.item._buildOverlayDefinition(plotDefinition, option, entry.option);
				if (obj != null) {
					return obj;
				}
			}
			return null;
		}
	}
}
