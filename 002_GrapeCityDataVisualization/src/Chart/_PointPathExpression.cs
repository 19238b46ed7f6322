namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Point path condition "@.name": reads the named property of the point through its adapter.
	/// </summary>
	public class _PointPathExpression : IPointPathExpression
	{
		private readonly IExpressionSyntaxTree _syntaxTree;

		public _PointPathExpression(string condition)
		{
			_syntaxTree = _ExpressionSyntaxTreeFactory._propertyAccess(_ExpressionSyntaxTreeFactory._at(), condition);
		}

		public object _evaluate(IPointPathExpressionAdapter adapter)
		{
			return new _PointPathExpressionEvaluationVisitor(adapter)._visit(_syntaxTree);
		}
	}
}
