/*
 * Checks an offset list in place and returns the same list. The first entry must be a number and
 * is clamped to -1 through 1, with the violated bound reported. The second entry must be a number,
 * but only its type is checked. An entry of another type is reported and replaced by null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

#nullable enable

namespace GrapeCity.DataVisualization.Chart
{
	//偏移量
	public class _PlotConfigOffsetValidator : _BaseValidator<List<IValueOption>>
	{
		public _PlotConfigOffsetValidator(bool strictMode = true) : base(strictMode)
		{

		}
		public override List<IValueOption>? validate(List<IValueOption>? values, string propName, object instance)
		{
			if (values == null)
			{
				return null;
			}
			//第一范围
			var first = values.Count >= 1 ? values[0] : null;
			//第二范围
			var second = values.Count >= 2 ? values[1] : null;
			if (first != null)
			{
				switch (first.type)
				{
					case ValueOptionType.Number:
						if (first.value < -1)
						{
							_processValueOptionError(first, true, propName, instance, -1);
							first.value = -1;
						}
						else if (first.value > 1)
						{
							_processValueOptionError(first, true, propName, instance, null, 1);
							first.value = 1;
						}
						break;
					default:
						_processValueOptionError(first, false, propName, instance);
						// This index exists because first is non-null only when the list has at
						// least one entry; the same holds for index 1 below.
						values.set(0, null);
						break;
				}
			}
			if (second != null && second.type != ValueOptionType.Number)
			{
				_processValueOptionError(second, false, propName, instance);
				values.set(1, null);
			}
			return values;
		}
	}
}
