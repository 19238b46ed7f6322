using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a type that has no counterpart in the script typings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class TypeScriptIgnoreAttribute : Attribute
    {
    }
}
