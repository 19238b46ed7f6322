/*
 * Holds the settings of a unit label: its text, label style, general style and an optional
 * rotation angle. JSON is applied through giveProperties only when an element is given; otherwise
 * all four fields stay null. Only labelAngle is checked on set, by a numeric validator with the
 * bounds -90 and 90.
 */
#pragma warning disable CS0108
#pragma warning disable CA1721
#pragma warning disable CA1024
#pragma warning disable CA1062
#pragma warning disable CA2227
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
#region using 2.1
using GrapeCity.DataVisualization.Ogre;
#endregion using 2.1

namespace GrapeCity.DataVisualization.Options
{
    public class _UnitLabelOption : _Option,IUnitLabelOption
	{
		private string _text = null;
		private ILabelStyleOption _textStyle = null;
		private IStyleOption _style = null;
		/// <summary>
		/// Nullable, so "no angle set" is kept apart from an angle of 0.
		/// </summary>
		private double? _labelAngle = null;

        public _UnitLabelOption(JsonElement? option = default, bool? strictMode = default): base(default, strictMode)
        {
            if (option.HasValue)
            {
                giveProperties(option, strictMode);
            }
        }
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),true)]
        [_JsonDeserializerConverter(typeof(_JsonStringConverter),true)]
        public String text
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
		/// <summary>
		/// The object converter is named "_LabelStyleOption", so the value is built as that type.
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_LabelStyleOption")]
        public ILabelStyleOption textStyle
		{
			get
			{
				return _textStyle;
			}

			set
			{
				if (_textStyle != value)
				{
					_textStyle = value;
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
        [_JsonDeserializerConverter(typeof(_JsonNumberConverter),true)]
        [Validator(typeof(_NumberOrNullValidator),false,-90,90,true)]
        public double? labelAngle
		{
			get
			{
				return _labelAngle;
			}

			set
			{
				// Bounds -90 and 90 and the flag true go to the validator; the value stored is its
				// return value, not necessarily the one assigned.
				value = new _NumberOrNullValidator(false, -90, 90, true).validate(value, nameof(labelAngle), this);
				if (_labelAngle != value)
				{
					_labelAngle = value;
				}
			}
		}
	}
}
