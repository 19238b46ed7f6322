/*
 * Validates the style of a path-with-style option. A pattern used as fill or stroke is reported as
 * InvalidOption, and a missing fill, stroke width or stroke gets a default before the same style
 * object is returned.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Styling;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.Utilities;
using GrapeCity.DataVisualization.Chart.Options;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _PathWithStyleOptionStyleValidator : _BaseValidator<IStyleOption> {
        public _PathWithStyleOptionStyleValidator(bool strictMode = true) : base(strictMode)
        {
        }
        /// <summary>
        /// The incoming style is changed in place rather than copied, so the caller's object gains
        /// the defaults.
        /// </summary>
        public override IStyleOption validate(IStyleOption style, string propName, object instance) {
            if (style == null)
            {
                return null;
            }
            if (style.fill != null)
            {
                if (style.fill is IPatternOption)
                {
                    _processError<IColorOption>(style.fill, propName, instance, ErrorCode.InvalidOption);
                }
            }
            if (style.stroke != null)
            {
                if (style.stroke is IPatternOption)
                {
                    _processError<IColorOption>(style.stroke, propName, instance, ErrorCode.InvalidOption);
                }
            }
            // The default steps only replace null values, so they never overwrite a fill or stroke
            // that is already set.
            if (style.fill == null)
            {
                style.fill = _ColorOptionFactory._buildCssColorOptionFromCss("");
            }
            if (style.strokeWidth == null)
            {
                // Only a missing width gets 1.5; an explicit 0 is kept.
                style.strokeWidth = 1.5f;
            }
            if (style.stroke == null)
            {
                style.stroke = _ColorOptionFactory._buildCssColorOptionFromCss("");
            }
            return style;
        }
    }
}
