/*
 * Parses a point path expression into a list of index, slice and wildcard steps. Condition groups
 * "?(...)" are first swapped for numbered placeholders so their contents cannot be split, comma
 * separators are removed, and the remaining text is scanned token by token with a global regex.
 * Each token has its placeholders restored and is classified; any gap between tokens, an
 * unrecognised token, or text left after the last token makes the whole result null.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Infrastructure;

namespace GrapeCity.DataVisualization.Chart
{
	public class _DataPointPointPathExpressionBuilder : IDataPointPointPathExpressionBuilder
	{
		/// <summary>
		/// A null expression gives null.
		/// </summary>
		public List<IDataPointPointPathExpression>? _build(string? expression)
		{
			if (expression == null)
			{
				return default;
			}
			string replacedString = default;
			List<string> conditionExpressions = new List<string>();
			// push returns the new length, so minus 1 is the slot just filled: the first "?(a)"
			// becomes "__condition__0;" and conditionExpressions[0] is "a".
			replacedString = expression.replace(new RegExp(@"\?\((.*?)\)", "g"), (match, condition, rest) => {
				if (condition != null && condition != "")
				{
					return @"__condition__" + (conditionExpressions.push(condition) - 1).ToString() + @";";
				}
				return @"__condition__" + (conditionExpressions.push(@"\?" + rest) - 1).ToString() + @";";
			});
			// Commas and the whitespace around them are dropped so consecutive tokens sit directly
			// next to each other.
			replacedString = replacedString.replace(new RegExp(@"\s*,\s*", "g"), "");
			if (new RegExp(@"[^0-9a-z_:;@*-?]").test(replacedString))
			{
				List<IDataPointPointPathExpression> arrayExpression = new List<IDataPointPointPathExpression>();
				RegExp pathRegex = new RegExp(@"[*-]|([0-9]+(:-?[0-9]+)?(:-?[1-9][0-9]*|:)?)|@[0-9]+", "g");
				// End of the text consumed so far; the global regex resumes from its own
				// lastIndex, so a match starting anywhere but pos means characters were skipped.
				double pos = 0;
				while (pathRegex.exec(replacedString) is var pathMatchResult && pathMatchResult != null)
				{
					if (pathMatchResult.index != pos)
					{
						return default;
					}
					var path = pathMatchResult.get(1)!;
					// Puts each placeholder's original condition text back into the token, looked
					// up by its number.
					path = path.replace(new RegExp(@"__condition__([0-9]+?);", "g"), (str, index) =>  {
						return conditionExpressions.get(Functions.parseFloat(index))!;
					});
					// Index is tested before slice and slice before wildcard, so the first form
					// that fits decides the step type.
					if (this._isIndexPath(path))
					{
						if (new RegExp(@"@([0-9]+)").exec(path) is var indexMatchResult && indexMatchResult != null)
						{
							if (indexMatchResult.get(1) is var indexStr && indexStr != null)
							{
								if (indexStr != "")
								{
									arrayExpression.push(new _DataPointPointPathIndexExpression(Functions.parseFloat(indexStr)));
								}
							}
						}
					}
					else if (this._isSlicePath(path))
					{
						// A slice needs three colon-separated parts; a part that comes back empty
						// stays null.
						if (new RegExp(@"([0-9-]+):([0-9-]+):([0-9-]+)").exec(path) is var sliceMatchResult && sliceMatchResult != null)
						{
							double? start = default;
							double? end = default;
							double? step = default;
							if (sliceMatchResult.get(1) is var startStr && startStr != null)
							{
								if (startStr != "")
								{
									start = Functions.parseFloat(startStr);
								}
							}
							if (sliceMatchResult.get(2) is var endStr && endStr != null)
							{
								if (endStr != "")
								{
									end = Functions.parseFloat(endStr);
								}
							}
							if (sliceMatchResult.get(3) is var stepStr && stepStr != null)
							{
								if (stepStr != "")
								{
									step = Functions.parseFloat(stepStr);
								}
							}
							arrayExpression.push(new _DataPointPointPathSliceExpression(start, end, step));
						}
					}
					else if (this._isWildcardPath(path))
					{
						if (new RegExp(@"(\*)").exec(path) is var wildcardMatchResult && wildcardMatchResult != null)
						{
							if (wildcardMatchResult.get(1) is var wildcard && wildcard != null)
							{
								if (wildcard != "")
								{
									arrayExpression.push(new _DataPointPointPathConditionalExpression(wildcard));
								}
							}
						}
					}
					else
					{
						return default;
					}
					// Advances by the whole match length so the next token must start right after
					// this one.
					pos += pathMatchResult.get(0)!.Length;
				}
				// Rejects trailing text that no token covered.
				if (pos != replacedString.Length)
				{
					return default;
				}
				return arrayExpression;
			}
			return default;
		}

		/// <summary>
		/// Null or empty path is never an index; otherwise it must be exactly "@" followed by
		/// digits.
		/// </summary>
		private bool _isIndexPath(string? path)
		{
			if (path != null)
			{
				if (path != "")
				{
					return new RegExp(@"^@([0-9]+)$").test(path);
				}
			}
			return default;
		}

		/// <summary>
		/// Null or empty path is never a slice; the pattern is unanchored, so it may appear
		/// anywhere in the path.
		/// </summary>
		private bool _isSlicePath(string? path)
		{
			if (path != null)
			{
				if (path != "")
				{
					return new RegExp(@"([0-9-]+):([0-9-]+):([0-9-]+)").test(path);
				}
			}
			return default;
		}

		/// <summary>
		/// Null or empty path is never a wildcard; any "*" in the path counts.
		/// </summary>
		private bool _isWildcardPath(string? path)
		{
			if (path != null)
			{
				if (path != "")
				{
					return new RegExp(@"(\*)").test(path);
				}
			}
			return default;
		}

		/// <summary>
		/// Shared instance; the builder holds no state between calls, since each call creates its
		/// own lists and regexes.
		/// </summary>
		public static readonly _DataPointPointPathExpressionBuilder _defaultBuilder = new _DataPointPointPathExpressionBuilder();
	}
}
