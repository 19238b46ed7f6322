/*
 * Describes an object schema, with the type fixed as "object" and a list of required property
 * names. The list is stored as given and cannot be replaced after construction.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaObjectDescription
        : IJsonSchemaObjectDescription {

        public _JsonSchemaObjectDescription(System.Collections.Generic.List<string> required) {
            type = "object";
            this.required = required;
        }

        private string m_type;
        public string type {
            get { return this.m_type; }
            private set { this.m_type = value; }
        }

        private System.Collections.Generic.List<string> m_required;
        public System.Collections.Generic.List<string> required {
            get { return this.m_required; }
            private set { this.m_required = value; }
        }
    }
}
