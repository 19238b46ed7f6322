/*
 * Builds token segments for the segment builder collection, sharing the default token syntax
 * engine; the single builder instance is created lazily under a type-level lock.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _TokenTemplateSegmentBuilder : ITemplateSegmentBuilder, IQueryInterface
	{
		private readonly _TokenSyntaxEngine _syntaxEngine = _TokenSyntaxEngine._defaultSyntaxEngine();

		private static _TokenTemplateSegmentBuilder _instance;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _TokenTemplateSegmentBuilder _defaultTemplateSegmentBuilder()
		{
			if (_instance == null)
			{
				_instance = new _TokenTemplateSegmentBuilder();
			}
			return _instance;
		}


		public ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null)
		{
			// Null or empty text, or text the token engine does not parse, gives null so that the
			// collection can move on to the next builder.
			if (segmentExpression != null && segmentExpression.Length > 0)
			{
				ITokenSyntaxExpression expression = this._syntaxEngine.parse(segmentExpression);
				if (expression != null)
				{
					return new TokenTemplateSegment(expression, this._syntaxEngine, format);
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Matches only the exact name "TokenTemplateSegmentBuilder".
			if (name == "TokenTemplateSegmentBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
