/*
 * Checks a list of value options. If a maximum count is set and exceeded, it first reports
 * _TooManyOptions, then cuts the list down to that count. Each remaining element is then checked
 * by a single per-item pixel/percentage validator. That validator uses the optional percentage
 * bounds, treats them as inclusive and does not require pixels to be positive. An element the
 * per-item validator rejects is stored back as its result, which may be null.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
// import values of IValueOption.type
using ValueOptionType = GrapeCity.DataVisualization.Options.ValueOptionType;
namespace GrapeCity.DataVisualization.Chart
{
	public class _ValueOptionWithPixelPercentageArrayValidator : _BaseValidator<List<IValueOption>>
	{
		private readonly _ValueOptionWithPixelPercentageValidator _optionValidator;
		private readonly int? _maxValueCount;
		public _ValueOptionWithPixelPercentageArrayValidator(bool strictMode, double? minPercentage = default(double?), double? maxPercentage= default(double?), int? maxValueCount = default(int?)) : base(strictMode)
		{
			// The three false flags make both percentage bounds inclusive and let a zero pixel
			// value pass.
			this._optionValidator=new _ValueOptionWithPixelPercentageValidator(strictMode, minPercentage, maxPercentage, false, false, false);
			this._maxValueCount = maxValueCount;
		}

		public override List<IValueOption> validate( List<IValueOption> values, string propName = default(string), object instance = default(object))
		{
			if (!(values != null))
			{
				return null;
			}
			if (this._maxValueCount.HasValue)
			{
				if (values.Count>this._maxValueCount.Value)
				{
					// Despite its name, this collects every item, not just the excess ones. Each
					// item's option() is used when it has a value, otherwise its numeric value;
					// null items stay null.
					List<object> restValues = new List<object>();
					foreach( var item in values)
					{
						if (!(item != null))
						{
							restValues.push( null);
						}
						else
						{
							restValues.push( item.option().HasValue ? (object)item.option() : item.value);
						}
					}
					this._processError(restValues, propName, instance, ErrorCode._TooManyOptions);
					// splice at the maximum count drops every item from that index on. For
					// example, with a maximum of 2 and three items, the error lists all three and
					// the first two are kept.
					values.splice(this._maxValueCount.Value);
				}
			}
			for (var i = 0; i < values.Count; i = i + 1)
			{
				// Each slot is overwritten with the validator's result, which may be a new,
				// clamped option.
				values.set(i, this._optionValidator.validate(values.get(i), propName, instance));
			}
			return values;
		}
	}

}
