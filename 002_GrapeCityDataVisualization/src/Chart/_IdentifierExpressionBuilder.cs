/*
 * Shares one lazily made builder that turns text into identifier expressions, or returns null for
 * text that does not qualify.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;
namespace GrapeCity.DataVisualization.Chart {
	public class _IdentifierExpressionBuilder:IIdentifierExpressionBuilder {
		static _IdentifierExpressionBuilder _instance;
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _IdentifierExpressionBuilder _defaultBuilder() {
			if (_instance==null) {
				_instance=new _IdentifierExpressionBuilder();
			}
			return _instance;
		}

		public IIdentifierExpression build(string expression) {
			if (expression==null) {
				return null;
			}
			if (expression!="%") {
				// Apart from a lone "%", text needs four or more characters and a "%." start:
				// "%.a" is rejected, "%.ab" passes.
				if (expression.Length<=3||expression.substring(0,2)!="%.") {
					return null;
				}
			}
			return new _IdentifierExpression(expression);
		}
	}
}
