/*
 * Holds one R squared value and renders it as the expression R² = value, returning null from
 * expression() when the value is missing instead of building an expression.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RSquare
    {
        private System.Double? rSquareValue;
        public _RSquare(System.Double? rSqaure) => this.rSquareValue = rSqaure;
        public System.Double? value() => this.rSquareValue;
        public Expression expression()
        {
            if (this.rSquareValue != null)
            {
                var dt =(Expression._var("R").raise(Expression._multiplyNum(2, 0, true)));
                dt.append(Expression._eq()).append(Expression._multiplyNum(this.rSquareValue.Value, 1, false));
                return dt;
            }
            ;
            return null;
        }
    }
}
