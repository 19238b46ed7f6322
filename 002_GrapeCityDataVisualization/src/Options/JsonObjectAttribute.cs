using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Tells how the members of an option type are serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class JsonObjectAttribute : Attribute
    {
        public JsonObjectAttribute(MemberSerialization memberSerialization)
        {
            MemberSerialization = memberSerialization;
        }

        public MemberSerialization MemberSerialization { get; private set; }
    }
}
