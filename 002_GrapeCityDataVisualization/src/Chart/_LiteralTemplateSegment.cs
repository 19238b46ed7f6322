/*
 * Represents a plain-text piece of a template that has no format. Evaluating it only passes the
 * stored text through _EscapedCharacterStringUtility._normalize.
 */
using System.Collections.Generic;
 
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LiteralTemplateSegment : ITemplateSegment
    {
        readonly ISyntaxExpression _syntaxExpression;
        readonly string _format;

        public _LiteralTemplateSegment(string text)
        {
            this._syntaxExpression = new _SyntaxExpression(text);
            this._format = null;
        }

        public ISyntaxExpression syntaxExpression { get { return _syntaxExpression; } }
        public string format { get { return _format; } }

        /// <summary>
        /// The proxy, plugin options and plugin collection are ignored; the result depends only on
        /// the text given to the constructor.
        /// </summary>
        public string evaluate(ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            string text = syntaxExpression.syntaxExpression;
            return _EscapedCharacterStringUtility._normalize(text);
        }
    }
}
