using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a member or value that belongs to the public API and must be kept even when nothing inside calls it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class PublicAPIAttribute : Attribute
    {
    }
}
