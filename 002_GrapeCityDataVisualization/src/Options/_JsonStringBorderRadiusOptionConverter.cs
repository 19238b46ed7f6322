/*
 * Reads a border-radius string into an IBorderRadiusOption with horizontal and vertical parts.
 * _canConvert admits a string only when it is non-empty and the context's strict mode has a value,
 * and then defers to the base pattern match. _fromJson splits the text into pieces. One piece
 * fills both parts, and two pieces fill the horizontal part from the first and the vertical part
 * from the second. Any other count yields null.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
	public class _JsonStringBorderRadiusOptionConverter :
		_BaseJsonStringPatternConverter<IBorderRadiusOption>
	{
		/// <summary>
		/// The pattern requires two named groups, leftRight then topBottom, each a number with an
		/// optional % or px unit or an optionally negative inf, separated by whitespace or a comma.
		/// </summary>
		public _JsonStringBorderRadiusOptionConverter(bool strictMode) : base(
			strictMode,
			@"^(?<leftRight>-?inf|[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?(%|px)?([ \t]+-?inf|[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?(%|px)?)?)([ \t]+|[,]|[ \t]+[,] )(?<topBottom>-?inf|[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?(%|px)?([ \t]+-?inf|[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?(%|px)?)?)$",
			false
		)
		{

		}
		public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
		{
			if (json.isString())
			{
				// A null strict mode rejects every string before the pattern is consulted.
				if (!context._strictMode.HasValue)
				{
					return false;
				}
				if (_Utility._isNullOrEmptyString(json.toString()))
				{
					return false;
				}
				return base._canConvert(json, context);
			}
			return false;
		}

		public override IBorderRadiusOption _fromJson(JsonElement json, IJsonDeserializerContext context)
		{
			var stringValue = json.toString();
			if (_Utility._isNullOrEmptyString(stringValue))
			{
				return null;
			}
			// The number of pieces from this split selects the branch below: one piece, two
			// pieces, or any other count.
			var strvalues = stringValue.split(@"[\s,]+");
			if (strvalues.Count == 1)
			{
				var value = strvalues.get(0);
				// With a single piece, the same text is parsed twice, so the horizontal and
				// vertical radii get equal but separate objects.
				var leftRight = (!_Utility._isNullOrEmptyString(value)) ? value._parseString() : null;
				var topBottom = (!_Utility._isNullOrEmptyString(value)) ? value._parseString() : null;

				var borderRadiusOption = new _BorderRadiusOption(null, context._strictMode);

				if (leftRight != null)
				{
					var horizontalRadius = new _BorderRadiusValueOption(null, context._strictMode);

					// Entries 0 to 3 of the parsed list map to topLeft, topRight, bottomLeft and
					// bottomRight; a null entry leaves that corner unassigned.
					if (leftRight.get(0) != null)
					{
						horizontalRadius.topLeft = leftRight.get(0);
					}
					if (leftRight.get(1) != null)
					{
						horizontalRadius.topRight = leftRight.get(1);
					}
					if (leftRight.get(2) != null)
					{
						horizontalRadius.bottomLeft = leftRight.get(2);
					}
					if (leftRight.get(3) != null)
					{
						horizontalRadius.bottomRight = leftRight.get(3);
					}

					borderRadiusOption.horizontalRadius = horizontalRadius;
				}

				if (topBottom != null)
				{
					var verticalRadius = new _BorderRadiusValueOption(null, context._strictMode);

					if (topBottom.get(0) != null)
					{
						verticalRadius.topLeft = topBottom.get(0);
					}
					if (topBottom.get(1) != null)
					{
						verticalRadius.topRight = topBottom.get(1);
					}
					if (topBottom.get(2) != null)
					{
						verticalRadius.bottomLeft = topBottom.get(2);
					}
					if (topBottom.get(3) != null)
					{
						verticalRadius.bottomRight = topBottom.get(3);
					}

					borderRadiusOption.verticalRadius = verticalRadius;
				}

				return borderRadiusOption;
			}
			else if (strvalues.Count == 2)
			{
				var leftRightValue = strvalues.get(0);
				var topBottomValue = strvalues.get(1);
				// An empty piece skips its part, leaving that radius property unset on the
				// returned option.
				var leftRight = (!_Utility._isNullOrEmptyString(leftRightValue)) ? leftRightValue._parseString() : null;
				var topBottom = (!_Utility._isNullOrEmptyString(topBottomValue)) ? topBottomValue._parseString() : null;

				var borderRadiusOption = new _BorderRadiusOption(null, context._strictMode);

				if (leftRight != null)
				{
					var horizontalRadius = new _BorderRadiusValueOption(null, context._strictMode);

					if (leftRight.get(0) != null)
					{
						horizontalRadius.topLeft = leftRight.get(0);
					}
					if (leftRight.get(1) != null)
					{
						horizontalRadius.topRight = leftRight.get(1);
					}
					if (leftRight.get(2) != null)
					{
						horizontalRadius.bottomLeft = leftRight.get(2);
					}
					if (leftRight.get(3) != null)
					{
						horizontalRadius.bottomRight = leftRight.get(3);
					}

					borderRadiusOption.horizontalRadius = horizontalRadius;
				}

				if (topBottom != null)
				{
					var verticalRadius = new _BorderRadiusValueOption(null, context._strictMode);

					if (topBottom.get(0) != null)
					{
						verticalRadius.topLeft = topBottom.get(0);
					}
					if (topBottom.get(1) != null)
					{
						verticalRadius.topRight = topBottom.get(1);
					}
					if (topBottom.get(2) != null)
					{
						verticalRadius.bottomLeft = topBottom.get(2);
					}
					if (topBottom.get(3) != null)
					{
						verticalRadius.bottomRight = topBottom.get(3);
					}

					borderRadiusOption.verticalRadius = verticalRadius;
				}

				return borderRadiusOption;
			}

			// Zero pieces, or three or more, give null.
			return null;
		}
	}
}
