using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Marks an option accessor whose value depends on the data label placement of the plot text configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class __DependOnDataLabelPlacement_plotConfigTextAttribute : Attribute
    {
    }
}
