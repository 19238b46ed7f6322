/*
 * Declares dimensions and their values. A dimension has a name, a definition and a value list that
 * it can add to or remove from. Its definition ties it to an encoding definition, its data field
 * definitions and a default scale type. Each value holds a raw value and a key list and gives a
 * token value for a field and aggregate. It also carries a nullable number that _updatevalue
 * replaces.
 */
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	#region DimensionValue

	public interface IDimension
	{
		string _name { get; }
		IDimensionDefinition _getDefinition();
		List<IDimensionValue> _dimensionValues();

		void _addValue(IDimensionValue value);
		bool _removeValue(IDimensionValue value);
	}

	public interface IDimensionDefinition
	{
		IEncodingDefinition _getEncodingDefinition();
		IDataFieldDefinition[] _getDataFieldDefinitions();

		ValueScaleType _getDefaultScaleType();
	}

	public interface IDimensionValue
	{
		DataValueType rawValue { get; }
		List<DataValueType> _keys { get; }

		DataValueType _getTokenValue(string fieldName, Aggregate aggregate);
		double? _value();
		void _updatevalue(double? value);
	}

	#endregion
}
