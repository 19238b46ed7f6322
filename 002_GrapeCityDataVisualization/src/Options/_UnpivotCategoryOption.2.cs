/*
 * Describes the category part of an unpivot: a list of source names in from and the name the
 * category is output as in fieldAs. JSON is applied only when an element is given. The from setter
 * passes each value through a string-array validator before storing it.
 */
#pragma warning disable CS0108
#pragma warning disable CA1721
#pragma warning disable CA1024
#pragma warning disable CA1062
#pragma warning disable CA2227
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#region using 2.1
using GrapeCity.DataVisualization.Ogre;
#endregion using 2.1

namespace GrapeCity.DataVisualization.Options
{
	public class _UnpivotCategoryOption : _Option, IUnpivotCategoryOption
	{
		/// <summary>
		/// Null until set; after a set it holds the validator's output.
		/// </summary>
		private List<string> _from = null;
		private string _fieldAs = null;

		public _UnpivotCategoryOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
		{
			if (option.HasValue)
			{
				giveProperties(option, strictMode);
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter),true)]
        [Validator(typeof(_StringArrayValidator), true)]
        public List<string> from
		{
			get
			{
				return _from;
			}

			set
			{
				// Uses the same validator arguments as names in the unpivot transform, so both
				// lists are checked the same way.
				value = new _StringArrayValidator(false, true, true, false, false).validate(value, nameof(from), this);
				if (_from != value)
				{
					_from = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public String fieldAs
		{

			get
			{
				return _fieldAs;
			}

			set
			{
				if (_fieldAs != value)
				{
					_fieldAs = value;
				}
			}
		}
	}
}
