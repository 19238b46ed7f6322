/*
 * JSON schema description restricting a number to a listed set of values.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaNumberEnumDescription : IJsonSchemaDescription
    {
        string type { get; }
        List<double> enumValues { get; }
    }
}
