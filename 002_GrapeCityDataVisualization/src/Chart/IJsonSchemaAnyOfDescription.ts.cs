/*
 * JSON schema description requiring a value to match at least one listed subschema.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaAnyOfDescription : IJsonSchemaDescription
    {
        List<IJsonSchemaDescription> anyOf { get; }
    }
}
