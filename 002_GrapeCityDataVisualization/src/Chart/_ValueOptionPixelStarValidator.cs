/*
 * Checks a list of value options in place and returns the same list. A null list gives null. Star
 * entries and Pixel entries above zero are kept. Null entries, Pixel entries at or below zero, and
 * entries of any other type are each replaced by a star option of 1. A replaced null entry is not
 * reported, while the other two cases go through _processValueOptionError first. For example,
 * [null, Pixel -5, Star 2] becomes [Star 1, Star 1, Star 2].
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	// this validator will convert invalid Pixel value to Star value
	public class _ValueOptionPixelStarValidator : _BaseValidator<List<IValueOption>>
	{
		public _ValueOptionPixelStarValidator(bool strictMode= true) : base(strictMode)
		{
		}

		public override List<IValueOption> validate( List<IValueOption> value, string propName = default(string), object instance = default(object))
		{
			if (!(value != null))
			{
				return null;
			}
			for (var i = 0; i < value.Count; i = i + 1)
			{
				var option = value.get(i);
				if (!(option != null))
				{
					value.set(i, _ValueOptionExtension._starValueOption(1));
					continue;
				}
				switch (option.type)
				{
					case ValueOptionType.Star:
						break;
					case ValueOptionType.Pixel:
						if (option.value <= 0)
						{
							// Passes 0 as an exclusive lower bound, matching the value <= 0 test
							// above.
							_processValueOptionError(option, true, propName, instance, 0, default(double?), true, false);
							value.set(i, _ValueOptionExtension._starValueOption(1));
							continue;
						}
						break;
						default:
						// The second argument is false here, where the type itself is rejected,
						// and true above, where only the value is out of range.
						_processValueOptionError(option, false, propName, instance, default(double?), default(double?), false, false);
						value.set(i, _ValueOptionExtension._starValueOption(1));
						break;
				}
			}
			return value;
		}
	}

}
