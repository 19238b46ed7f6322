/*
 * JSON schema description requiring a value to match every listed subschema.
 */
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    public interface IJsonSchemaAllOfDescription : IJsonSchemaDescription
    {
        List<IJsonSchemaDescription> allOf { get; }
    }
}
