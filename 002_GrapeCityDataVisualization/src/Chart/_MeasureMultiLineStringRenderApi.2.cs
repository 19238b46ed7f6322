/*
 * Measures text that may span several lines: it splits on CRLF, then wraps, truncates with an
 * ellipsis or keeps each line as is, according to the overflow mode. Each piece is measured with
 * the render engine, and an empty piece keeps the cross-axis extent of a glyph but has zero extent
 * along the writing direction. The total size adds up the line extents across lines and takes the
 * largest extent along the writing direction, with width and height swapping roles in vertical
 * writing mode. The wrap policy given to the constructor is used for all wrapping.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MeasureMultiLineStringRenderApi : IMeasureMultiLineStringRenderApi
    {
        public _MeasureMultiLineStringRenderApi(IStringWrapPolicy wordWrapPolicy)
        {
            this.wordWrapPolicy = wordWrapPolicy;
            api = "MeasureMultiLineString";
        }
        /// <summary>
        /// Lets the wrap policy break s into pieces that fit limit, then measures each piece on its
        /// own.
        /// </summary>
        private System.Collections.Generic.List<ILineStringMetricsResult> _measureMultiLineString(IRenderEngine renderEngine, IStringWrapPolicy wordWrapPolicy, string s,double limit ,System.Collections.Generic.List<string> separators)
        {
            var lines = new System.Collections.Generic.List<ILineStringMetricsResult>();
            foreach (string line in wordWrapPolicy.buildWrappedStrings(renderEngine, s, limit, separators).lines)
            {
                lines.push(new _LineStringMetricsResult(line, _measureSingleLineString(renderEngine, line)));
            }
            return lines;
        }
        /// <summary>
        /// Returns s unchanged when it fits; otherwise it searches for the longest prefix that
        /// still fits with a trailing ellipsis, comparing height in vertical mode and width
        /// otherwise.
        /// </summary>
        private ILineStringMetricsResult _shrinkToFit(IRenderEngine renderEngine, string s, double limit)
        {
            ISize textSize = _measureSingleLineString(renderEngine, s);
            var writingMode = renderEngine.textWritingMode;
            bool vertical = writingMode == TextWritingMode.Vertical;
            if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
            {
                return new _LineStringMetricsResult(s, textSize);
            }
            string shortString = "";
            ISize shortStringSize = DrawingFactory.buildSize(0, 0);
            double firstEllipsisLength = 0;
            string ellipsis = "…";
            // t is the number of extra characters to try beyond the accepted prefix length
            // firstEllipsisLength; the first try uses the whole length, which cannot fit because s
            // alone did not.
            double t = s.Length;
            do
            {
                string currentString = s.substring(0, firstEllipsisLength + t) + ellipsis;
                textSize = _measureSingleLineString(renderEngine, currentString);

                // On success the prefix grows by t and t resets to all remaining characters; on
                // failure t shrinks to floor(t / 24), at least 1, and the loop stops when a step
                // of 1 fails. For a 50-character s, t=50 fails and becomes 2; if a 2-character
                // prefix fits, t becomes 48, fails, drops to 2 again, and the prefix grows to 4.
                if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
                {
                    firstEllipsisLength = firstEllipsisLength + t;
                    shortString = currentString;
                    shortStringSize = textSize;
                    t = s.Length - firstEllipsisLength;
                    continue;
                }
                if (t == 1)
                {
                    break;
                }
                else if (t > 0)
                {
                    t = Math.floor(t / 24f);
                    if (t < 1)
                    {
                        t = 1;
                    }
                }
                else
                {
                    break;
                }
            } while (t > 0);


            // No prefix fit, so shorter fallbacks are tried in turn, ending with an empty string
            // that has zero width and the height measured for ".".
            if (firstEllipsisLength <= 0)
            {
                firstEllipsisLength = 1;
                textSize = _measureSingleLineString(renderEngine, s.substring(0, firstEllipsisLength) + ellipsis);
                if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
                {
                    return new _LineStringMetricsResult(s.substring(0,firstEllipsisLength)+ellipsis, textSize);
                }
                textSize = _measureSingleLineString(renderEngine, ellipsis);
                if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
                {
                    return new _LineStringMetricsResult(ellipsis, textSize);
                }

                textSize = _measureSingleLineString(renderEngine,"…");
                if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
                {
                    return new _LineStringMetricsResult("…", textSize);
                }
                textSize = _measureSingleLineString(renderEngine, ".");
                if ((vertical && textSize.height <= limit) || (!vertical && textSize.width <= limit))
                {
                    return new _LineStringMetricsResult(".", textSize);
                }
                return new _LineStringMetricsResult("", DrawingFactory.buildSize(0, textSize.height));
            }
            return new _LineStringMetricsResult(shortString, shortStringSize);
        }
        /// <summary>
        /// An empty string is measured as "a" with its writing-direction extent zeroed, so the line
        /// still takes up a line's height, or width when vertical.
        /// </summary>
        private ISize _measureSingleLineString(IRenderEngine renderEngine, string s)
        {
            if (s.Length <= 0)
            {
                ISize char_size = renderEngine.measureString("a");

                var writingMode = renderEngine.textWritingMode;
                if (writingMode == TextWritingMode.Vertical)
                {
                    char_size.height = 0;
                }
                else
                {
                    char_size.width = 0;
                }

                return char_size;
            }
            return renderEngine.measureString(s);
        }
        public IStringWrapPolicy wordWrapPolicy { get; private set; }
        /// <summary>
        /// A null s gives no lines and a zero size; an empty s gives one empty line sized like a
        /// space.
        /// </summary>
        public IMultiLineStringMetricsResult measureMultiLineString(IRenderEngine renderEngine, string s, double limit, TextOverflow overflow, System.Collections.Generic.List<string> separators)
        {
            if (s == null)
            {
                return new _MultiLineStringMetricsResult(new System.Collections.Generic.List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));
            }
            if (s.Length <= 0)
            {
                _LineStringMetricsResult char_size = new _LineStringMetricsResult("", _measureSingleLineString(renderEngine, " "));
                return new _MultiLineStringMetricsResult(new System.Collections.Generic.List<ILineStringMetricsResult>() {char_size},char_size.size);
            }
            var result = new _MultiLineStringMetricsResult(new System.Collections.Generic.List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));

            var writingMode = renderEngine.textWritingMode;
            bool vertical = writingMode == TextWritingMode.Vertical;
            // Only CRLF splits lines here, so a bare LF stays inside a line.
            foreach (string eachLine in s.split("\r\n"))
            {
                if (overflow == TextOverflow.Wrap)
                {
                    // In wrap mode one input line can add several measured lines.
                    result.lineMetricsResults.push(_measureMultiLineString(renderEngine, wordWrapPolicy, eachLine, limit, separators).toArray());
                }
                else if (overflow == TextOverflow.Ellipsis)
                {
                    result.lineMetricsResults.push(_shrinkToFit(renderEngine, eachLine, limit));
                }
                else
                {
                    result.lineMetricsResults.push(new _LineStringMetricsResult(eachLine, _measureSingleLineString(renderEngine, eachLine)));
                }
            }
            // Vertical text places lines side by side, so widths add up and the height is the
            // tallest line; horizontal text stacks lines, so heights add up and the widest line
            // sets the width.
            foreach (var lineSize in result.lineMetricsResults)
            {
                if (vertical)
                {
                    result.size.width += lineSize.size.width;
                    if (result.size.height < lineSize.size.height)
                    {
                        result.size.height = lineSize.size.height;
                    }
                }
                else
                {
                    result.size.height += lineSize.size.height;
                    if (result.size.width < lineSize.size.width)
                    {
                        result.size.width = lineSize.size.width;
                    }
                }
            }
            return result;
        }

        public string api { get; private set; }
    }
}
