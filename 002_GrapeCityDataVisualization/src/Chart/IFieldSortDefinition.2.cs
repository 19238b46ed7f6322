/*
 * Declares a sort definition bound to one data field and an aggregate, comparable through
 * equalsWith.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IFieldSortDefinition : ISortDefinition, IEquatable<ISortDefinition>
	{
		IDataField _dataField { get; }
		Aggregate _aggregate { get; }
	}
}
