/*
 * Chains several functions into one, applying them right to left, and keeps an Expression set from
 * outside for display.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CompositeFunction : IFunction
    {
        private readonly List<IFunction> _functions;
        private Expression _expression = null;

        public string type()
        {
            return "ci";
        }

        public _CompositeFunction(List<IFunction> functions)
        {
            // Copies the list, so later changes to the caller's list do not change the chain.
            this._functions = new List<IFunction>(functions);
        }

        public double? y(double? x)
        {
            // A null or NaN input, or an empty chain, gives null.
            if (x == null || double.IsNaN(x.Value) || this._functions.Count == 0)
            {
                return null;
            }
            double? value = x;
            // The last function is applied first, so for [f, g] the result is f(g(x)). A null
            // result from one function is passed on as the next one's input.
            for (int i = this._functions.Count - 1; i >= 0; i--)
            {
                value = this._functions[i].y(value);
            }
            return value;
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
