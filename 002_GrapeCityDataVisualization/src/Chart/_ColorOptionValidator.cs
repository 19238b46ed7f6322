/*
 * Checks a color option against the kinds a property allows. CSS colors always pass, and linear
 * gradients, radial gradients and patterns pass only when enabled in the constructor. A rejected
 * value is serialized to JSON, reported through the base error handling as a property-type error,
 * and replaced by null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /** @ignore */
    public class _ColorOptionValidator : _BaseValidator<IColorOption>
    {
        private readonly bool _acceptLinearColor;
        private readonly bool _acceptRaidalColor;
        private readonly bool _acceptPatternColor;

        public _ColorOptionValidator(bool strictMode, bool acceptLinearColor = false, bool acceptRaidalColor = false, bool acceptPatternColor = false) : base(strictMode)
        {
            _acceptLinearColor = acceptLinearColor;
            _acceptRaidalColor = acceptRaidalColor;
            _acceptPatternColor = acceptPatternColor;
        }

        public override IColorOption validate(IColorOption value, string propName, object instance)
        {
            // Null passes through without an error.
            if (value == null)
                return null;
            if (value is ICssColorOption)
                return value;
            if (_acceptLinearColor && value is ILinearGradientOption)
                return value;
            if (_acceptRaidalColor && value is IRadialGradientOption)
                return value;
            if (_acceptPatternColor && value is IPatternOption)
                return value;
            // For example, with the default flags a linear gradient reaches this line: it is
            // reported, then null is returned.
            _processError(JsonSerializer.SerializeToElement(value), propName, instance, ErrorCode.PropertyType);
            return null;
        }
    }
}
