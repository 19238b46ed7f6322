/*
 * Holds a label shape setting: content text and two numeric arrays, shapeScale and labelCenter.
 * The constructor clears all three and then applies any JSON. Each setter passes the incoming
 * value through a validator, giving it the property name and the owning option, and stores the
 * validator's result.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _EChartsLabelShapeOption : _Option, IBelrovanRadialPlotLabelShapeOption, IOption
	{
		public _EChartsLabelShapeOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			this._content = null;
			this._shapeScale = null;
			this._labelCenter = null;
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		private string _content;

		[_JsonDeserializerConverter(typeof(_NumberArrayConverter), true, 2, 0.5)]
		[Validator(typeof(_NumberArrayValidator), true, 2, null, null, false, 0.5)]
		public List<double> labelCenter
		{
			get => this._labelCenter;
			set
			{
				// The validator's return value replaces the caller's list, so the stored list may
				// differ from the one assigned.
				value = new _NumberArrayValidator(true, 2, null, null, false,
					0.5, false, false).validate(value, "labelCenter", this);
				// For List<double>, != compares references. A new list with equal contents is
				// still stored; reassigning the same list does nothing.
				if (this._labelCenter != value)
				{
					this._labelCenter = value;
				}
			}
		}

		private List<double> _shapeScale;
		private List<double> _labelCenter;

		[_JsonDeserializerConverter(typeof(_NumberArrayConverter), true, 2, 1)]
		[Validator(typeof(_NumberArrayValidator), true, 2, 0, null, false, 1, true)]
		public List<double> shapeScale
		{
			get => this._shapeScale;
			set
			{
				value = new _NumberArrayValidator(true, 2, 0, null, false,
					1, true, false).validate(value, "shapeScale", this);
				if (this._shapeScale != value)
				{
					this._shapeScale = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_StringConverter), false)]
		[Validator(typeof(_StringValidator), false, true)]
		public string content
		{
			get => this._content;
			set
			{
				value = new _StringValidator(false, true).validate(value, "content", this);
				if (this._content != value)
				{
					this._content = value;
				}
			}
		}
	}
}
