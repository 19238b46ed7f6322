/*
 * Holds shape settings for a series: four nullable size ratios, a signed overlap ratio, a
 * corner-radius option and a funnel kind. Each numeric setter passes the incoming value through a
 * number-or-null validator built with the same bounds its attribute declares, and stores whatever
 * the validator returns. The constructor resets every field to its default first and only then, if
 * a JSON element is given, hands the object to the shared deserializer, so parsed values override
 * the defaults.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
	public class _BarOption : _Option, IBarOption
	{
		private double? _neckHeight;

		private double? _width;

		private double? _bottomWidth;

		private double? _topWidth;

		private double? _overlap;

		private IBorderRadiusOption _borderRadius;

		private FunnelType _funnelType;

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? width
		{
			get
			{
				return this._width;
			}
			set
			{
				// The value stored is the validator's result, not the raw input; the bounds 0 and
				// 1 passed here repeat those in the attribute above and must be changed together
				// with them.
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, nameof(width), this);
				// Nullable Equals treats two nulls as equal, so assigning null over null, or 0.5
				// over 0.5, leaves the field untouched.
				if (!this._width.Equals(value))
				{
					this._width = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? bottomWidth
		{
			get
			{
				return this._bottomWidth;
			}
			set
			{
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, nameof(bottomWidth), this);
				if (!this._bottomWidth.Equals(value))
				{
					this._bottomWidth = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? topWidth
		{
			get
			{
				return this._topWidth;
			}
			set
			{
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, nameof(topWidth), this);
				if (!this._topWidth.Equals(value))
				{
					this._topWidth = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, 0, 1, true)]
		public double? neckHeight
		{
			get
			{
				return this._neckHeight;
			}
			set
			{
				value = new _NumberOrNullValidator(false, 0, 1, true, false, false, false).validate(value, nameof(neckHeight), this);
				if (!this._neckHeight.Equals(value))
				{
					this._neckHeight = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), true)]
		[_JsonDeserializerConverter(typeof(_JsonNumberConverter), true)]
		[Validator(typeof(_NumberOrNullValidator), false, -1, 1, true)]
		public double? overlap
		{
			get
			{
				return this._overlap;
			}
			set
			{
				// Unlike the width-style settings, the lower bound passed to the validator here is
				// -1 rather than 0, in both the attribute and this call.
				value = new _NumberOrNullValidator(false, -1, 1, true, false, false, false).validate(value, nameof(overlap), this);
				if (!this._overlap.Equals(value))
				{
					this._overlap = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonStringBorderRadiusOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonNumberBorderRadiusOptionConverter), false)]
		[_JsonDeserializerConverter(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusOption")]
		public IBorderRadiusOption borderRadius
		{
			get
			{
				return this._borderRadius;
			}
			set
			{
				// Interface-typed operands compare by reference, so assigning a different object
				// with identical content still replaces the stored one.
				if (this._borderRadius != value)
				{
					this._borderRadius = value;
				}
			}
		}

		[_JsonDeserializerConverter(typeof(_JsonStringEnumConverter), true, typeof(FunnelType))]
		[_JsonDeserializerConverter(typeof(_JsonNumberEnumConverter), true, typeof(FunnelType))]
		public FunnelType funnelType
		{
			get
			{
				return this._funnelType;
			}
			set
			{
				if (this._funnelType != value)
				{
					this._funnelType = value;
				}
			}
		}

		/// <summary>
		/// The JSON is not handed to the base constructor, which gets null; it is applied below,
		/// after this class's fields have been set to their defaults.
		/// </summary>
		public _BarOption(JsonElement? option = null, bool? strictMode = null)
			: base(null, strictMode)
		{
			this._topWidth = null;
			this._width = null;
			this._bottomWidth = null;
			this._neckHeight = null;
			this._overlap = null;
			this._borderRadius = null;
			// Standard is the funnel kind left in place when the JSON omits it, because
			// deserialization runs only after this default is set.
			this._funnelType = FunnelType.Standard;
			if (option.HasValue)
			{
				_JsonDeserializer.deserialize(this, option, strictMode);
			}
		}
	}
}
