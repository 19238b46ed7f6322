/*
 * Accepts only pixel value options. A null option gives null. A non-negative Pixel is returned
 * unchanged. A negative Pixel is reported and replaced by a new pixel option of 0.
 */
using GrapeCity.DataVisualization.Options;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ValueOptionWithPixelValidator : _BaseValidator<IValueOption>
	{
		public _ValueOptionWithPixelValidator(bool strictMode= true) : base(strictMode)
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
				case ValueOptionType.Pixel:
					if (value.value >= 0)
					{
						return value;
					}
					_processValueOptionError(value, true, propName, instance, 0, default(double?), false, false);
					return _ValueOptionExtension._pixelValueOption(0);
				// Every non-Pixel type is reported as a type error and yields null.
				default:
					_processValueOptionError(value, false, propName, instance, default(double?), default(double?), false, false);
					return null;
			}
		}
	}

}
