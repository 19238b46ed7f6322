/*
 * Label view supporting translation that shows a list of expressions, laid out from a line of
 * points plus separate x and y coordinate lists.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IExpressionsLabelView : ISupportTranslateLabelView, ILabelView, IView, IQueryInterface, IViewWithHitTest
    {
        List<Expression> expressions { get; }
        void _layout(IRender render,
            List<IPoint> line,
            List<double> xs,
            List<double> ys);
    }
}
