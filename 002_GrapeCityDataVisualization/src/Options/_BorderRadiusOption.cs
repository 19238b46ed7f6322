/*
 * Pairs a horizontal and a vertical border-radius value, each an IBorderRadiusValueOption that may
 * be null. The constructor resets both fields and, when a JSON element is supplied, passes itself,
 * the element and the strict mode to JsonOption.to; the base constructor gets null instead of the
 * element. clone keeps the strict mode and base option, then copies each non-null radius through
 * the shared clone maker, so the copy shares no radius object with the original.
 */
using System.Text.Json;
namespace GrapeCity.DataVisualization.Options
{
	using GrapeCity.DataVisualization.Chart;
	public class _BorderRadiusOption : _Option, IBorderRadiusOption
	{
		/// <summary>
		/// Four deserializer converters are attached to this property; which one is chosen for a
		/// given JSON value is left to the code that reads these attributes.
		/// </summary>
		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberBorderRadiusValueOptionConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringBorderRadiusValueOptionConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusValueOption")]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		public IBorderRadiusValueOption horizontalRadius
		{
			get
			{
				return _horizontalRadius;
			}
			set
			{
				if (_horizontalRadius != value)
				{
					_horizontalRadius = value;
				}
			}
		}

		[_JsonDeserializerConverterAttribute(typeof(_JsonNumberBorderRadiusValueOptionConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonStringBorderRadiusValueOptionConverter), false)]
		[_JsonDeserializerConverterAttribute(typeof(_JsonObjectOptionConverter), false, "_BorderRadiusValueOption")]
		[_JsonDeserializerConverterAttribute(typeof(_JsonNullConverter), false)]
		public IBorderRadiusValueOption verticalRadius
		{
			get
			{
				return _verticalRadius;
			}
			set
			{
				if (_verticalRadius != value)
				{
					_verticalRadius = value;
				}
			}
		}

		public _BorderRadiusOption(JsonElement? option = null, bool? strictMode = null) : base(null, strictMode)
		{
			_horizontalRadius = null;
			_verticalRadius = null;
			// Parsing runs after the resets so the values it sets are kept.
			if (option.HasValue)
			{
				JsonOption.to(this, option, strictMode);
			}
		}

		public IBorderRadiusOption clone()
		{
			_BorderRadiusOption newOption = new _BorderRadiusOption(null, _strictMode);
			newOption._setOption(option());
			// Null radii stay null rather than being passed to the clone maker.
			newOption._horizontalRadius = _horizontalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(_horizontalRadius);
			newOption._verticalRadius = _verticalRadius == null ? null : _BorderRadiusValueOptionCloneMaker._borderRadiusValueOptionCloneMaker._cloneOf(_verticalRadius);
			return newOption;
		}

		private IBorderRadiusValueOption _horizontalRadius;
		private IBorderRadiusValueOption _verticalRadius;
	}
}
