/*
 * Builds Excel formula segments for the segment builder collection, sharing the default Excel
 * syntax engine; the single builder instance is created lazily.
 */
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExcelTemplateSegmentBuilder : ITemplateSegmentBuilder, IQueryInterface
	{
		private readonly _ExcelSyntaxEngine _syntaxEngine = _ExcelSyntaxEngine._defaultSyntaxEngine();

		private static _ExcelTemplateSegmentBuilder _instance;

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _ExcelTemplateSegmentBuilder _defaultTemplateSegmentBuilder()
		{
			if (_instance == null)
			{
				_instance = new _ExcelTemplateSegmentBuilder();
			}
			return _instance;
		}

		public ITemplateSegment buildTemplateSegment(string segmentExpression, string format = null)
		{
			// Null or empty text, or text the engine does not parse as a formula, yields null so
			// that the collection can try another builder.
			if (segmentExpression != null && segmentExpression.Length > 0)
			{
				ISyntaxExpression expression = this._syntaxEngine.parse(segmentExpression);
				if (expression != null)
				{
					return new ExcelTemplateSegment(expression, this._syntaxEngine, format);
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Answers only to the exact name "ExcelTemplateSegmentBuilder".
			if (name == "ExcelTemplateSegmentBuilder")
			{
				return this;
			}
			return null;
		}
	}
}
