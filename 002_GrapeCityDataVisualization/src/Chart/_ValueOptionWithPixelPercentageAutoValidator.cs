/*
 * Checks one value option that may be a percentage, a pixel size or Auto. A null option gives
 * null. Percentages are clamped to the range 0 to 1, and negative pixels are clamped to 0. Each
 * clamp reports an error and returns a new option at the bound. Auto is accepted only with a value
 * of 0; any other Auto value is reported and replaced by a fresh Auto option of 0. Any other type
 * is reported and yields null.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ValueOptionWithPixelPercentageAutoValidator : _BaseValidator<IValueOption>
	{
		public _ValueOptionWithPixelPercentageAutoValidator(bool strictMode= true) : base(strictMode)
		{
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
					if (value.value < 0)
					{
						_processValueOptionError(value, true, propName, instance, 0, default(double?), false, false);
						return _ValueOptionExtension._percentageValueOption(0);
					}
					if (value.value > 1)
					{
						_processValueOptionError(value, true, propName, instance, 1, default(double?), false, false);
						// For example, Percentage 1.5 reports an error with an upper bound of 1
						// and returns Percentage 1.
						return _ValueOptionExtension._percentageValueOption(1);
					}
					return value;
				case ValueOptionType.Pixel:
					if (value.value >= 0)
					{
						return value;
					}
					_processValueOptionError(value, true, propName, instance, 0, default(double?), false, false);
					return _ValueOptionExtension._pixelValueOption(0);
				case ValueOptionType.Auto:
					if (value.value == 0)
					{
						return value;
					}
					_processValueOptionError(value, true, propName, instance, default(double?), default(double?), false, false);
					// The replacement uses this validator's strict mode rather than the incoming
					// option's.
					return new _ValueOption(null, this._strictMode) {type = ValueOptionType.Auto, value = 0};
				default:
					_processValueOptionError(value, false, propName, instance, default(double?), default(double?), false, false);
					return null;
			}
		}
	}

}
