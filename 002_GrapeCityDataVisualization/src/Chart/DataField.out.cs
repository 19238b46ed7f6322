// Copies kept out of the build, moved unchanged from DataField.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{
	#region DataField

	/// <summary>
	/// A named field within a named data source, with its data type.
	/// </summary>
	public interface IDataField: IEquatable<IDataField>
	{
		string _name { get; }
		string _dataSource { get; }

		DataType _type();
	}
}

namespace GrapeCity.DataVisualization.Chart
{

	#endregion

	#region DataFieldQueryGroupingDefinition

	/// <summary>
	/// Grouping by a field; _dateMode is null when no date grouping mode is given.
	/// </summary>
	public interface IDataFieldQueryGroupingDefinition : IQueryGroupingDefinition
	{
		IDataFieldDefinition _groupingFieldDefinition { get; }

		DateMode? _dateMode { get; }
	}
}
