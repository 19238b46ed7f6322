/*
 * Describes an unpivot transform: the input names, a category option, and the names given to the
 * value field and to the output. The type is always Unpivot. The constructor clears the inherited
 * names storage and then applies JSON when an element is given. The names and category setters
 * store what their validators return.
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
	public class _UnpivotTransformOption : _TransformOption, IUnpivotTransformOption
	{
		private IUnpivotCategoryOption _category = null;
		private string _valueFieldAs = null;
		private string _outputAs = null;

		public _UnpivotTransformOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
		{
			// Clears the inherited ___names before JSON is applied, so names is null when no
			// element is given or the JSON has no names.
			___names = null;
			if (option.HasValue)
			{
				giveProperties(option, strictMode);
			}
		}
		/// <summary>
		/// Fixed by the override; JSON cannot change it.
		/// </summary>
		public override TransformType type
		{
			get
			{
				return TransformType.Unpivot;
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter),true)]
        [Validator(typeof(_StringArrayValidator), true,false)]
        public override List<string> names
		{
			get
			{
				return ___names;
			}

			set
			{
				// The stored list is the validator's result.
				value = new _StringArrayValidator(false, true, true, false, false).validate(value, nameof(names), this);
				if (___names != value)
				{
					___names = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),true,"_UnpivotCategoryOption")]
        [Validator(typeof(_UnpivotCategoryOptionValidator), true)]
        public IUnpivotCategoryOption category
		{
			get
			{
				return _category;
			}

			set
			{
				// The category goes through _UnpivotCategoryOptionValidator and its return value
				// is what is compared and stored.
				value = new _UnpivotCategoryOptionValidator(false).validate(value, nameof(category), this);
				if (_category != value)
				{
					_category = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public String valueFieldAs
		{
			get
			{
				return _valueFieldAs;
			}

			set
			{
				if (_valueFieldAs != value)
				{
					_valueFieldAs = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public String outputAs
		{
			get
			{
				return _outputAs;
			}

			set
			{
				if (_outputAs != value)
				{
					_outputAs = value;
				}
			}
		}
	}
}
