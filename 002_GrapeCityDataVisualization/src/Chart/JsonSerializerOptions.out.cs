// Copies kept out of the build, moved unchanged from JsonSerializerOptions.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart
{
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
