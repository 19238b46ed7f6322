/*
 * Holds a list of schema descriptions that must all apply, in the manner of a JSON Schema allOf.
 * The list is stored as given and cannot be replaced after construction.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaAllOfDescription
        : IJsonSchemaAllOfDescription {

        public _JsonSchemaAllOfDescription(System.Collections.Generic.List<IJsonSchemaDescription> allOf) {
            this.allOf = allOf;
        }

        private System.Collections.Generic.List<IJsonSchemaDescription> m_allOf;
        public System.Collections.Generic.List<IJsonSchemaDescription> allOf {
            get { return this.m_allOf; }
            private set { this.m_allOf = value; }
        }
    }
}
