/*
 * Describes a JSON array schema: the type is fixed as "array", and the object holds the item
 * descriptions and optional bounds on the item count. Every value is set once in the constructor,
 * because the setters are private.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _JsonSchemaArrayDescription : IJsonSchemaArrayDescription {
        /// <summary>
        /// Bounds that are omitted stay null; for example, passing only a list of items leaves both
        /// minItems and maxItems unset.
        /// </summary>
        public _JsonSchemaArrayDescription(System.Collections.Generic.List<IJsonSchemaDescription> items, double? minItems = null, double? maxItems = null) {
            type = "array";
            this.items = items;
            this.minItems = minItems;
            this.maxItems = maxItems;
        }

        private string m_type;
        public string type {
            get { return this.m_type; }
            private set { this.m_type = value; }
        }

        private System.Collections.Generic.List<IJsonSchemaDescription> m_items;
        public System.Collections.Generic.List<IJsonSchemaDescription> items {
            get { return this.m_items; }
            private set { this.m_items = value; }
        }

        private double? m_minItems;
        public double? minItems {
            get { return this.m_minItems; }
            private set { this.m_minItems = value; }
        }

        private double? m_maxItems;
        public double? maxItems {
            get { return this.m_maxItems; }
            private set { this.m_maxItems = value; }
        }
    }
}
