/*
 * Parses one expression string into a list of point path expressions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointPointPathExpressionBuilder
    {
        List<IDataPointPointPathExpression> _build(string expression);
    }
}
