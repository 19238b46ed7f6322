/*
 * Checks the style of a path used inside a pattern: a pattern value in fill or stroke is reported
 * through the base error handler, then any missing fill, stroke or stroke width gets a default,
 * and the same style object is returned changed in place.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _PathWithStyleOptionStyleValidator : _BaseValidator<IStyleOption>
	{
		public _PathWithStyleOptionStyleValidator(bool strictMode = true) : base(strictMode)
		{
		}

		public override IStyleOption validate(IStyleOption style, string propName, object instance)
		{
			// A null style stays null and receives no defaults.
			if (style == null) return null;

			if (style.fill != null)
			{
				if (style.fill is IPatternOption)
				{
					this._processError<IColorOption>(style.fill, propName, instance, ErrorCode.SpecifiedValueIsInvalid);
				}
			}

			if (style.stroke != null)
			{
				if (style.stroke is IPatternOption)
				{
					this._processError<IColorOption>(style.stroke, propName, instance, ErrorCode.SpecifiedValueIsInvalid);
				}
			}

			if (style.fill == null)
			{
				style.fill = _ColorOptionFactory._buildCssColorOptionFromCss("");
			}
			if (style.strokeWidth == null)
			{
				style.strokeWidth = 0.2;
			}
			if (style.stroke == null)
			{
				style.stroke = _ColorOptionFactory._buildCssColorOptionFromCss("");
			}

			return style;
		}
	}
}
