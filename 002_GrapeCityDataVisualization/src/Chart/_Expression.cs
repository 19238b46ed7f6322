/*
 * Holds an expression's text, set once at construction and then only read.
 */
namespace GrapeCity.DataVisualization.Chart {
	public class _Expression:IExpression {
		string _text;
		public _Expression(string expression) {
			_expression=expression;
		}
		public string _expression {
			get {
				return _text;
			}
			private set {
				_text=value;
			}
		}
	}
}
