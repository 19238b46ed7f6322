/*
 * Holds a list of alternative schema descriptions, in the manner of a JSON Schema anyOf. The list
 * is stored as given and cannot be replaced after construction.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaAnyOfDescription
        : IJsonSchemaAnyOfDescription {

        public _JsonSchemaAnyOfDescription(System.Collections.Generic.List<IJsonSchemaDescription> anyOf) {
            this.anyOf = anyOf;
        }

        private System.Collections.Generic.List<IJsonSchemaDescription> m_anyOf;
        public System.Collections.Generic.List<IJsonSchemaDescription> anyOf {
            get { return this.m_anyOf; }
            private set { this.m_anyOf = value; }
        }
    }
}
