/*
 * Describes a number schema with optional minimum and maximum values and boolean flags that make
 * either bound exclusive. The bounds are stored unchanged, and every value is set once in the
 * constructor.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaNumberDescription
        : IJsonSchemaNumberDescription {
        public _JsonSchemaNumberDescription(double? min = null, double? max = null, bool exclusiveMin = false, bool exclusiveMax = false) {
            type = "number";
            minimum = min;
            maximum = max;
            // For example, min 0 and max 1 with exclusiveMax set to true describes values where 0
            // ≤ x < 1; with both flags false, both ends are included.
            exclusiveMinimum = exclusiveMin;
            exclusiveMaximum = exclusiveMax;
        }

        private string m_type;
        public string type {
            get { return this.m_type; }
            private set { this.m_type = value; }
        }

        private double? m_minimum;
        public double? minimum {
            get { return this.m_minimum; }
            private set { this.m_minimum = value; }
        }

        private double? m_maximum;
        public double? maximum {
            get { return this.m_maximum; }
            private set { this.m_maximum = value; }
        }

        private bool m_exclusiveMinimum;
        public bool exclusiveMinimum {
            get { return this.m_exclusiveMinimum; }
            private set { this.m_exclusiveMinimum = value; }
        }

        private bool m_exclusiveMaximum;
        public bool exclusiveMaximum {
            get { return this.m_exclusiveMaximum; }
            private set { this.m_exclusiveMaximum = value; }
        }
    }
}
