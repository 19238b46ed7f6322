using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Tells which kind of object an option type describes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class __ObjectTypeAttribute : Attribute
    {
        public __ObjectTypeAttribute(__ObjectType objectType)
        {
            ObjectType = objectType;
        }

        public __ObjectType ObjectType { get; private set; }
    }

    /// <summary>
    /// Kinds of object named by <see cref="__ObjectTypeAttribute"/>.
    /// </summary>
    public enum __ObjectType
    {
        Default
    }
}
