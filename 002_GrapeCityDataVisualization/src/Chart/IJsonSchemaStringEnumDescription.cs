/*
 * A string schema whose allowed values are listed in enumValues.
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
