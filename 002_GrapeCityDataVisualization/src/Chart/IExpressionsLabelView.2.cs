/*
 * Declares a translatable label view that holds expressions and is laid out from a render, a line
 * of points and x and y value lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IExpressionsLabelView : ISupportTranslateLabelView
	{
		List<Expression> expressions { get; }

		void _layout(IRender render, List<IPoint> line, List<double> xs, List<double> ys);
	}
}
