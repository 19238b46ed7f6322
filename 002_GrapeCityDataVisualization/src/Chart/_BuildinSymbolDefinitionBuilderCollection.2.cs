/*
 * Holds the built-in symbol definition builders and turns them into symbol definitions. A single
 * shared collection is created lazily. Plugins are converted only if they implement the builder
 * interface. Definitions are produced in the order the base collection yields its builders, and
 * null results are dropped.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BuildinSymbolDefinitionBuilderCollection : _BuildInObjectCollection<ISymbolDefinitionBuilder>
	{
		private static _BuildinSymbolDefinitionBuilderCollection _defaultBuildinSymbolDefinitionBuildersCache;

		/// <summary>
		/// Synchronized on the type, so concurrent first calls still create only one cached
		/// collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _BuildinSymbolDefinitionBuilderCollection _defaultBuildinSymbolDefinitionBuilders()
		{
			if(_defaultBuildinSymbolDefinitionBuildersCache == null)
				_defaultBuildinSymbolDefinitionBuildersCache = new _BuildinSymbolDefinitionBuilderCollection(new List<ISymbolDefinitionBuilder>(), dt.j("", 58995));

			return _defaultBuildinSymbolDefinitionBuildersCache;
		}

		public _BuildinSymbolDefinitionBuilderCollection(List<ISymbolDefinitionBuilder> objects, string type) : base(objects, type)
		{
		}

		protected override ISymbolDefinitionBuilder _convert(IPlugin plugin)
		{
			// Returns null for any plugin that is not a symbol definition builder.
			return plugin is ISymbolDefinitionBuilder ? plugin as ISymbolDefinitionBuilder : null;
		}

		public List<ISymbolDefinition> _symbolDefinitions(List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
		{
			var symbolDefinitions = new List<ISymbolDefinition>();
			foreach(var builder in this._objects(pluginOptions, pluginCollection))
			{
				// A builder whose build returns null contributes nothing, so the result may hold
				// fewer definitions than there are builders.
				var symbolDefinition = builder.item.buildSymbolDefinition();
				if(symbolDefinition != null)
				{
					symbolDefinitions.push(symbolDefinition);
				}
			}

			return symbolDefinitions;
		}

		public const string _pluginType = "Symbol";
	}
}
