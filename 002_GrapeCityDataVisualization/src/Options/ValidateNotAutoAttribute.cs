using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Marks an option accessor whose value must be checked not to be "auto".
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ValidateNotAutoAttribute : Attribute
    {
    }
}
