// Copies kept out of the build, moved unchanged from DataSource.cs: the built copies stand in other files.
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
}

namespace GrapeCity.DataVisualization.Chart
{

	/// <summary>
	/// Data sources looked up by name.
	/// </summary>
	public interface IDataSourceDictionary
	{
		List<IDataSource> _getDataSources();

		IDataSource _getDataSource(string name);
		void _add(IDataSource dataSource);
	}
}
