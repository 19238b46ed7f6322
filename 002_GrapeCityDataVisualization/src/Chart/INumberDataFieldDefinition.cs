/*
 * Data field definition for numeric fields, with a typed accessor for the number field.
 */
namespace GrapeCity.DataVisualization.Chart;

using System;

public interface INumberDataFieldDefinition : IGenericDataFieldDefinition<INumberDataField>, IDataFieldDefinition, IEquatable<IDataFieldDefinition>
{
    INumberDataField numberDataField();
}
