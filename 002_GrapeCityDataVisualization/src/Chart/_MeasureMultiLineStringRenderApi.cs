/*
 * Measures text that may span several lines and reports each line's text and size plus the size of
 * the whole block. measureMultiLineString splits the input on newlines and, by overflow mode,
 * wraps each piece through the injected wrap policy, shortens it with an ellipsis, or keeps it as
 * is. Every measurement goes through measureSingleLineString, which gives empty text the
 * cross-axis size of an ellipsis so blank lines still take space. Vertical writing mode swaps the
 * axes throughout: height is the length along the text and width is where lines stack.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MeasureMultiLineStringRenderApi : IMeasureMultiLineStringRenderApi
    {
        public _MeasureMultiLineStringRenderApi(IStringWrapPolicy wordWrapPolicy)
        {
            this.wordWrapPolicy = wordWrapPolicy;

            api = "_MeasureMultiLineStringRenderApi";
        }

        IStringWrapPolicy _wordWrapPolicy;
        public IStringWrapPolicy wordWrapPolicy
        {
            get { return _wordWrapPolicy; }
            private set { _wordWrapPolicy = value; }
        }

        /// <summary>
        /// Lets the policy split one newline-free piece into lines within limit, then measures each
        /// resulting line on its own.
        /// </summary>
        private List<ILineStringMetricsResult> runWrap(IRenderEngine renderEngine, IStringWrapPolicy policy, string s, double limit, List<string> separators)
        {
            List<ILineStringMetricsResult> lineMetricsResults = new List<ILineStringMetricsResult>();
            foreach (var line in policy.buildWrappedStrings(renderEngine, s, limit, separators).lines)
            {
                lineMetricsResults.push(new _LineStringMetricsResult(line, measureSingleLineString(renderEngine, line)));
            }
            return lineMetricsResults;
        }

        private ILineStringMetricsResult runEllipsis(IRenderEngine renderEngine, string s, double limit)
        {
            // The fit test compares height in vertical mode and width otherwise; text that already
            // fits comes back unchanged, with no ellipsis.
            if ((renderEngine.textWritingMode == TextWritingMode.vertical && measureSingleLineString(renderEngine, s).height <= limit) ||
                (renderEngine.textWritingMode != TextWritingMode.vertical && measureSingleLineString(renderEngine, s).width <= limit))
            {
                return new _LineStringMetricsResult(s, measureSingleLineString(renderEngine, s));
            }

            ISize resizedSize = DrawingFactory.buildSize(0, 0);
            var resizedText = "";
            double substringLength = 0;

            // 省略記号 "…" をどの位置に置くか探索する
            double step = s.Length; // step の初期値：文字の長さから始める
            // Each pass tries the known fitting prefix plus step more characters, then the
            // ellipsis; a fit grows the prefix, a miss shrinks step to a 24th (at least 1), and a
            // miss at step 1 ends the search. For 50 characters: 50 misses, step 2; 2 fits, step
            // 48; 48 misses, step 2; and so on until a 2-step miss drops step to 1.
            do
            {
                var substringText = s.substring(0, substringLength + step) + "…";
                var substringSize = measureSingleLineString(renderEngine, substringText);
                if ((renderEngine.textWritingMode == TextWritingMode.vertical && substringSize.height <= limit) ||
                       (renderEngine.textWritingMode != TextWritingMode.vertical && substringSize.width <= limit))
                {
                    // 制限範囲内なので探索続行する
                    substringLength += step;
                    resizedText = substringText;
                    resizedSize = substringSize;
                    // Resetting to the rest of the string makes the next pass try the longest
                    // candidate first; step reaches 0 only when the whole string fits, which ends
                    // the loop.
                    step = s.Length - substringLength;
                    continue;
                }

                // 刻み幅 1 でも超える場合は探索終了
                if (step == 1)
                {
                    break;
                }

                // 制限を超えているので探索の刻み幅を小さくする
                if (step > 0)
                {
                    step = (Math.floor(step / 24));
                    if (step < 1) { step = 1; }
                }
            } while (step > 0); // 刻み幅が 0 になったら終了

            // 一文字で溢れる場合の処理
            if (substringLength <= 0)
            {
                substringLength = 1;
                var substringText = s.substring(0, substringLength) + "…";
                var substringSize = measureSingleLineString(renderEngine, substringText);
                if ((renderEngine.textWritingMode == TextWritingMode.vertical && substringSize.height <= limit) ||
                    (renderEngine.textWritingMode != TextWritingMode.vertical && substringSize.width <= limit))
                    return new _LineStringMetricsResult(s.substring(0, substringLength) + "…", substringSize);

                substringSize = measureSingleLineString(renderEngine, "…");
                if ((renderEngine.textWritingMode == TextWritingMode.vertical && substringSize.height <= limit) ||
                    (renderEngine.textWritingMode != TextWritingMode.vertical && substringSize.width <= limit))
                    return new _LineStringMetricsResult("…", substringSize);

                substringSize = measureSingleLineString(renderEngine, "……");
                if ((renderEngine.textWritingMode == TextWritingMode.vertical && substringSize.height <= limit) ||
                    (renderEngine.textWritingMode != TextWritingMode.vertical && substringSize.width <= limit))
                    return new _LineStringMetricsResult("……", substringSize);

                substringSize = measureSingleLineString(renderEngine, "⋯⋯");
                if ((renderEngine.textWritingMode == TextWritingMode.vertical && substringSize.height <= limit) ||
                        (renderEngine.textWritingMode != TextWritingMode.vertical && substringSize.width <= limit))
                    return new _LineStringMetricsResult("⋯⋯", substringSize);

                return new _LineStringMetricsResult("", DrawingFactory.buildSize(0, substringSize.height));
            }
            return new _LineStringMetricsResult(resizedText, resizedSize);
        }

        private ISize measureSingleLineString(IRenderEngine renderEngine, string s)
        {
            // Empty text measures an ellipsis and zeroes the axis along the text, so the result
            // has no length but keeps the line's thickness.
            if (s.Length <= 0)
            {
                var result = renderEngine.measureString("…");
                if (renderEngine.textWritingMode == TextWritingMode.vertical)
                    result.height = 0;
                else
                    result.width = 0;

                return result;
            }
            else
            {
                return renderEngine.measureString(s);
            }
        }

        public string api { get; private set; }

        public IMultiLineStringMetricsResult measureMultiLineString(
            IRenderEngine renderEngine, string s, double limit, TextOverflow overflow, List<string> separators)
        {
            if (s == null)
            {
                return new _MultiLineStringMetricsResult(new List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));
            }

            // Empty input gives one line with empty text but the full size of an ellipsis, not the
            // zero-length size measureSingleLineString would give.
            if (s.Length <= 0)
            {
                var result = new _LineStringMetricsResult("", measureSingleLineString(renderEngine, "…"));
                return new _MultiLineStringMetricsResult(new List<ILineStringMetricsResult>() { result }, result.size);
            }

            var multiLineResult = new _MultiLineStringMetricsResult(new List<ILineStringMetricsResult>(), DrawingFactory.buildSize(0, 0));
            foreach (var _s in s.split("\n"))
            {
                if (overflow == TextOverflow.multiLine)
                {
                    // Wrapping can give several entries for one newline piece; they are added
                    // flat, one per wrapped line.
                    multiLineResult.lineMetricsResults.push(runWrap(renderEngine, wordWrapPolicy, _s, limit, separators).toArray());
                }
                else if (overflow == TextOverflow.ellipsis)
                {
                    multiLineResult.lineMetricsResults.push(runEllipsis(renderEngine, _s, limit));
                }
                else
                {
                    // Any other overflow mode keeps the line whole, even when it exceeds limit.
                    multiLineResult.lineMetricsResults.push(new _LineStringMetricsResult(_s, measureSingleLineString(renderEngine, _s)));
                }
            }

            // Block size: in horizontal mode heights add up and width is the widest line, so lines
            // of 40x12 and 60x12 give 60x24; vertical mode adds widths and keeps the tallest
            // height.
            foreach (var lineMetricsResult in multiLineResult.lineMetricsResults)
            {
                if (renderEngine.textWritingMode == TextWritingMode.vertical)
                {
                    multiLineResult.size.width += lineMetricsResult.size.width;
                    if (multiLineResult.size.height < lineMetricsResult.size.height) multiLineResult.size.height = lineMetricsResult.size.height;
                }
                else
                {
                    multiLineResult.size.height += lineMetricsResult.size.height;
                    if (multiLineResult.size.width < lineMetricsResult.size.width) multiLineResult.size.width = lineMetricsResult.size.width;
                }
            }

            return multiLineResult;
        }
    }
}
