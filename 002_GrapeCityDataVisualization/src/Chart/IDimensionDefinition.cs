/*
 * Describes a dimension through its encoding definition, a read-only list of data field
 * definitions and a default value scale type.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimensionDefinition
    {
        IEncodingDefinition _getEncodingDefinition();
        IReadOnlyList<IDataFieldDefinition> _getDataFieldDefinitions();
        ValueScaleType _getDefaultScaleType();
    }
}
