/*
 * Extends the base style option with a background color and its own fill and stroke, all three
 * IColorOption values that may be null. Each setter runs the value through a new
 * _ColorOptionValidator with all four flags false and stores the returned value in this class's
 * own field. The constructor resets the three fields and then, only when a JSON element is given,
 * passes itself to JsonOption.to; the base constructor receives null for the element.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	using GrapeCity.DataVisualization.Chart;
	public class _ButtonStyleOption : _StyleOption, IButtonStyleOption
	{
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringColorOptionConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectColorOptionConverter), true)]
		[Validator(typeof(_ColorOptionValidator), false)]
		public IColorOption backgroundColor
		{
			get
			{
				return _backgroundColor;
			}
			set
			{
				value = (new _ColorOptionValidator(false, false, false, false)).validate(value, "", this);
				// The extra null test makes no difference to the outcome: either way the field
				// ends up holding the validated value.
				if (_backgroundColor == null || _backgroundColor != value)
				{
					_backgroundColor = value;
				}
			}
		}

		/// <summary>
		/// fill and stroke override the base properties, so reads through the base type also return
		/// this class's fields.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringColorOptionConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectColorOptionConverter), true)]
		[Validator(typeof(_ColorOptionValidator), false)]
		public override IColorOption fill
		{
			get
			{
				return _fill;
			}
			set
			{
				value = (new _ColorOptionValidator(false, false, false, false)).validate(value, "", this);
				if (_fill != value)
				{
					_fill = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringColorOptionConverter), true)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectColorOptionConverter), true)]
		[Validator(typeof(_ColorOptionValidator), false)]
		public override IColorOption stroke
		{
			get
			{
				return _stroke;
			}
			set
			{
				value = (new _ColorOptionValidator(false, false, false, false)).validate(value, "", this);
				if (_stroke != value)
				{
					_stroke = value;
				}
			}
		}

		public _ButtonStyleOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_backgroundColor = null;
			_fill = null;
			_stroke = null;
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		private IColorOption _backgroundColor;
		private IColorOption _stroke;
		private IColorOption _fill;
	}
}
