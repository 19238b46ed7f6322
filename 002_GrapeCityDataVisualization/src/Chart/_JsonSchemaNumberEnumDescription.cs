/*
 * Describes a number schema limited to a fixed list of allowed values, with the type fixed as
 * "number". The list is stored as given and cannot be replaced after construction.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaNumberEnumDescription
        : IJsonSchemaNumberEnumDescription {
        public _JsonSchemaNumberEnumDescription(System.Collections.Generic.List<double> enumValues) {
            type = "number";
            this.enumValues = enumValues;
        }

        private string m_type;
        public string type {
            get { return this.m_type; }
            private set { this.m_type = value; }
        }

        private System.Collections.Generic.List<double> m_enumValues;
        public System.Collections.Generic.List<double> enumValues {
            get { return this.m_enumValues; }
            private set { this.m_enumValues = value; }
        }
    }
}
