/*
 * Holds the four corner radii of a border (top-left, top-right, bottom-right and bottom-left),
 * each an IValueOption or null. Every corner setter passes the incoming value through a new
 * _ValueOptionWithPixelPercentageValidator and stores what validate returns, so the stored value
 * can differ from the one assigned. The constructor and clone write the backing fields directly
 * and therefore skip that validator. clone keeps the strict mode and base option and copies each
 * non-null corner through the shared value clone marker.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	using GrapeCity.DataVisualization.Chart;
	public class _BorderRadiusValueOption : _Option, IBorderRadiusValueOption
	{
		/// <summary>
		/// The Validator attribute carries the same leading arguments (false, 0, null) as the
		/// validator built in the setter below; changing one without the other lets the two checks
		/// disagree.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), false, true, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, null)]
		public IValueOption topLeft
		{
			get
			{
				return _topLeft;
			}
			set
			{
				// validate receives an empty name and this option as owner; its return value
				// replaces value, so the comparison and assignment use the validated result.
				value = (new _ValueOptionWithPixelPercentageValidator(false, 0, null, false, false, false)).validate(value, "", this);
				// The inequality check only guards an assignment, so the setter has no effect
				// beyond storing the validated value.
				if (_topLeft != value)
				{
					_topLeft = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), false, true, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, null)]
		public IValueOption topRight
		{
			get
			{
				return _topRight;
			}
			set
			{
				// Same validation as topLeft; each corner is stored independently and none is
				// derived from another.
				value = (new _ValueOptionWithPixelPercentageValidator(false, 0, null, false, false, false)).validate(value, "", this);
				if (_topRight != value)
				{
					_topRight = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), false, true, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, null)]
		public IValueOption bottomRight
		{
			get
			{
				return _bottomRight;
			}
			set
			{
				value = (new _ValueOptionWithPixelPercentageValidator(false, 0, null, false, false, false)).validate(value, "", this);
				if (_bottomRight != value)
				{
					_bottomRight = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringPixelPercentageValueOptionConverter), false, true, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberPixelPercentageValueOptionConverter), false, 0, null, true, false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectValueOptionConverter), false)]
		[Validator(typeof(_ValueOptionWithPixelPercentageValidator), false, 0, null)]
		public IValueOption bottomLeft
		{
			get
			{
				return _bottomLeft;
			}
			set
			{
				value = (new _ValueOptionWithPixelPercentageValidator(false, 0, null, false, false, false)).validate(value, "", this);
				if (_bottomLeft != value)
				{
					_bottomLeft = value;
				}
			}
		}

		public _BorderRadiusValueOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_topLeft = null;
			_topRight = null;
			_bottomRight = null;
			_bottomLeft = null;
			// Parsing runs last so the null resets above do not overwrite what it sets.
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		public IBorderRadiusValueOption clone()
		{
			_BorderRadiusValueOption newOption = new _BorderRadiusValueOption(null, _strictMode);
			newOption._setOption(option());
			// Fields are assigned directly, bypassing setter validation, so the copies are stored
			// exactly as the clone marker returns them.
			newOption._topLeft = _topLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(_topLeft);
			newOption._topRight = _topRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(_topRight);
			newOption._bottomLeft = _bottomLeft == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(_bottomLeft);
			newOption._bottomRight = _bottomRight == null ? null : _ValueOptionCloneMarker._valueOptionCloneMarker._cloneOf(_bottomRight);
			return newOption;
		}

		private IValueOption _topLeft;
		private IValueOption _topRight;
		private IValueOption _bottomRight;
		private IValueOption _bottomLeft;
	}
}
