using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Marks an option accessor whose value depends on the data label placement (for a length).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class __DependOnDataLabelPlacement_lengthAttribute : Attribute
    {
    }
}
