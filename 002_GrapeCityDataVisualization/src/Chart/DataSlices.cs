/*
 * Declares a slice of a data source, with its items, a length and a list of integer indexes. An
 * aggregator reduces a slice for one data field to a single data value; the aggregate may be null
 * and limit defaults to null.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataSlices
	{
		IDataSource _getDataSource();
		double _getLength();
		List<object> _getItems();
		List<int> _indexes { get; }
	}

	public interface IDataSlicesAggregate
	{
		DataValueType _aggregate(IDataSlices dataSlices, IDataField dataField, Aggregate? aggregate, int? limit = null);
	}
}
