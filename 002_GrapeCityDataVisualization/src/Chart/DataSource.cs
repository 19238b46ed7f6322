/*
 * Declares two ways to build a data source: from a data option plus a plugin collection, or from
 * an existing data slice. A data source dictionary variant also supplies a default data source.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

	public interface IDataSourceBuilder : IQueryInterface
	{
		IDataSource _buildDataSource(IDataOption dataOption, PluginCollection pluginCollection);
		IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices);
	}

	public interface IDataSourceDictionaryWithDefaultDataSource : IDataSourceDictionary
	{
		IDataSource _getDefaultDataSource();
	}
}
