using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Marks a class whose public members stand for an interface of the given name (by default the class's own).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class InlineIntfAttribute : Attribute
    {
        public InlineIntfAttribute(string interfaceName = null)
        {
            InterfaceName = interfaceName;
        }

        public string InterfaceName { get; private set; }
    }
}
