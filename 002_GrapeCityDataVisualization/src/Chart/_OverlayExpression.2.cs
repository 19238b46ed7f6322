/*
 * Turns formula-style strings into overlay expressions. Only text that starts with = is accepted,
 * and the stored syntax expression is that text without the leading =. Any other input, including
 * null, gives null. The protected constructor means code outside subclasses must use _from.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayExpression : ISyntaxExpression
    {
        public static _OverlayExpression _from(string expression)
        {
            if (expression == null)
            {
                return null;
            }

            if (_isExcelExpression(expression))
            {
                // Example: =A1+B1 is stored as A1+B1.
                return new _OverlayExpression(expression.substring(1));
            }

            return null;
        }

        public static bool _isExcelExpression(string expression)
        {
            if (expression == null)
            {
                return false;
            }

            string value = expression;
            RegExp reg = new RegExp("^=.*", "");
            return reg.test(value);
        }

        readonly string _syntaxExpression;

        public string syntaxExpression
        {
            get
            {
                return this._syntaxExpression;
            }
        }

        protected _OverlayExpression(string expression)
        {
            this._syntaxExpression = expression;
        }
    }
}
