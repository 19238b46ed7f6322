/*
 * Data field definition whose typed accessor returns a binned data field.
 */
namespace GrapeCity.DataVisualization.Chart;

using System;

public interface IBinDataFieldDefinition : IDataFieldDefinition, IEquatable<IDataFieldDefinition>
{
    IBinDataField binDataField();
}
