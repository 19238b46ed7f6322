/*
 * Holds the text-label settings of a rankflow plot: an optional width and height and a flag for
 * labels of null rankflow entries, on top of the shared plot-config text settings of the base
 * class. The constructor sets defaults and then applies an optional JSON element through
 * JsonOption.to. clone copies the base state and these three fields into a fresh instance.
 */
using System;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _RankflowPlotConfigTextOption : _BasePlotConfigTextOption, IRankflowPlotConfigTextOption, IPlotConfigTextOption, IDataLabelOption, IOption, ICloneable<IRankflowPlotConfigTextOption>
{
	private double? _width;

	private double? _height;

	private bool _showNullRankflowLabel;

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	[Validator(typeof(_NumberOrNullValidator), new object[] { true, 0 })]
	public double? width
	{
		get
		{
			return _width;
		}
		set
		{
			// The value stored is the one the validator returns, not the raw input. The validator
			// is built with the same arguments as the Validator attribute above, so the attribute
			// and this setter must be changed together.
			value = new _NumberOrNullValidator(true, 0.0, null, false, false, false, false).validate(value, "", this);
			double? num = _width;
			double? num2 = value;
			// This is nullable equality written out: two nulls are equal, and so are two equal
			// numbers. So null to 5 or 5 to 6 writes the field, while 5 to 5 does not.
			if (!(num.GetValueOrDefault() == num2.GetValueOrDefault() & num.HasValue == num2.HasValue))
			{
				_width = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { true })]
	[_JsonDeserializerConverter(typeof(_JsonNumberConverter), new object[] { true })]
	[Validator(typeof(_NumberOrNullValidator), new object[] { true, 0 })]
	public double? height
	{
		get
		{
			return _height;
		}
		set
		{
			value = new _NumberOrNullValidator(true, 0.0, null, false, false, false, false).validate(value, "", this);
			double? num = _height;
			double? num2 = value;
			if (!(num.GetValueOrDefault() == num2.GetValueOrDefault() & num.HasValue == num2.HasValue))
			{
				_height = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { true })]
	public bool showNullRankflowLabel
	{
		get
		{
			return _showNullRankflowLabel;
		}
		set
		{
			if (_showNullRankflowLabel != value)
			{
				_showNullRankflowLabel = value;
			}
		}
	}

	public _RankflowPlotConfigTextOption(JsonElement? option = default(JsonElement?), bool? strictMode = null)
		: base(null, strictMode)
	{
		_width = null;
		_height = null;
		_showNullRankflowLabel = false;
		if (option.HasValue)
		{
			JsonOption.to(this, option, strictMode);
		}
	}

	/// <summary>
	/// Hides the base clone with a narrower return type. A call through a base-typed reference
	/// reaches the base method instead.
	/// </summary>
	public new IRankflowPlotConfigTextOption clone()
	{
		_RankflowPlotConfigTextOption result = new _RankflowPlotConfigTextOption(null, _strictMode);
		result._setOption(option());
		_copyPlotConfigTextTo(result);
		// Own fields are copied straight into the backing fields, so the setter validation is
		// skipped for these values.
		result._width = _width;
		result._height = _height;
		result._showNullRankflowLabel = _showNullRankflowLabel;
		return result;
	}
}
