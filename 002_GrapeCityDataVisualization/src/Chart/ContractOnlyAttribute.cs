using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a class that is used only through the contract (interfaces) it implements.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ContractOnlyAttribute : Attribute
    {
    }
}
