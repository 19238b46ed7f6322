/*
 * JSON schema description restricting a string to a listed set of values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaStringEnumDescription : IJsonSchemaDescription
    {
        string type { get; }
        List<string> enumValues { get; }
    }
}
