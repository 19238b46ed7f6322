/*
 * Holds the label of a reference line: its text, whether it is displayed, a position, a text style
 * and a box style. Display defaults to true and the rest default to null or the enum's zero value.
 * An optional JSON element then overrides these through JsonOption.to. Every setter stores a value
 * only when it differs from the current one, with no validation.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options;

public class _ReferenceLineLabelOption : _Option, IOverlayLabelOption, IOption
{
	private string _text;

	private bool _display;

	private OverlayLabelPosition _position;

	private ITextStyleOption _textStyle;

	private IStyleOption _style;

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
			// Style and textStyle compare by reference, so a distinct object with equal content
			// still replaces the stored one.
			if (_style != value)
			{
				_style = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
	[_JsonDeserializerConverter(typeof(_JsonStringConverter), new object[] { false })]
	public string text
	{
		get
		{
			return _text;
		}
		set
		{
			// Strings compare by content, so assigning an equal string built elsewhere keeps the
			// stored instance.
			if (value != _text)
			{
				_text = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonBooleanConverter), new object[] { false })]
	public bool display
	{
		get
		{
			return _display;
		}
		set
		{
			if (_display != value)
			{
				_display = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), new object[] { true, typeof(OverlayLabelPosition) })]
	[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), new object[] { true, typeof(OverlayLabelPosition) })]
	public OverlayLabelPosition position
	{
		get
		{
			return _position;
		}
		set
		{
			if (value != _position)
			{
				_position = value;
			}
		}
	}

	[_JsonDeserializerConverter(typeof(_JsonNullConverter), new object[] { false })]
	[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), new object[] { false, "_TextStyleOption" })]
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

	public _ReferenceLineLabelOption(JsonElement? option = default(JsonElement?), bool? strictMode = null)
		: base(null, strictMode)
	{
		_text = null;
		// Labels are shown unless the JSON turns display off.
		_display = true;
		_position = default(OverlayLabelPosition);
		_textStyle = null;
		_style = null;
		if (option.HasValue)
		{
			JsonOption.to(this, option, strictMode);
		}
	}
}
