/*
 * Describes an array schema through its type string, its item descriptions, and optional minimum
 * and maximum item counts.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaArrayDescription : IJsonSchemaDescription
    {
        string type { get; }
        List<IJsonSchemaDescription> items { get; }
        double? minItems { get; }
        double? maxItems { get; }
    }
}
