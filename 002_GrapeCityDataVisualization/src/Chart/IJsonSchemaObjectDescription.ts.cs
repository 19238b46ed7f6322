/*
 * JSON schema object description listing the names of required properties.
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
