/*
 * Holds the shared set of legend adopter builders and asks them, in the order the base collection
 * yields them, to build an adopter for a plot definition. The first non-null adopter wins, and
 * plugins take part only if they implement ILegendAdopterBuilder.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BuildInLegendAdopterBuilderCollection : _BuildInObjectCollection<ILegendAdopterBuilder>
	{
		private static _BuildInLegendAdopterBuilderCollection _defaultCollection;

		public const string _pluginType = "LegendAdopter";

		/// <summary>
		/// Synchronized locks the method for all callers, so concurrent first calls create just one
		/// shared collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static _BuildInLegendAdopterBuilderCollection _defaultBuilders()
		{
			if (_BuildInLegendAdopterBuilderCollection._defaultCollection == null)
			{
				// The shared instance starts with no built-in builders.
				_BuildInLegendAdopterBuilderCollection._defaultCollection = new _BuildInLegendAdopterBuilderCollection(new List<ILegendAdopterBuilder>(), "LegendAdopter");
			}

			return _BuildInLegendAdopterBuilderCollection._defaultCollection;
		}

		public _BuildInLegendAdopterBuilderCollection(List<ILegendAdopterBuilder> objects, string type) : base(objects, type)
		{
		}

		protected override ILegendAdopterBuilder _convert(IPlugin plugin)
		{
			if (plugin is ILegendAdopterBuilder)
			{
				return plugin as ILegendAdopterBuilder;
			}
			return null;
		}

		public ILegendAdopter _legendAdopters(IPlotDefinition plotDefinition, List<IConfigPluginOption> options, PluginCollection pluginCollection)
		{
			foreach (var objectInfo in base._objects(options, pluginCollection))
			{
				var adopter = objectInfo.item._buildLegendAdopter(plotDefinition);
				// Builders after the first non-null result are not asked, and null is returned
				// when none produces an adopter.
				if (adopter != null)
				{
					return adopter;
				}
			}
			return null;
		}
	}
}
