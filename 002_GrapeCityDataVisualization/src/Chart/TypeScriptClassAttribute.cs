using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Describes how a type stands in the script typings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public class TypeScriptClassAttribute : Attribute
    {
        /// <summary>
        /// True when the type is only declared (ambient) there.
        /// </summary>
        public bool IsAmbient { get; set; }
    }
}
