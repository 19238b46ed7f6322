/*
 * Validates plot margins given as fractions. Each side is checked against 0 through 1, and each
 * opposite pair against a total of 1. The results are written back onto the margin object that is
 * returned. A side that fails its own check becomes 0. A pair whose raw or checked sum exceeds 1
 * is reported, and both of its sides are reset to 0.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	public class _PlotsMarginValidator : _BaseValidator<IMarginOption>
	{
		public _PlotsMarginValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override IMarginOption? validate(IMarginOption? margin, string propName, object instance)
		{
			if (margin == null)
			{
				return null;
			}
			var left = this._checkValid(margin.left, 0, 1, propName, instance, margin.option()) ? margin.left : 0;
			var right = this._checkValid(margin.right, 0, 1, propName, instance, margin.option()) ? margin.right : 0;
			var top = this._checkValid(margin.top, 0, 1, propName, instance, margin.option()) ? margin.top : 0;
			var bottom = this._checkValid(margin.bottom, 0, 1, propName, instance, margin.option()) ? margin.bottom : 0;
			// The raw sum is tested too, so left 1.2 and right 0.1 reset both sides even though
			// the checked values 0 and 0.1 would fit.
			if (margin.left + margin.right > 1 || left + right > 1)
			{
				this._processError(margin.left.ToString() + " + " + margin.right.ToString(), propName, instance, ErrorCode.conversion_needed);
				margin.left = 0;
				margin.right = 0;
			}
			else
			{
				margin.left = left;
				margin.right = right;
			}
			if (margin.top + margin.bottom > 1 || top + bottom > 1)
			{
				this._processError(margin.top.ToString() + " + " + margin.bottom.ToString(), propName, instance, ErrorCode.conversion_needed);
				margin.top = 0;
				margin.bottom = 0;
			}
			else
			{
				margin.top = top;
				margin.bottom = bottom;
			}
			return margin;
		}
		/// <summary>
		/// Reports NaN as a format error and returns false. A value outside the bounds is reported
		/// as a range error naming the violated bound, preceded by a report of the margin's option
		/// JSON when that is present and defined. Returns whether the value may be kept.
		/// </summary>
		bool _checkValid(double value, double min, double max, string propName, object instance, JsonElement? option)
		{
			if (Functions.isNaN(value))
			{
				this._processError(value, propName, instance, ErrorCode.wrong_format, value);
				return false;
			}
			else if (value < min)
			{
				if (option != null && option.Value._isUndefined() == false)
				{
					this._processError(option.Value, propName, instance, ErrorCode.conversion_needed);
				}
				this._processError(value, propName, instance, ErrorCode.wrong_range, min);
				return false;
			}
			else if (value > max)
			{
				if (option != null && option.Value._isUndefined() == false)
				{
					this._processError(option.Value, propName, instance, ErrorCode.conversion_needed);
				}
				this._processError(value, propName, instance, ErrorCode.wrong_range, max);
				return false;
			}
			return true;
		}
	}
}
