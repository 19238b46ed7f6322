using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Tags an option type or accessor with a key/value pair (its title, or the converter it is read with).
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public class __PropertyTypeAttribute : Attribute
    {
        public __PropertyTypeAttribute(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }
    }
}
