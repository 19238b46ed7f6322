using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// A data source exposes its schema and can be cut into slices.
	/// </summary>
	public interface IDataSource
	{
		IDataSchema _schema { get; }

		/// <summary>
		/// Null start or end leaves that side of the range open.
		/// </summary>
		IDataSlices _buildDataSlices(int? start = null, int? end = null);
	}

	public interface IDataSourceBuilder : IQueryInterface
	{
		IDataSource _buildDataSource(IDataOption dataOption, PluginCollection pluginCollection);
		/// <summary>
		/// Wraps existing slices as a data source of its own.
		/// </summary>
		IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices);
	}

	/// <summary>
	/// Data sources looked up by name.
	/// </summary>
	public interface IDataSourceDictionary
	{
		List<IDataSource> _getDataSources();

		IDataSource _getDataSource(string name);
		void _add(IDataSource dataSource);
	}

	public interface IDataSourceDictionaryWithDefaultDataSource : IDataSourceDictionary
	{
		/// <summary>
		/// Also provides the source used when no name is given.
		/// </summary>
		IDataSource _getDefaultDataSource();
	}
}
