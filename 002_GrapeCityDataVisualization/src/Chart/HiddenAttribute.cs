using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a type that is kept out of the public surface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public class HiddenAttribute : Attribute
    {
    }
}
