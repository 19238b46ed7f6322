/*
 * A schema description that lists child descriptions for the JSON Schema allOf keyword.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaAllOfDescription : IJsonSchemaDescription
    {
        List<IJsonSchemaDescription> allOf { get; }
    }
}
