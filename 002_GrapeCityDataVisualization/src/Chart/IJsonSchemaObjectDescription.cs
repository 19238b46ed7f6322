/*
 * An object schema that gives its type string and the names of its required properties.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaObjectDescription : IJsonSchemaDescription
    {
        string type { get; }
        List<string> required { get; }
    }
}
