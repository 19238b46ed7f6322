/*
 * A number schema whose allowed values are listed in enumValues.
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
