/*
 * Validates a string property against an optional regular expression, keeping the property's
 * current value when the new one fails.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseStringPatternValidator : _BaseValidator<string>, IWithJsonSchemaDescription
    {
        private readonly string? __pattern;

        private IJsonSchemaStringPatternDescription _jsonSchemaDescription;

        public _BaseStringPatternValidator(bool strictMode, string? pattern = null) : base(strictMode)
        {
            this.__pattern = pattern;

            this._jsonSchemaDescription = null!;
        }

        /// <summary>
        /// Null values, and any value when the pattern is null, pass unchanged. A non-matching
        /// value goes to _processError, which throws in strict mode. Otherwise the method returns
        /// the instance's current value of propName from _getOldValue, so the rejected string is
        /// discarded.
        /// </summary>
        public override string validate(string value, string propName, object instance)
        {
            if (value != null)
            {
                if (this.__pattern != null)
                {
                    // No flags are passed, so the match is case-sensitive.
                    if ((!new RegExp(this.__pattern!, "").test(value)))
                    {
                        this._processError(value, propName, instance, ErrorCode.UnexpectedValue);
                        return (this._getOldValue(instance, propName) as string)!;
                    }
                }
            }
            return value;
        }

        public IJsonSchemaDescription _getJsonSchemaDescription()
        {
            if (this._jsonSchemaDescription == null)
            {
                this._jsonSchemaDescription = new _JsonSchemaStringPatternDescription(this.__pattern!);
            }
            return this._jsonSchemaDescription;
        }
    }
}
