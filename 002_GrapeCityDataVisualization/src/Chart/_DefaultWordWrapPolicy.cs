/*
 * Splits a string into lines that fit a pixel limit, measuring with a render engine along the
 * width for horizontal text or the height for vertical text. buildWrappedStrings first cuts the
 * text into segments that end at separator characters. It then greedily joins segments into a
 * line, measures the line, and backtracks one segment when the line overflows. A single segment
 * too long for any line is cut further by _trimString, which searches for a fitting character
 * count by measuring, but only when the caller passed no separators. The result holds the lines
 * and a canWrap flag.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;

    /// <summary>
    /// 自动换行处理规则接口
    /// </summary>
    public class _DefaultWordWrapPolicy : IStringWrapPolicy
    {
        /// <summary>
        /// Default separators, a backslash and a forward slash, used when the caller passes null.
        /// </summary>
        readonly List<string> separatorsDefault = new List<string> { "\\", "/" };

        ISize measureString(IRenderEngine renderEngine, string stringValue)
        {
            return renderEngine.measureString(stringValue);
        }

        /// <summary>
        /// Each piece ends with a separator, except a separator directly followed by the same one;
        /// with "/", "a/b" gives ["a/","b"] and "a//b" gives ["a//","b"], because only the second
        /// slash is followed by "b".
        /// </summary>
        List<string> splitString(string s, List<string> separators)
        {
            var index = 0;
            var result = new List<string>();
            for (var i = 0; i < s.Length; i++)
            {
                // A piece is only started when a character arrives, so a trailing separator leaves
                // no empty last piece and an empty string gives an empty list.
                if (result.Count == index)
                {
                    result.push("");
                }

                var char1 = s.charAt(i);
                string char2 = "";
                if (i + 1 < s.Length)
                {
                    char2 = s.charAt(i + 1);
                }
                var isSeparators = false;
                for (var j = 0; j < separators.Count; j++)
                {
                    var separator = separators[j];
                    if (char1 == separator && char2 != separator)
                    {
                        isSeparators = true;
                        break;
                    }
                }
                if (isSeparators)
                {
                    result[index] += char1;
                    index++;
                }
                else
                {
                    result[index] += char1;
                }
            }

            return result;
        }

        /// <summary>
        /// Strips trailing forward slashes only, not backslashes, so "ab//" becomes "ab" before it
        /// is measured or stored.
        /// </summary>
        string trimSeparator(string s)
        {
            var i = s.Length - 1;
            while (s.charAt(i) == "/")
            {
                i--;
            }
            if (i != s.Length - 1)
            {
                s = s.substring(0, i + 1);
            }

            return s;
        }

        /// <summary>
        /// Cuts one overlong segment into fitting pieces. It starts from a character count
        /// estimated from the average character size. It grows the count by the estimated missing
        /// characters while the piece is short and shrinks it by one while it is long. A piece is
        /// accepted once it measures exactly the limit, or falls under it after a shrink.
        /// </summary>
        List<string> _trimString(string s, double limit, IRenderEngine renderEngine, bool isVertical)
        {
            var result = new List<string>();

            var size = this.measureString(renderEngine, s);
            var maxHeight = isVertical ? size.height : size.width;

            // Average character size: a 100-pixel string of 10 characters gives 10, and a limit of
            // 35 then gives a first guess of ceil(3.5) = 4 characters.
            var width = maxHeight / s.Length;
            var totalPixel = Math.ceil(limit / width);

            while (maxHeight > limit && s != null && s != "")
            {
                var decreased = false;
                var strCount = totalPixel;
                while (true)
                {
                    if (s.Length < strCount)
                    {
                        result.push(s);
                        s = "";
                        break;
                    }
                    var str = s.substring(0, strCount);
                    var strSize = this.measureString(renderEngine, str);
                    var strLength = isVertical ? strSize.height : strSize.width;
                    if (!isVertical)
                    {
                        // A trailing slash is not counted toward the length in horizontal text.
                        if (str[str.Length - 1] == '/')
                            strLength -= this.measureString(renderEngine, "/").width;
                    }
                    if (strLength == limit || (decreased && strLength < limit))
                    {
                        result.push(str);
                        maxHeight -= strLength;
                        s = s.substring(strCount);
                        break;
                    }
                    if (strLength > limit)
                    {
                        // A single character that is still too long is emitted alone if more text
                        // follows; otherwise the whole remainder becomes the last piece.
                        if (str.Length == 1)
                        {
                            var restStr = s.Substring(str.Length).Trim();
                            if (restStr != null && restStr != "")
                            {
                                result.push(str);
                                maxHeight -= strLength;
                                s = s.substring(strCount);
                                break;
                            }
                            result.push(s);
                            s = "";
                            break;
                        }
                        strCount -= 1;
                        decreased = true;
                    }
                    else
                    {
                        var pixel = (limit - strLength) / width;
                        pixel = pixel < 1 ? 1 : pixel;
                        strCount += pixel;
                    }
                }
            }
            // Text left after the loop already fits, and it is appended only when it contains no
            // space.
            if (s != null && s != "" && s.search(new RegExp(" ")) == -1)
            {
                result.push(s);
            }
            return result;
        }

        /// <summary>
        /// 创建用于换行计算的字符串
        /// </summary>
        /// <param name="renderEngine">渲染对象</param>
        /// <param name="s">原始字符串</param>
        /// <param name="limit">限制大小</param>
        /// <param name="separators">分行字符</param>
        /// <returns>换行计算用的字符串</returns>
        public IStringWrapResult buildWrappedStrings(IRenderEngine renderEngine, string s, double limit, List<string> separators)
        {
            // With no engine, a non-positive limit or empty text, the input comes back as the only
            // line, flagged wrappable.
            if (renderEngine == null || limit <= 0 || s.Length <= 0)
            {
                return _PluginsFactory._buildStringWrapResult(new List<string>() { s }, true);
            }

            var result = new List<string>();
            // Cutting inside a segment is allowed only when the caller omitted separators.
            var isAssign = separators == null;
            separators = separators != null ? separators : this.separatorsDefault;
            var splitArray = this.splitString(s, separators);
            var isVertical = renderEngine.textWritingMode == TextWritingMode.Vertical;
            var size = this.measureString(renderEngine, s);
            var width = (isVertical ? size.height : size.width) / s.Length;
            // Rough character budget per line: a 12-pixel average and a limit of 50 give
            // floor(4.17) = 4 characters.
            var totalPixel = Math.floor(limit / width);
            var i = 0;
            // While segments are being gathered, this counts characters, not pixels;
            // cacheMaxHeight keeps that count, t is the next index in result, and temp holds the
            // segments of the line being built.
            var maxHeight = 0;
            var t = 0;
            var canWrap = true;
            var isBacktracking = false;
            var cacheMaxHeight = 0;
            var temp = new List<string> { };
            while (i < splitArray.Count)
            {
                if (!isBacktracking)
                {
                    var str = splitArray[i];
                    temp.push(str);
                    maxHeight += str.Length;
                    // Segments are gathered without measuring until the character count reaches
                    // the budget or the last segment is taken.
                    if (maxHeight < totalPixel && i < splitArray.Count - 1)
                    {
                        i += 1;
                        continue;
                    }
                    cacheMaxHeight = maxHeight;
                    maxHeight = 0;
                }

                var strTemp = temp.join("");
                var tempSize = this.measureString(renderEngine, this.trimSeparator(strTemp));
                var tmpMaxHeight = isVertical ? tempSize.height : tempSize.width;
                if (isVertical == false)
                {
                    if (strTemp[strTemp.Length - 1] == '/')
                        tmpMaxHeight -= this.measureString(renderEngine, "/").width;
                }
                // Overflow: the last segment is dropped, and if others remain, i steps back so the
                // next pass measures the shorter line in backtracking mode and commits it.
                if (tmpMaxHeight > limit)
                {
                    var deletedStr = temp.pop();
                    if (deletedStr == null)
                    {
                        throw new RuntimeError(ErrorCode.OperationIsNotPermitted, i);
                    }
                    if (temp.Count == 0)
                    {
                        if (isAssign)
                        {
                            // All pieces but the last become lines. The last piece replaces the
                            // current segment in splitArray and i stays put, so that piece is
                            // wrapped again together with the following segments. A single piece
                            // is stored whole, and i then advances.
                            var splitTwo = _trimString(deletedStr, limit, renderEngine, isVertical);
                            var isCanWrap = splitTwo.Count == 1;
                            if (isCanWrap == false)
                            {
                                canWrap = isCanWrap;
                            }
                            for (var j = 0; j < splitTwo.Count - 1; j++)
                            {
                                _Utility._assignValueToArray(result, t, splitTwo[j], "");
                                t += 1;
                            }
                            if (splitTwo.Count == 1)
                            {
                                _Utility._assignValueToArray(result, t, splitTwo[0], "");
                                t += 1;
                            }
                            if (splitTwo.Count >= 2)
                            {
                                _Utility._assignValueToArray(splitArray, i, splitTwo[splitTwo.Count - 1], "");
                            }
                            else
                            {
                                i += 1;
                            }
                            isBacktracking = false;
                        }
                        else
                        {
                            // With caller-given separators, a lone overlong segment becomes a line
                            // of its own and canWrap is cleared.
                            result.push(deletedStr);
                            canWrap = false;
                            i += 1;
                        }
                    }
                    else
                    {
                        isBacktracking = true;
                        i -= 1;
                    }
                }
                else if ((tmpMaxHeight < limit && isBacktracking == true) || tmpMaxHeight == limit)
                {
                    isBacktracking = false;
                    _Utility._assignValueToArray(result, t, this.trimSeparator(strTemp), "");
                    t += 1;

                    temp = new List<string>();
                    i += 1;
                }
                else if (tmpMaxHeight < limit)
                {
                    i += 1;
                    maxHeight = cacheMaxHeight;
                }
            }

            // Segments still pending after the loop form the final line.
            if (temp.Count != 0)
            {
                _Utility._assignValueToArray(result, t, this.trimSeparator(temp.join("")), "");
            }

            return _PluginsFactory._buildStringWrapResult(result, canWrap);
        }

        public IQueryInterface queryInterface(string name)
        {
            return null;
        }
    }
}
