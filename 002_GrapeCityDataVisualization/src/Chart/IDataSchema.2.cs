/*
 * Declares a named data schema that stores and looks up data fields by field name, lists the field
 * names and compares through equalsWith.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataSchema: IEquatable<IDataSchema>
	{
		string _name { get; }

		void _setDataField(string fieldName, IDataField dataField);
		IDataField _getDataField(string fieldName);

		List<string> _getFieldNames();
	}
}
