/*
 * Wraps a coordinate expression string in an expression object when it names the center or
 * coordinates(x,y); anything else, including null, yields null.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using GrapeCity.DataVisualization.TypeScript;
    
	public class _CoordinateValueExpressionBuilder
	{
		public static readonly _CoordinateValueExpressionBuilder _defaultBuilder = new _CoordinateValueExpressionBuilder();

		public ICoordinateValueExpression _build(string expression)
		{
			if (expression == null)
			{
				return null;
			}

			// Strips an optional ${...} wrapper, so "${center}" is tested as "center".
			var normalized = expression.replace(new RegExp(@"^\s*\${([\s\S]+)}\s*$"), "$1");

			{
				var regExp = new RegExp(@"^(center)|^coordinates\(([\d.]+),([\d.]+)\)$", "");

				if (regExp.test(normalized))
				{
					return new _CoordinateValueExpression(normalized);
				}
			}

			return null;
		}
	}
}
