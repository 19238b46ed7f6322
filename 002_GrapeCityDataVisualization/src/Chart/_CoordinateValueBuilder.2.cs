/*
 * Parses an expression's text into a coordinate value, matching it against either a "center"
 * keyword or a "coordinates(x,y)" form with unsigned decimal numbers. A null expression, or text
 * that fits neither form, gives default.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CoordinateValueBuilder
	{

		/// <summary>
		/// The expression read on each _build call.
		/// </summary>
		private readonly ICoordinateValueExpression a;
		public _CoordinateValueBuilder(ICoordinateValueExpression expression)
		{
			this.a = expression;
		}

		public ICoordinateValue _build()
		{
			string expr = default;
			RegExpArray? groups = default;
			double x = default;
			double y = default;
			if (this.a != null)
			{
				expr = this.a._expression;
				groups = new RegExp(@"^center|(^coordinates\(([\d.]+),([\d.]+)\)$)", "").exec(expr);
				if (groups == null)
				{
					return default;
				}
				if (groups.get(1) != default)
				{
					return new _CoordinateValue(true, 0, 0);
				}
				x = Functions.parseFloat(groups.get(2));
				y = Functions.parseFloat(groups.get(3));
				return new _CoordinateValue(false, x, y);
			}
			return default;
		}
	}
}
