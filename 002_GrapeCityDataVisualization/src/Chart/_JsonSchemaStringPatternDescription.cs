/*
 * Describes a JSON schema string with an optional pattern, which stays null when none is given;
 * type is fixed to "string".
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonSchemaStringPatternDescription : IJsonSchemaStringPatternDescription
    {
        public _JsonSchemaStringPatternDescription(
            string pattern = null)
        {
            this.type = "string";
            this.pattern = pattern;
        }

        public string type { get; private set; }

        public string pattern { get; private set; }
    }
}
