// Copies kept out of the build, moved unchanged from IRuleExpression.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Common.Expressions;
using System.Dynamic;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IRuleExpressionBuilder
    {
        IRuleExpression build(string expression);
    }
}
