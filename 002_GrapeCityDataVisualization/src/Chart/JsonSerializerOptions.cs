using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class JsonIgnoreAttribute : Attribute
    {

    }
    public class _JsonDeserializerContext : IJsonDeserializerContext
    {
        public _JsonDeserializerContext(bool? strictMode = null)
        {
            _strictMode = strictMode;
            _isIgnored = false;
        }

        public bool? _strictMode { get; private set; }
        public bool _isIgnored { get; set; }
    }
}
