/*
 * Holds the arguments of a reference line overlay: a number k that goes through number validation,
 * and a percentile type. Both start at zero values and are then overridden by an optional JSON
 * element.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _ReferenceLineOverlayArgumentsOption : _Option, IReferenceLineOverlayArgumentsOption, IOption
{
	private double _k;

	private PercentileType _percentileType;

	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { false })]
	[Validator(typeof(_NumberValidator), new object[] { false, 0, 1, true })]
	public double k
	{
		get
		{
			return _k;
		}
		set
		{
			// Stores the validator's result. This call repeats the arguments of the Validator
			// attribute, 0 and 1 among them, so the two must change together.
			value = new _NumberValidator(false, 0.0, 1.0, true, false).validate(value, "", this);
			if (_k != value)
			{
				_k = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(PercentileType) })]
	[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(PercentileType) })]
	public PercentileType percentileType
	{
		get
		{
			return _percentileType;
		}
		set
		{
			if (_percentileType != value)
			{
				_percentileType = value;
			}
		}
	}

	public _ReferenceLineOverlayArgumentsOption(JsonElement? option = default(JsonElement?), bool? strictMode = null)
		: base(null, strictMode)
	{
		// k starts at 0 without passing through the validator.
		_k = 0.0;
		_percentileType = default(PercentileType);
		if (option.HasValue)
		{
			JsonOption.to(this, option, strictMode);
		}
	}
}
