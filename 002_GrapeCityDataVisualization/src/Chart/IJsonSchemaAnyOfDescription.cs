/*
 * A schema description that lists child descriptions for the JSON Schema anyOf keyword.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaAnyOfDescription : IJsonSchemaDescription
    {
        List<IJsonSchemaDescription> anyOf { get; }
    }
}
