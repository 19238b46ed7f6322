/*
 * Holds the settings of a trendline overlay: its style, label, fields, detail level and key, and
 * the text shown with it. The constructor hands parsing to JsonOption.to, which fills the
 * properties through their setters, and only does so when a JSON element is given. The field and
 * detailLevel setters replace the assigned value with what their validators return. The detailKey
 * setter turns null into a list holding one null entry.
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
using GrapeCity.DataVisualization.String;
#endregion using 2.1

namespace GrapeCity.DataVisualization.Options
{
    public class _TrendlineOverlayOption : _OverlayOption, ITrendlineOverlayOption
	{
		private IStyleOption _style = null;
		private string _label = null;
		/// <summary>
		/// Starts null and stays null until something sets it; once set, it holds whatever the
		/// string-array validator returns.
		/// </summary>
		private List<string> _field = null;
		/// <summary>
		/// Default is Total unless the JSON or a caller sets another level through the validating
		/// setter.
		/// </summary>
		private DetailLevel _detailLevel = DetailLevel.Total;
		/// <summary>
		/// Null only before the first set, because the setter turns null into a one-entry list.
		/// </summary>
		private List<DataValueType> _detailKey = null;
		private ITrendlineTextOption _text = null;

		/// <summary>
		/// The base receives default instead of the element, so JSON is applied only here, by
		/// JsonOption.to, and only when option has a value; otherwise every property keeps its
		/// field default.
		/// </summary>
		public _TrendlineOverlayOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
		{
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_TrendlineTextOption")]
        public ITrendlineTextOption text
		{

			get
			{
				return _text;
			}

			set
			{
				if (_text != value)
				{
					_text = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonArrayDataValueTypeArrayConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonDataValueTypeArrayConverter),true)]
        public List<DataValueType> detailKey
		{

			get
			{
				return _detailKey;
			}

			set
			{
				// A null assignment is stored as a list with a single null entry, so readers see
				// Count 1 rather than null after any set.
				if (value == null)
				{
					value = new List<DataValueType>()
					{
						null
					};
				}
				_detailKey = value;
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true,typeof(DetailLevel))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true,typeof(DetailLevel))]
        [Validator(typeof(_ExcludeDetailLevelValueValidator),false,DetailLevel.Total,DetailLevel.Trellis)]
        public DetailLevel detailLevel
		{

			get
			{
				return _detailLevel;
			}

			set
			{
				// The validator is built with Total and Trellis, and the stored value is whatever
				// validate returns, which need not equal the assigned value.
				value = new _ExcludeDetailLevelValueValidator(false, DetailLevel.Total, DetailLevel.Trellis).validate(value, nameof(detailLevel), this);
				if (_detailLevel != value)
				{
					_detailLevel = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonArrayStringArrayConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringStringArrayConverter),true,",")]
        [Validator(typeof(_StringArrayValidator), true)]
        public List<string> field
		{

			get
			{
				return _field;
			}

			set
			{
				// The validator's result, not the raw value, is compared with the current list and
				// stored.
				value = new _StringArrayValidator(false, true, true, false, false).validate(value, nameof(this.field), this);
				if (_field != value)
				{
					_field = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter),true)]
        public IStyleOption style
		{

			get
			{
				return _style;
			}

			set
			{
				if (_style != value)
				{
					_style = value;
				}
			}
		}
		
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public string label
		{

			get
			{
				return _label;
			}

			set
			{
				if (_label != value)
				{
					_label = value;
				}
			}
		}
	}
}
