/*
 * Extends a data field, which is equatable with other data fields, with a data type string.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataFieldWithType : IDataField, IEquatable<IDataField>
    {
        string _getDataType();
    }
}
