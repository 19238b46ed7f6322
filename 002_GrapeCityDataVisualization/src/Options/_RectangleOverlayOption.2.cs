/*
 * Holds the settings of a rectangle annotation overlay: a width and height that go through number
 * validation, and an optional angle, on top of the annotation overlay fields of the base class.
 * Defaults are set in the constructor before an optional JSON element is applied.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _RectangleOverlayOption : _AnnotationOverlayOption, IRectangleOverlayOption, IAnnotationOverlayOption, IOverlayOption, IOption
{
	private double _width;

	private double _height;

	private double? _angle;

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
	public override string type
	{
		get
		{
			return __type;
		}
		set
		{
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	[Validator(typeof(_NumberValidator), new object[] { false, 0, null, true })]
	public double height
	{
		get
		{
			return _height;
		}
		set
		{
			// The validator's result, not the raw input, is stored. Its arguments match the
			// Validator attribute on this property.
			value = new _NumberValidator(false, 0.0, null, true, false).validate(value, "", this);
			if (_height != value)
			{
				_height = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	[Validator(typeof(_NumberValidator), new object[] { false, 0, null, true })]
	public double width
	{
		get
		{
			return _width;
		}
		set
		{
			value = new _NumberValidator(false, 0.0, null, true, false).validate(value, "", this);
			if (_width != value)
			{
				_width = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	public double? angle
	{
		get
		{
			return _angle;
		}
		set
		{
			double? num = _angle;
			double? num2 = value;
			// Null and a number count as different, so clearing the angle from 30 to null writes
			// the field.
			if (!(num.GetValueOrDefault() == num2.GetValueOrDefault() & num.HasValue == num2.HasValue))
			{
				_angle = value;
			}
		}
	}

	public _RectangleOverlayOption(JsonElement? option = default(JsonElement?), bool? strictMode = null)
		: base(null, strictMode)
	{
		__type = "";
		_width = 0.0;
		_height = 0.0;
		_angle = null;
		if (option.HasValue)
		{
			JsonOption.to(this, option, strictMode);
		}
	}
}
