/*
 * Keeps one shared collection of tooltip definition builders, created empty with plugin type
 * "Tooltip" on first access inside a synchronized method. Plugins are taken as builders only if
 * they implement ITooltipDefinitionBuilder. _findTooltipDefinition passes each available builder
 * its own option and returns the first non-null definition, or null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart {
	public class _BuildInTooltipDefinitionBuilderCollection : _BuildInObjectCollection<ITooltipDefinitionBuilder> {
		static _BuildInTooltipDefinitionBuilderCollection __buildInTooltipDefinitionCollectionV;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildInTooltipDefinitionBuilderCollection _buildInTooltipDefinitionBuilders() {
			if(__buildInTooltipDefinitionCollectionV == null) {
				__buildInTooltipDefinitionCollectionV = new _BuildInTooltipDefinitionBuilderCollection(new List<ITooltipDefinitionBuilder>() { }, _pluginType);
			}
			return __buildInTooltipDefinitionCollectionV;
		}
		public _BuildInTooltipDefinitionBuilderCollection(List<ITooltipDefinitionBuilder> objects, string type) : base(objects, type) {

		}
		protected override ITooltipDefinitionBuilder _convert(IPlugin plugin) {
			if(plugin is ITooltipDefinitionBuilder) {
				return plugin as ITooltipDefinitionBuilder;
			}
			// Plugins that do not implement the builder interface convert to null.
			return null;
		}
		public ITooltipDefinition _findTooltipDefinition(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) {
			// The order produced by _objects decides which builder wins when several can build a
			// definition.
			foreach(_BuildInObjectInfo<ITooltipDefinitionBuilder> info in _objects(pluginOptions, pluginCollection)) {
				ITooltipDefinition definition = info.item._buildTooltipDefinition(info.option) ;
				if(definition != null) {
					return definition;
				}
			}
			return null;
		}
		public const string _pluginType = "Tooltip";
	}
}
