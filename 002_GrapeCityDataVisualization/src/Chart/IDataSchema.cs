/*
 * Named schema of data fields: set a field under a name, fetch it by name, or list all field
 * names.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSchema : IEquatable<IDataSchema>
    {
        string _name { get; }
        void _setDataField(string fieldName, IDataField dataField);
        IDataField _getDataField(string fieldEncodingName);
        List<string> _getFieldNames();
    }
}
