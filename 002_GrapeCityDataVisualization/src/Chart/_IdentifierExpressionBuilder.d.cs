/*
 * Lazily creates one shared builder and recognises identifier expressions: the exact string
 * "Identifier" or one starting with "Identifier(" becomes an _IdentifierExpression; null or
 * anything else gives null.
 */
using Linq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _IdentifierExpressionBuilder : IIdentifierExpressionBuilder
	{
		private static _IdentifierExpressionBuilder _builder;
		/// <summary>
		/// Synchronized locks the method, so concurrent first calls create only one instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _IdentifierExpressionBuilder _defaultBuilder()
		{
				if (_IdentifierExpressionBuilder._builder == null)
				{
						_IdentifierExpressionBuilder._builder = new _IdentifierExpressionBuilder();
				}

				return _IdentifierExpressionBuilder._builder;
		}

		public IIdentifierExpression build(string expression)
		{
			if (expression == null)
			{
				return null;
			}

			// The length check lets substring run safely, and it also means "Identifier(" on its
			// own, 11 characters long, is rejected; at least one character must follow the
			// parenthesis.
			if (expression == "Identifier" || (expression.Length > 11 && expression.substring(0, 11) == "Identifier("))
			{
				return new _IdentifierExpression(expression);
			}

			return null;
		}
	}
}
