/*
 * Describes a JSON schema string restricted to a list of allowed values; it keeps the caller's
 * list object itself, so later edits to that list show through.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonSchemaStringEnumDescription : IJsonSchemaStringEnumDescription
    {
        public _JsonSchemaStringEnumDescription(
            List<string> enumValues)
        {
            this.type = "string";
            this.enumValues = enumValues;
        }

        public string type { get; private set; }
        public List<string> enumValues { get; private set; }
    }
}
