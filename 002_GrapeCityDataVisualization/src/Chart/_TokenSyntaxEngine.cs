/*
 * Parses a token expression into a token name, an optional numeric index and a path, and evaluates
 * it by asking the proxy for the value under those three parts. A single shared engine instance
 * comes from _defaultSyntaxEngine. parse returns null when the input is null or when the token
 * pattern does not match.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TokenSyntaxEngine : ISyntaxEngine<ITokenSyntaxExpression, ITokenProxy, IValue>


	{
		private static _TokenSyntaxEngine _instance;

		/// <summary>
		/// Gets default syntax engine of token.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _TokenSyntaxEngine _defaultSyntaxEngine()

		{
			if (_instance == null)
			{
				// create default instance.
				_instance = new _TokenSyntaxEngine();
			}

			return _instance;
		}

		/// <summary>
		/// Evaluate token syntax expression.
		/// </summary>
		public IValue evaluate(ITokenSyntaxExpression syntaxExpression, ITokenProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            if (syntaxExpression == null)
            {
                return null;
            }

			var tsExpression = syntaxExpression;
			return proxy.getTokenValue(tsExpression.token, tsExpression.path, tsExpression.index);
		}

		public ITokenSyntaxExpression parse(string segmentExpression)
		{
			if (segmentExpression == null)
			{
				return null;
			}

			// The empty flag string makes the pattern non-global, so exec searches from the start
			// of the expression each time.
			RegExp regExp = new RegExp(_RegularExpression._tokenSegmentRegExpString, "");
			var inMatch = regExp.exec(segmentExpression);
			if (inMatch != null)
			{
				var token = _EscapedCharacterStringUtility._trim(inMatch[1]);
				token = _EscapedCharacterStringUtility._normalize(token);
				// The index comes from capture group 19, parsed in base 10. It stays null when
				// that group did not take part in the match.
				var index = inMatch[19] == null ? (double?)null : Functions.parseInt(inMatch[19], 10);

				string path = null;
				// Group 24 is read through ArrayExtension.get. When present, it is trimmed, then
				// its first character is skipped and the rest is trimmed and normalized. A missing
				// group leaves the path as an empty string rather than null.
				if (ArrayExtension.get(inMatch, 24) != null)
				{
					path = _EscapedCharacterStringUtility._trim(ArrayExtension.get(inMatch, 24));

					if (path != "")
					{
						// skip the leading character
						path =
							_EscapedCharacterStringUtility._trim(StringExtension.substring(path, 1));
						path = _EscapedCharacterStringUtility._normalize(path);
					}
				}

				if (path == null) path = "";

				return new _TokenSyntaxExpression(segmentExpression, token, path, index);
			}

			return null;
		}
	}
}
