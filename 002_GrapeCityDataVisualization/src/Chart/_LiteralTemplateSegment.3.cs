/*
 * Plain text segment. The stored text is returned through
 * _EscapedCharacterStringUtility._normalize, the proxy and plugin arguments are ignored, and its
 * format is always null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LiteralTemplateSegment : ITemplateSegment
	{
		private readonly string _format;

		private readonly ISyntaxExpression _syntaxExpression;

		public ISyntaxExpression syntaxExpression
		{
			get
			{
				return this._syntaxExpression;
			}
		}

		public string format
		{
			get
			{
				return this._format;
			}
		}

		public _LiteralTemplateSegment(string text)
		{
			// The text is kept in a syntax expression so that it is exposed through the same
			// property as parsed segments.
			this._syntaxExpression = new _SyntaxExpression(text);
			this._format = null;
		}

		public string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
		{
			return _EscapedCharacterStringUtility._normalize(this.syntaxExpression.syntaxExpression);
		}
	}
}
