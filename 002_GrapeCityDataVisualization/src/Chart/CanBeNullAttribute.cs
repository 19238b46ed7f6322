using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a member, parameter or return value that can be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = true)]
    public class CanBeNullAttribute : Attribute
    {
    }
}
