/*
 * Checks that a colour option is of a kind the property allows. Plain CSS colours are always
 * accepted. Linear gradients, radial gradients and patterns are accepted only when the matching
 * constructor flag is set, and all three flags default to false. A rejected value is reported
 * through the base validator's error handling, and null is returned in its place.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Text.Json;
    using Optionality = GrapeCity.DataVisualization.TypeScript.Optionality;
    using Options = GrapeCity.DataVisualization.Options;

    public class _ColorOptionValidator: _BaseValidator<Options.IColorOption>
    {
        private readonly bool _acceptLinearColor, _acceptRadialColor, _acceptPatternColor;
        public _ColorOptionValidator(bool strictMode, bool acceptLinearColor = false, bool acceptRaidalColor = false, bool acceptPatternColor = false) : base(strictMode)
        {
            this._acceptLinearColor = acceptLinearColor;
            this._acceptRadialColor = acceptRaidalColor;
            this._acceptPatternColor = acceptPatternColor;
        }
        public override Options.IColorOption validate(Options.IColorOption value, string propName, object instance)
        {
            if (value == null)
            {
                return null;
            }
            // The CSS check comes before the flags, so no combination of flags can reject a CSS
            // colour.
            if (value is Options.ICssColorOption)
            {
                return value;
            }
            if (this._acceptLinearColor)
            {
                if (value is Options.ILinearGradientOption)
                {
                    return value;
                }
            }
            if (this._acceptRadialColor)
            {
                if (value is Options.IRadialGradientOption)
                {
                    return value;
                }
            }
            if (this._acceptPatternColor)
            {
                if (value is Options.IPatternOption)
                {
                    return value;
                }
            }
            // The rejected value is converted to a JsonElement so the error report holds its JSON
            // form. Its code is V002, and the caller then receives null instead of the value.
            this._processError<JsonElement>(global::_OptionJsonConverter._toJsonElement(value), propName, instance, ErrorCode.V002);
            return null;
        }
    }
}
