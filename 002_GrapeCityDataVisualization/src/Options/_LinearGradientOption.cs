/*
 * Represents a linear gradient color: a fixed type of Linear, a list of color stops and an
 * optional angle. The constructor clears the stops and the angle and fills them from JSON when
 * given. clone builds a separate copy whose stops are cloned one by one.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{
	public class _LinearGradientOption : _Option, ILinearGradientOption, ICloneable<ILinearGradientOption>
	{

		public ColorOptionType type
		{
			// The type is fixed, and the empty setter discards any assigned value.
			get => ColorOptionType.Linear;
			set
			{ }
		}

		List<IColorStopOption> _colorStops = null;
		[_JsonDeserializerConverter(typeof(_JsonArrayColorStopOptionArrayConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectColorStopOptionArrayConverter), true)]
		public List<IColorStopOption> colorStops
		{
			get
			{
				return _colorStops;
			}
			set
			{
				// This is a reference comparison: a different list with equal contents still
				// replaces the old one, and the list is stored as given, not copied.
				if (_colorStops != value)
				{
					_colorStops = value;
				}
			}
		}

		double? _angle = null;
		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberLinearGradientAngleConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonStringLinearGradientAngleConverter), true)]
		public double? angle
		{
			get
			{
				return _angle;
			}
			set
			{
				var oldValue = _angle;
				var newValue = value;
				if (oldValue != newValue)
				{
					_angle = value;
				}
			}
		}

		public _LinearGradientOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_colorStops = null;
			_angle = null;

			if (option != null)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		public ILinearGradientOption clone()
		{
			// The copy keeps the source's strict mode, and base option data is carried over
			// through option() and _setOption.
			var o = new _LinearGradientOption(null, _strictMode);
			o._angle = this._angle;
			o._setOption(this.option());
			if (this._colorStops != null)
			{
				// Each stop is cloned into a new list, so edits to the copy's stops leave the
				// source untouched, and null entries stay null; for example, [a, null, b] becomes
				// [clone of a, null, clone of b]. A null source list stays null in the copy
				// because the constructor cleared it.
				var s = new List<IColorStopOption>();
				foreach (var x in this._colorStops)
				{
					s.push(new IColorStopOption[1] { x == null ? null : _ColorStopOptionCloneMaker._colorStopOptionCloneMaker._cloneOf(x) });
				}
				o._colorStops = s;
			}
			return o;
		}
	}
}
