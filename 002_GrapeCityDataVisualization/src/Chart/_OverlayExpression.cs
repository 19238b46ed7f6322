/*
 * Wraps an overlay expression written as an equals sign followed by a plain decimal number, and
 * keeps the text after the sign. The constructor is protected, so outside callers go through
 * _from, which returns null for null or non-matching text.
 */
using static GrapeCity.DataVisualization.Chart._Constants;
using static GrapeCity.DataVisualization.Chart._Utility;
using GrapeCity.DataVisualization.Chart;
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
                // Example: "=1.5" yields a syntaxExpression of "1.5".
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
            var str = expression;
            // Matches "=12", "=1.5", "=.5" and "=12.", but not "=1e3", "=-1" or "12".
            var reg = new GrapeCity.DataVisualization.TypeScript.RegExp("^=\\d*\\.{0,1}\\d*$", "");
            var is1 = reg.test(str);
            return is1;
        }

        private readonly string _syntaxExpression;

        public string syntaxExpression
        {
            get { return _syntaxExpression; }
        }

        protected _OverlayExpression(string expression)
        {
            this._syntaxExpression = expression;
        }
    }
}
