/*
 * Declares the top-level chart definition and its builder. The builder combines the chart option,
 * a data source dictionary, a plugin collection and an image info builder into a definition. That
 * definition exposes its config and plot options and an async resource pool, looks up a data
 * schema by name and creates the chart view.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	#region DvDefinition

	public interface IDvDefinition: IDefinition, IWithPaletteColorProvider, IWithValueColorProvider, IWithSymbolDefinitionProvider
	{
		IConfigOption _dvConfigOption { get; }

		List<IPlotOption> _plotOptions { get; }

		IAsyncResourcePool _asyncResourcePool { get; }

		IDataSchema _findDataSchema(string name);

		IDvView _createView();
	}

	public interface IDvDefinitionBuilder : IQueryInterface
	{
		IDvDefinition _buildDvDefinition(IDvOption dvOption, IDataSourceDictionary dataSources, PluginCollection pluginCollection, IImageInfoBuilder imageInfoBuilder);
	}

	#endregion
}
