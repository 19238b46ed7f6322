/*
 * Turns a coordinate expression back into a coordinate value by matching its text against the same
 * center-or-coordinates pattern the expression builder tests, returning null for a null expression
 * or text that does not match.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;

	public class _CoordinateValueBuilder
	{
        private readonly ICoordinateValueExpression _expression;

        public _CoordinateValueBuilder(ICoordinateValueExpression expression)
        {
            _expression = expression;
        }

        public ICoordinateValue _build()
        {
            if (_expression != null)
            {
                var value = _expression._expression;

                RegExpArray matchResult = null;
                {
                    var regExp = new RegExp(@"^(center)|^coordinates\(([\d.]+),([\d.]+)\)$", "");
                    matchResult = regExp.exec(value);
                }

                if (matchResult != null)
                {
                    // Group 1 is filled only by the center alternative; otherwise groups 2 and 3
                    // hold the two numbers.
                    var isCenter = matchResult[1] != null;

                    if (isCenter)
                    {
                        return new _CoordinateValue(true, default(double), default(double));
                    }

                    // For "coordinates(1.5,2)" this gives x 1.5 and y 2; negative numbers never
                    // match the pattern.
                    var x = Functions.parseFloat(matchResult[2]);
                    var y = Functions.parseFloat(matchResult[3]);

                    return new _CoordinateValue(false, x, y);
                }
            }

            return null;
        }
	}
}
