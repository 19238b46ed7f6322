/*
 * Evaluates a list of functions as one composition and carries a display expression that is set
 * separately and is null until then.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CompositeFunction : IFunction
    {
        private readonly List<IFunction> _functions;
        private Expression _expression;

        public string type()
        {
            return "composite";
        }

        public _CompositeFunction(List<IFunction> functions)
        {
            this._functions = ArrayExtension.slice<IFunction>(functions);
            this._expression = null;
        }

        public double? y(double? x)
        {
            // Missing or NaN input, or an empty list, gives null rather than x.
            if (!x.HasValue
                || Functions.isNaN(x)
                || this._functions.Count == 0)
            {
                return null;
            }

            double? result = x;
            // Applies the functions from the end of the list to the start, so for [f, g] the
            // result is f(g(x)); an intermediate null is handed to the next function as is.
            for (int i = this._functions.Count - 1; i >= 0; i--)
            {
                result = this._functions[i].y(result);
            }

            return result;
        }

        public void setExpression(Expression expression)
        {
            this._expression = expression;
        }

        public Expression expression()
        {
            return this._expression;
        }
    }
}
