/*
 * Marks a property with a validator type and the arguments to hand it. The attribute only stores
 * the two values, and a null argument array is replaced by an empty one.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /** @ignore */
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ValidatorAttribute : Attribute
    {
        public ValidatorAttribute(Type validatorType, params object[] validatorArguments)
        {
            ValidatorType = validatorType;
            ValidatorArguments = validatorArguments ?? new object[] { };
        }

        public Type ValidatorType { get; private set; }

        public object[] ValidatorArguments { get; private set; }
    }
}
