using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a model interface whose members are also exposed as options.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class OptionizeAttribute : Attribute
    {
    }
}
