/*
 * Marks a property to be deserialized through a converter type, with optional extra arguments for
 * that converter. Populate checks for this attribute on each property it sets. A property may
 * carry several of these attributes, and they are not inherited by derived classes.
 */
using System;

namespace GrapeCity.DataVisualization.Chart {
    [AttributeUsage(
        System.AttributeTargets.Property,
        AllowMultiple = true,
        Inherited = false)]
    public class _JsonDeserializerConverterAttribute
        : Attribute {

        public _JsonDeserializerConverterAttribute(Type converterType, params object[] converterArguments) {
            ConverterType = converterType;
            // A null argument array is replaced with an empty one, so ConverterArguments is never
            // null.
            ConverterArguments = converterArguments == null ? new object[0] : converterArguments;
        }

        private Type m_converterType;
        public Type ConverterType {
            get { return this.m_converterType; }
            private set { this.m_converterType = value; }
        }

        private object[] m_converterArguments;
        public object[] ConverterArguments {
            get { return this.m_converterArguments; }
            private set { this.m_converterArguments = value; }
        }
    }
}
