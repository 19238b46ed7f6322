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
	
	#endregion

	#region DataFieldDefinition
	
	/// <summary>
	/// Field as used in a plot, adding display format and label to the underlying data field.
	/// </summary>
	public interface IDataFieldDefinition : IEquatable<IDataFieldDefinition>, IWithFieldName
	{
		IDataField _getDataField();

		string _format { get; }

		string _label { get; }
	}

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

	#endregion
}
