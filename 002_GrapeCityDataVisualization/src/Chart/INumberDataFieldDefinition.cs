namespace GrapeCity.DataVisualization.Chart;

using System;

public interface INumberDataFieldDefinition : IDataFieldDefinition, IEquatable<IDataFieldDefinition>
{
    INumberDataField numberDataField();
}
