namespace GrapeCity.DataVisualization.Chart;

using System;

public interface IDateDataFieldDefinition : IDataFieldDefinition, IEquatable<IDataFieldDefinition>
{
    IDateDataField dateDataField();
}
