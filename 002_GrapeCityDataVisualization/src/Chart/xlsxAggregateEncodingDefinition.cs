/*
 * Declares an encoding definition that exposes its data field definition and a non-nullable
 * aggregate.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregateFieldEncodingDefinition : IEncodingDefinition
    {
        IDataFieldDefinition _getFieldDefinition();
        Options.Aggregate _aggregate{ get; }
    }
}
