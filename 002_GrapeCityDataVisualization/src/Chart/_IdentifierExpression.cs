/*
 * An identifier expression whose identifier is its whole expression text, unchanged.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class _IdentifierExpression:_Expression,IIdentifierExpression {
		public _IdentifierExpression(string expression):base(expression) {
		}
		public string _identifier {
			get { return _expression;}
		}
	}
}
