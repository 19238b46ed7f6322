/*
 * Holds a tracker type and a style, each readable from JSON. The type accepts either a string or a
 * number naming a TrackerType value.
 */
namespace GrapeCity.DataVisualization.Options
{
	using System.Text.Json;
	using GrapeCity.DataVisualization.Chart;
	using System;
	public class _TrackerOption : _Option, ITrackerOption
	{
		private TrackerType _type;
		private IStyleOption _style;

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(TrackerType))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(TrackerType))]
		public TrackerType type
		{
			get
			{
				return this._type;
			}

			set
			{
				if (this._type != value)
				{
					this._type = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonObjectStyleOptionConverter), true)]
		public IStyleOption style
		{
			get
			{
				return this._style;
			}

			set
			{
				if (this._style != value)
				{
					this._style = value;
				}
			}
		}

		/// <summary>
		/// Without JSON, type stays CrossHair and style stays null. The base gets null, and
		/// _initFrom applies the JSON only after these defaults, so JSON values are kept.
		/// </summary>
		public _TrackerOption(Nullable<JsonElement> option = null, Nullable<Boolean> strictMode = null) : base(null, strictMode)
		{
			this._type = TrackerType.CrossHair;
			this._style = null;
			if (option != null)
			{
				_initFrom(this, option, strictMode);
			}
		}
	}
}
