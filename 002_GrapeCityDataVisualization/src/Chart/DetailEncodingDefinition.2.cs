/*
 * Declares a detail encoding definition that carries a sort definition, and a detail value that
 * pairs a single-field detail definition with its key.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDetailEncodingDefinition : IEncodingDefinition
	{
		ISortDefinition _sortDefinition { get; }
	}

	public interface IDetailValue
	{
		ISingleFieldDetailEncodingDefinition _definition();
		DataValueType _key();
	}
}
