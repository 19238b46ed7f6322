/*
 * A field definition with format and label that points to a data field.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataFieldDefinition : IEquatable<IDataFieldDefinition>
    {
        string _format { get; }
        string _label { get; }
        IDataField _getDataField();
    }
}
