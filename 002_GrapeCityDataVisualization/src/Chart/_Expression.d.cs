/*
 * Stores an expression string as given; the identifier subclass exposes that same string as its
 * identifier, with no parsing or checking.
 */
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
	public class _Expression : IExpression
	{
		public _Expression(string expression)
		{
			this._expression = expression;
		}

		// implements IExpression
		public string _expression { get; private set; }
	}

	public class _IdentifierExpression : _Expression, IIdentifierExpression
	{
		public _IdentifierExpression(string expression) : base(expression)
		{
		}

		// implements IIdentifierExpression
		public string _identifier { get { return this._expression; } }
	}
}
