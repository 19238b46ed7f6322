/*
 * Holds a reference string that points to another schema description; the reference is set once in
 * the constructor.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaRefDescription
        : IJsonSchemaRefDescription {

        public _JsonSchemaRefDescription(string r) {
            reference = r;
        }

        private string m_reference;
        public string reference {
            get { return this.m_reference; }
            private set { this.m_reference = value; }
        }
    }
}
