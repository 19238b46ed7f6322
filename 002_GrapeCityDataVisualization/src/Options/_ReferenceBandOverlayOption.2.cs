/*
 * Holds a reference band overlay: an axis setting, an optional style, and optional start and end
 * values, with Y as the default axis. The properties are guarded setters with no validation. The
 * constructor sets defaults and then applies an optional JSON element.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _ReferenceBandOverlayOption : _OverlayOption, IReferenceBandOverlayOption, IOverlayOption, IOption
{
	private AxisType _axis;

	private IStyleOption _style;

	private double? _start;

	private double? _end;

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { true })]
	public override string type
	{
		get
		{
			return __type;
		}
		// Assigned values are ignored, so type only ever returns what __type holds.
		set
		{
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(AxisType) })]
	[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(AxisType) })]
	public AxisType axis
	{
		get
		{
			return _axis;
		}
		set
		{
			if (_axis != value)
			{
				_axis = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), new object[] { true })]
	public IStyleOption style
	{
		get
		{
			return _style;
		}
		set
		{
			// The comparison is by reference on the interface type, so an equal but distinct style
			// object still replaces the stored one.
			if (_style != value)
			{
				_style = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	public double? start
	{
		get
		{
			return _start;
		}
		set
		{
			double? num = _start;
			double? num2 = value;
			// Start is written unless both values are null or both hold the same number. For
			// example, going from null to 0 writes the field, even though null's default value is
			// also 0.
			if (!(num.GetValueOrDefault() == num2.GetValueOrDefault() & num.HasValue == num2.HasValue))
			{
				_start = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	public double? end
	{
		get
		{
			return _end;
		}
		set
		{
			double? num = _end;
			double? num2 = value;
			// The field is written when the numbers differ or when only one side is null. Null
			// against null leaves the field as it is.
			if (num.GetValueOrDefault() != num2.GetValueOrDefault() || num != num2)
			{
				_end = value;
			}
		}
	}

	public _ReferenceBandOverlayOption(JsonElement? option = default(JsonElement?), bool? strictMode = null)
		: base(null, strictMode)
	{
		__type = "";
		// A band whose JSON names no axis stays on Y.
		_axis = AxisType.Y;
		_style = null;
		_start = null;
		_end = null;
		if (option.HasValue)
		{
			JsonOption.to(this, option, strictMode);
		}
	}
}
