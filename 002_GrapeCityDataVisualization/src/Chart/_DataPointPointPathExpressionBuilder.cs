/*
 * Parses a data-point path string into a list of index, slice and conditional expressions. Quoted
 * text is first swapped for numbered placeholders, then the rest is read as a run of @num, @[...]
 * and @.name tokens that must follow one another with no gaps and cover the whole string. Any gap
 * or leftover text makes the result null; a null input gives null and an empty string gives an
 * empty list.
 */
namespace GrapeCity.DataVisualization.Chart
{
	using System.Collections.Generic;
	using GrapeCity.DataVisualization.TypeScript;

	public class _DataPointPointPathExpressionBuilder : IDataPointPointPathExpressionBuilder
	{
		public static readonly _DataPointPointPathExpressionBuilder _defaultBuilder = new _DataPointPointPathExpressionBuilder();

		public List<IDataPointPointPathExpression> _build(string expression)
		{
			if (expression == null)
			{
				return null;
			}

			// Holds the text set aside for each placeholder, looked up by the number in @strN@@.
			List<string> stringLiterals = new List<string>();

			var normalized = expression.replace(new RegExp(@"([""']).*?(?!\\).*?(?:\\\\)*\1"), (match, literal, remainder) =>
            {
                var value = "@str"; 

                if ((literal != null) && (literal != ""))
                {
                    // push returns the new length, so subtracting one gives the index just stored:
                    // the first literal becomes @str0@@.
                    value += (stringLiterals.push(literal) -1).ToString() + "@@";
                }
                else
                {
                    value += (stringLiterals.push("'" + remainder) -1).ToString() + "@@";
                }

                return value;
            });

			normalized = normalized.replace(new RegExp(@"@str(\d+)@@"), "");

			if (new RegExp(@"@@(?!(str)|(num|)|(\.[\$\w]+|\[@\w+\]))", "").test(normalized))
			{
				return null;
			}

			var list = new List<IDataPointPointPathExpression>();

			int lastEnd = 0;

            {
                // The global flag makes exec resume after the previous match, so each loop pass
                // returns the next token.
                var regExp = new RegExp(@"(?:@num(-?[\d.]+))|(@\[(.+?)\])|(@\.([\w\$]+))", "g");

                RegExpArray matchResult;

                // For "@num2@.selected" the first pass yields an index expression for 2 at offset
                // 0 and lastEnd becomes 5; the second pass starts at 5 and yields a conditional
                // expression.
                while ((matchResult = regExp.exec(normalized)) != null)
                {
                    // A token starting later than lastEnd means unparsed text sits between tokens,
                    // which fails the parse.
                    if (matchResult.index != lastEnd)
                    {
                        return null;
                    }

                    var result = matchResult[0];

					result = result.replace(new RegExp(@"@str(\d+)@@"), (match, literalIndex) =>
                    {
                        return stringLiterals.get(Functions.parseFloat(literalIndex));
                    });

                    if (_isNumber(result))
                    {
                        {
                            var regExp1 = new RegExp("^@num(-?[\\d.]+)$", "");
                            var coordinateMatchResult = regExp1.exec(result);

                            if (coordinateMatchResult != null)
                            {
                                if ((coordinateMatchResult[1] != null) && (coordinateMatchResult[1] != ""))
                                {
                                    list.push(new _DataPointPointPathIndexExpression(Functions.parseFloat(coordinateMatchResult[1])));
                                }
                            }
                        }
                    }
                    else if (_isSlice(result))
                    {
                        {
                            // Start, ~end and ,step are each optional, so "@[1~5,2]" gives 1, 5
                            // and 2 while "@[~3]" gives only an end of 3; parts left out become
                            // null.
                            var regExp1 = new RegExp(@"^@\[\s*(?:(-?\d+))?\s*(?:~\s*(-?\d+))?\s*(?:,\s*(-?\d+))?\s*\]$", "");
                            var sliceMatchResult = regExp1.exec(result);

                            // If the bracket content fits no slice form, nothing is added but the
                            // token still counts as consumed.
                            if (sliceMatchResult != null)
                            {
                                var start = (sliceMatchResult[1] != null) && (sliceMatchResult[1] != "") ? (double?)Functions.parseFloat(sliceMatchResult[1]) : (double?)null;
                                var end = (sliceMatchResult[2] != null) && (sliceMatchResult[2] != "") ? (double?)Functions.parseFloat(sliceMatchResult[2]) : (double?)null;
                                var step = (sliceMatchResult[3] != null) && (sliceMatchResult[3] != "") ? (double?)Functions.parseFloat(sliceMatchResult[3]) : (double?)null;
                                list.push(new _DataPointPointPathSliceExpression(start, end, step));
                            }
                        }
                    }
                    else if (_isConditional(result))
                    {
                        {
                            var regExp1 = new RegExp(@"^@\.([\w\$]+)$", "");
                            var conditionalMatchResult = regExp1.exec(result);

                            if (conditionalMatchResult != null)
                            {
                                // Only a non-empty name of word characters or $ becomes a
                                // conditional expression.
                                var condition = conditionalMatchResult[1];

                                if (condition != null)
                                {
                                    if (condition != "")
                                    {
                                        list.push(new _DataPointPointPathConditionalExpression(condition));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }

					lastEnd += matchResult[0].Length;
				}
            }

            // Text after the last token, or a non-empty string with no tokens at all, fails here.
            if (lastEnd != normalized.Length)
            {
                return null;
            }

            return list;
        }

        bool _isNumber(string text)
        {
            if (text != null)
            {
                if (text != "")
                {
                    var regExp = new RegExp(@"^@num(-?[\d.]+)$", "");

                    return regExp.test(text);
                }
            }

            return false;
        }

        /// <summary>
        /// Checks only the @[ prefix; the caller validates the full slice syntax.
        /// </summary>
        bool _isSlice(string text)
        {
            if (text != null)
            {
                if (text != "")
                {
                    var regExp = new RegExp(@"^@\[", "");

                    return regExp.test(text);
                }
            }

            return false;
        }

        /// <summary>
        /// Checks only the @. prefix; the caller extracts the name.
        /// </summary>
        bool _isConditional(string text)
        {
            if (text != null)
            {
                if (text != "")
                {
                    var regExp = new RegExp(@"^@\.", "");

                    return regExp.test(text);
                }
            }

            return false;
        }
	}
}
