using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	/**
	* @internal
	* _PiecewisePlotColorOption
	*/
	public class _PiecewisePlotColorOption : _Option, IPiecewisePlotColorOption
	{
		List<IColorRangeOption> _ranges = null;
		
		/**
		* @en
		* An array of ColorRangeOption objects that indicates the color required by each range.
		*/

		/**
		* @ja
		* 各範囲で必要な色を表す ColorRangeOption オブジェクトの配列。
		*/
		[_JsonDeserializerConverter(typeof(_JsonArrayColorRangeOptionArrayConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionArrayConverter), false, "_ColorRangeOption", true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[Validator(typeof(_ColorRangeOptionArrayValidator), false)]
		public List<IColorRangeOption> ranges
		{
			get { return _ranges; }
			set
			{
				value = new _ColorRangeOptionArrayValidator(false).validate(value, "ranges", this);
				if (_ranges != value)
				{
					_ranges = value;
				}
			}
		}

		IColorOption _outOfRangeColor = null;

		/**
		* @en
		* Color value. Used when there is no corresponding color in Ranges.
		*/

		/**
		* @ja
		* 色。 Rangesに対応する色がない場合に使用します。
		*/
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringColorOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorOptionConverter), false)]
		[Validator(typeof(_PiecewiseColorValidator), false)]
		public IColorOption outOfRangeColor
		{
			get { return _outOfRangeColor; }
			set
			{
				value = new _PiecewiseColorValidator(false).validate(value, "outOfRangeColor", this);
				if (_outOfRangeColor != value)
				{
					_outOfRangeColor = value;
				}
			}
		}
		
		/**
		* @constructor
		* @param option
		* @param strictMode
		*/
		public _PiecewisePlotColorOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_ranges = null;
			_outOfRangeColor = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}
	}
}
