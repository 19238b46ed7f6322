/*
 * Rejects one configured DetailLevel value and substitutes a configured default. Every other level
 * passes through unchanged.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Diagnostics.CodeAnalysis;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcludeDetailLevelValueValidator : _BaseValidator<DetailLevel>
    {
        private readonly DetailLevel _defaultValue;
        private readonly DetailLevel _excludeValue;

        public _ExcludeDetailLevelValueValidator(bool strictMode, DetailLevel defaultValue, DetailLevel excludeValue) : base(strictMode)
        {
            this._defaultValue = defaultValue;
            this._excludeValue = excludeValue;
        }

        public override DetailLevel validate(DetailLevel value, string propName, object instance)
        {
            // The error carries the excluded level's string form. The caller receives
            // _defaultValue instead of null, so the property keeps a level rather than ending up
            // empty.
            if (value == this._excludeValue)
            {
                this._processError(_EnumUtility._toStringFromDetailLevel(value), propName, instance, ErrorCode.expectedAnInstanceOfOneOf);
                return this._defaultValue;
            }

            return value;
        }
    }
}
