/*
 * Checks one value option that may be a percentage or a pixel size. Percentages are compared
 * against optional minimum and maximum bounds, each of which may be inclusive or exclusive. A
 * percentage outside a bound is reported and replaced by a new percentage option at that bound.
 * Pixels are either required to be above zero, in which case failures give null, or required to be
 * non-negative, in which case negative values are clamped to 0. Any other type is reported and
 * gives null, as does a null option.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ValueOptionWithPixelPercentageValidator : _BaseValidator<IValueOption>
	{
		private readonly double? _minPercentage;
		private readonly double? _maxPercentage;
		/// <summary>
		/// When true, the minimum is exclusive, so a value equal to it fails.
		/// </summary>
		private readonly bool _openMinPercentage;
		/// <summary>
		/// When true, the maximum is exclusive, so a value equal to it fails.
		/// </summary>
		private readonly bool _openMaxPercentage;
		/// <summary>
		/// When true, a pixel value must be above zero, and zero or below yields null instead of
		/// being clamped.
		/// </summary>
		private readonly bool _positivePixel;
		public _ValueOptionWithPixelPercentageValidator(bool strictMode, double? minPercentage = default(double?), double? maxPercentage= default(double?), bool openMinPercentage= default(bool), bool openMaxPercentage= default(bool), bool positivePixel= default(bool)) : base(strictMode)
		{
			this._minPercentage = minPercentage;
			this._maxPercentage = maxPercentage;
			this._openMinPercentage = openMinPercentage;
			this._openMaxPercentage = openMaxPercentage;
			this._positivePixel = positivePixel;
		}

		public override IValueOption validate( IValueOption value, string propName = default(string), object instance = default(object))
		{
			if (!(value != null))
			{
				return null;
			}
			switch (value.type)
			{
				case ValueOptionType.Percentage:
					if (this._minPercentage.HasValue)
					{
						// An inclusive minimum fails only below the bound. For example, min 0.2
						// with value 0.1 reports an error and returns Percentage 0.2.
						if (this._openMinPercentage ? value.value <= this._minPercentage.Value : this._minPercentage.Value > value.value)
						{
							// Both bounds and both open flags are always passed, so the report
							// shows the whole allowed range.
							_processValueOptionError(value, true, propName, instance, this._minPercentage, this._maxPercentage, this._openMinPercentage, this._openMaxPercentage);
							return _ValueOptionExtension._percentageValueOption(this._minPercentage.Value);
						}
					}
					// The minimum is tested first, so a value failing both bounds gets the
					// minimum.
					if (this._maxPercentage.HasValue)
					{
						if (this._openMaxPercentage ? value.value >= this._maxPercentage.Value : this._maxPercentage.Value < value.value)
						{
							_processValueOptionError(value, true, propName, instance, this._minPercentage, this._maxPercentage, this._openMinPercentage, this._openMaxPercentage);
							return _ValueOptionExtension._percentageValueOption(this._maxPercentage.Value);
						}
					}
					return value;
				case ValueOptionType.Pixel:
					if (this._positivePixel)
					{
						if (value.value>0)
						{
							return value;
						}
						// 0 is passed as an exclusive lower bound, matching the value > 0 test.
						_processValueOptionError(value, true, propName, instance, 0, default(double?), true, false);
						return null;
					}
					if (value.value >= 0)
					{
						return value;
					}
					_processValueOptionError(value, true, propName, instance, 0, default(double?), false, false);
					return _ValueOptionExtension._pixelValueOption(0);
				// Auto, Star and any other type are rejected outright.
				default:
					_processValueOptionError(value, false, propName, instance, default(double?), default(double?), false, false);
					return null;
			}
		}
	}

}
