/*
 * Holds the text settings of a trendline: whether the equation and the R-squared value are shown,
 * plus the position, line placement and text style. The constructor always calls giveProperties,
 * even when no JSON element is given. The setters only store the new value, with no checks or
 * conversions.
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
	public class _TrendlineTextOption : _Option, ITrendlineTextOption
	{
		/// <summary>
		/// No initializers, so until set these fields hold false, the zero value of each enum, and
		/// null for textStyle.
		/// </summary>
		private bool _rSquaredValue;
		private bool _equation;
		private AnnotationPosition _position;
		private ITextStyleOption _textStyle;
		private LinePlacement _placement;

		public _TrendlineTextOption(JsonElement? option = default, bool? strictMode = default) : base(default, strictMode)
		{
            // Unlike the sibling option classes, this call does not check option.HasValue, so
            // giveProperties also receives a null option.
            giveProperties(option, strictMode);
		}
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true,typeof(LinePlacement))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true,typeof(LinePlacement))]
        public LinePlacement placement
		{
			get
			{
				return _placement;
			}

			set
			{
				if (_placement != value)
				{
					_placement = value;
				}
			}
		}
		/// <summary>
		/// Unlike the other properties here, its converters are registered with false as the second
		/// argument, and the object converter is named "_TextStyleOption".
		/// </summary>
		[_JsonDeserializerConverter(typeof(_JsonNullConverter),false)]
        [_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter),false,"_TextStyleOption")]
        public ITextStyleOption textStyle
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
		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter),true,typeof(AnnotationPosition))]
        [_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter),true,typeof(AnnotationPosition))]
        public AnnotationPosition position
		{
			get
			{
				return _position;
			}

			set
			{
				if (_position != value)
				{
					_position = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter),true)]
        public Boolean equation
		{
			get
			{
				return _equation;
			}

			set
			{
				if (_equation != value)
				{
					_equation = value;
				}
			}
		}
		[_JsonDeserializerConverter(typeof(_JsonBooleanConverter),true)]
        public Boolean rSquaredValue
		{
			get
			{
				return _rSquaredValue;
			}

			set
			{
				if (_rSquaredValue != value)
				{
					_rSquaredValue = value;
				}
			}
		}

    }
}
