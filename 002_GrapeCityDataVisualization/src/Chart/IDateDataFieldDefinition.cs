/*
 * Data field definition for date fields, with a typed accessor for the date field.
 */
namespace GrapeCity.DataVisualization.Chart;

using System;

public interface IDateDataFieldDefinition : IGenericDataFieldDefinition<IDateDataField>, IDataFieldDefinition, IEquatable<IDataFieldDefinition>
{
    IDateDataField dateDataField();
}
