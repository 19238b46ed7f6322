/*
 * Marks a property with the type of validator to use and the arguments for it, at most once per
 * property and not inherited by subclasses.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ValidatorAttribute : Attribute
    {
        private Type _validatorType;
        private object[] _validatorArguments;

        public ValidatorAttribute(Type validatorType, params object[] validatorArguments)
        {
            ValidatorType = validatorType;
            // Passing an explicit null for the params array stores an empty array, so
            // ValidatorArguments is never null. The private setters leave both values fixed after
            // construction.
            ValidatorArguments = validatorArguments == null ? Array.Empty<object>() : validatorArguments;
        }

        public Type ValidatorType
        {
            get { return _validatorType; }
            private set { _validatorType = value; }
        }

        public object[] ValidatorArguments
        {
            get { return _validatorArguments; }
            private set { _validatorArguments = value; }
        }
    }
}
