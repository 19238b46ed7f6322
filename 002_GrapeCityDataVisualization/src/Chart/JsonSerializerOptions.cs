/*
 * Defines a marker attribute with no members that can be applied once to a field or property and
 * is not inherited.
 */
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
}
