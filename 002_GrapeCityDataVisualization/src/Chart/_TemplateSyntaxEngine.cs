/*
 * Parses template strings into lists of segments and evaluates them back into text. parse first
 * tries to read the whole string as one interpolation, then scans for embedded interpolations
 * among literal text, and otherwise keeps the string as a single literal. Each interpolation
 * becomes a segment through the default built-in segment builders. evaluate asks every segment for
 * its text and concatenates the results. One shared engine instance is handed out by
 * _defaultSyntaxEngine.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TemplateSyntaxEngine : ISyntaxEngine<ITemplateSyntaxExpression, ITemplateProxy, string>
    {
		private static _TemplateSyntaxEngine _instance;

		/// <summary>
		/// Gets default syntax engine of template.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _TemplateSyntaxEngine _defaultSyntaxEngine()

		{
			if (_instance == null)
			{
				// create default instance.
				_instance = new _TemplateSyntaxEngine();
			}

			return _instance;
		}

		/// <summary>
		/// Evaluate template syntax expression.
		/// </summary>
		public string evaluate(ITemplateSyntaxExpression syntaxEpression, ITemplateProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            if (syntaxEpression == null)
            {
                return null;
            }

			// Segments are evaluated in list order and joined with an empty separator. For
			// example, a literal "Total: " followed by a segment producing "42" yields "Total:
			// 42".
			return ArrayExtension.join(
				ArrayExtension.map<string, ITemplateSegment>(syntaxEpression.segments,
					segment => segment.evaluate(proxy, pluginOptions, pluginCollection)),
				"");

		}

        public ITemplateSyntaxExpression parse(string expression)
        {
            if (expression == null)
                return null;

            var literal = ParseInterpolation(expression);
            if (literal != null)
            {
                return new _TemplateSyntaxExpression(expression, new List<ITemplateSegment> { literal });
            }

            // ParseTemplateSegment returns an empty list only when its preprocessed text is empty.
            // That is the case that reaches the single-literal fallback below.
            var segments = ParseTemplateSegment(expression);
            if (segments.Count > 0)
            {
                return new _TemplateSyntaxExpression(expression, segments);
            }

            var res = new _LiteralTemplateSegment(expression);
            return new _TemplateSyntaxExpression(expression, new List<ITemplateSegment> { res });
        }

        private ITemplateSegment ParseInterpolation(string str)
        {
            string arg = null;
            // When the interpolation pattern matches, only the matched text r[0] is used. A
            // trailing part matched by the instance pattern is cut off, and that part minus its
            // first character becomes the builder argument.
            var r = _RegularExpression._interpolationTemplateSegmentRegExp.exec(str);
            if (r != null)
            {
                var s = r[0];
                var matchr = _RegularExpression._instaceTemplateSegmentRegExp.exec(s);
                if (matchr != null)
                {
                    arg = matchr[0].substring(1);
                    s = s.substring(0, matchr.index);
                }

                str = _EscapedCharacterStringUtility._trim(s);
				return _BuildInTemplateSegmentBuilderCollection._defaultBuildInTemplateSegmentBuilders()._templateSegment(str, arg);
			}

            return null;
        }

        private List<ITemplateSegment> ParseTemplateSegment(string str)
        {
            var segments = new List<ITemplateSegment>();
			// exec keeps its position in lastIndex, so building a fresh instance on every call
			// makes each parse start at the beginning of the string.
			RegExp regExp = new RegExp(_RegularExpression._templateSegmentExecRegExpString, 
										_RegularExpression._templateSegmentExecRegExpFlags);

			RegExpArray match;
            double lastIndex = 0;
            // Brace groups are rewritten before scanning, so match positions and lastIndex refer
            // to the rewritten string, and every literal slice is cut from it.
            str = ParseSegmentHolders(str);
            while ((match = regExp.exec(str)) != null)
            {
                // Text between the end of the previous match and the start of this one becomes a
                // literal segment. A match at position 0 has nothing before it.
                if (match.index != 0)
                {
                    var literalStr = match.index;
                    segments.push(new _LiteralTemplateSegment(str.substring(lastIndex, literalStr)));
                }
                lastIndex = regExp.lastIndex;

                // The first and last characters of the match are dropped before unescaping, which
                // leaves the inside of the interpolation.
                var interpolationStr = ParseEscapedCharacter(match[0].substring(1, match[0].Length - 1));
                string arg = null;
                // An indexed suffix is split off the same way as in ParseInterpolation. Its text
                // after the first character becomes the argument, and what precedes it becomes the
                // segment name.
                var r = _RegularExpression._indexedInterpolationTemplateSegmentRegExp.exec(interpolationStr);
                if (r != null)
                {
                    arg = r[0].substring(1);
                    interpolationStr = interpolationStr.substring(0, r.index);
                }
                interpolationStr = _EscapedCharacterStringUtility._trim(interpolationStr);
                var segment = _BuildInTemplateSegmentBuilderCollection._defaultBuildInTemplateSegmentBuilders()._templateSegment(interpolationStr, arg);
                segments.push(segment);
            }
            // Any text after the last match, or the whole string when nothing matched, becomes a
            // final literal after unescaping.
            if (lastIndex != str.Length)
            {
                segments.push(new _LiteralTemplateSegment(ParseEscapedCharacter(str.substring(lastIndex))));
            }

            return segments;
        }

		private string ParseSegmentHolders(string strs)
        {
			var regExp = new RegExp(_RegularExpression._templateBraceGroupReplaceRegExpString,
				_RegularExpression._templateBraceGroupReplaceRegExpFlags);
			var str = StringExtension.replace(strs, regExp, _RegularExpression._templateBraceGroupReplaceString);

			regExp = new RegExp(_RegularExpression._templateBraceReplaceRegExpString,
				_RegularExpression._templateBraceReplaceRegExpFlags);
			return StringExtension.replace(str, regExp, _RegularExpression._templateBraceReplaceString);
        }

		/// <summary>
		/// The escaped-pattern replacement runs first, and the unescaped-pattern replacement then
		/// runs on its output, so the two passes always apply in that order.
		/// </summary>
		private string ParseEscapedCharacter(string str)
		{
			var regExp = new RegExp(_RegularExpression._escapedRegExpString,
				_RegularExpression._escapedRegExpFlags);
			var text = StringExtension.replace(str, regExp,  _RegularExpression._escapedReplaceString);

			regExp = new RegExp(_RegularExpression._unescapedRegExpString,
				_RegularExpression._unescapedRegExpFlags);
			return StringExtension.replace(text, regExp, _RegularExpression._unescapedReplaceString);
		}
    }

	/// <summary>
	/// Pairs the source expression with the parsed segments that evaluate consumes.
	/// </summary>
	internal class _TemplateSyntaxExpression : _SyntaxExpression, ITemplateSyntaxExpression
    {
        private List<ITemplateSegment> _segments;

        public _TemplateSyntaxExpression(string expression, List<ITemplateSegment> segments) : base(expression)
        {
            this.segments = segments;
        }

        public List<ITemplateSegment> segments
        {
            get { return _segments; }
            private set { _segments = value; }
        }
    }
}
