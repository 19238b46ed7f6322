/*
 * Declares the definition of a data field reference, which resolves to a data field and carries a
 * format string and a label.
 */
using GrapeCity.DataVisualization.Options;
using System;

namespace GrapeCity.DataVisualization.Chart
{

	#region DataField
	
	#endregion

	#region DataFieldDefinition
	
	/// <summary>
	/// IEquatable here resolves to this namespace's own interface, which takes precedence over
	/// System's, so implementers provide equalsWith rather than Equals.
	/// </summary>
	public interface IDataFieldDefinition : IEquatable<IDataFieldDefinition>, IWithFieldName
	{
		IDataField _getDataField();

		string _format { get; }

		string _label { get; }
	}

	#endregion
	#region DataFieldQueryGroupingDefinition

	#endregion
}
