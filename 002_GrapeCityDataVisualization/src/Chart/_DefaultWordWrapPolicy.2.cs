/*
 * Breaks a string into lines that fit a given width (or height, for vertical text) as measured by
 * a render engine. buildWrappedStrings first cuts the text into words that end at separator
 * characters, using _getWrappedValues. It then gathers words into a line using a character-count
 * estimate taken from the average glyph size, and confirms each line by measuring it. A single
 * word too wide for the space is split further by _checkWord, which searches for a prefix length
 * that fits. The lines go into a _StringWrapResult together with a flag saying whether any word
 * had to be broken or left overflowing.
 */
using dt = dq;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultWordWrapPolicy : IStringWrapPolicy, IQueryInterface, IStringWrapPolicyBuilder
    {
        /// <summary>
        /// All measuring in this class goes through this one helper, so every size comes from the
        /// same render engine.
        /// </summary>
        private ISize _measureString(IRenderEngine renderEngine, string s)
        {
            return renderEngine.measureString(s);
        }

        /// <summary>
        /// Cuts value into pieces that each end right after a separator character; a run of the
        /// same separator stays in one piece, and the cut comes after its last character. With
        /// separator "-", "ab-cd" gives ["ab-", "cd"] and "a--b" gives ["a--", "b"]. Joining the
        /// pieces gives value back, and an empty value gives an empty list.
        /// </summary>
        private List<string> _getWrappedValues(string value, List<string> separators)
        {
            var index = 0d;
            var i = 0;
            var codeStr = default(string);

            var wrappedValues = new List<string>();
            for (; i < value.Length; i++)
            {
                // A new empty piece is opened only after the previous one was closed by a
                // separator, so a trailing separator adds no empty piece.
                if (wrappedValues.Count == index)
                {
                    wrappedValues.push("");
                }
                var currentChar = value.charAt(i);
                codeStr = "";
                if (i + 1 < value.Length)
                {
                    codeStr = value.charAt(i + 1);
                }
                var isSeparator = false;
                for (var j = 0; j < separators.Count; j++)
                {
                    var separator = separators.@get(j);
                    // A separator followed by the same character does not close the piece, which
                    // keeps repeated separators together.
                    if (currentChar == separator && codeStr != separator)
                    {
                        isSeparator = true;
                        break;
                    }
                }
                if (isSeparator)
                {
                    wrappedValues.@set(index, (wrappedValues.@get(index) + currentChar));
                    ++index;
                }
                else
                {
                    wrappedValues.@set(index, (wrappedValues.@get(index) + currentChar));
                }
            }
            return wrappedValues;
        }

        /// <summary>
        /// Drops trailing copies of one specific character so that they are not measured or stored
        /// with the line; value comes back unchanged if its last character is a different one.
        /// </summary>
        private string _removeEmptyChar(string value)
        {
            var i = value.Length - 1;
            while (value.charAt(i) == dt.j("", 58816))
            {
                --i;
            }
            if (i != value.Length - 1)
            {
                value = value.substring(0, i + 1);
            }
            return value;
        }

        /// <summary>
        /// Splits one word that is wider than size into runs of consecutive characters that fit.
        /// The first guess comes from the average character width: a word measuring 120 over 12
        /// characters gives 10 per character, so for size 50 the guess is ceil(50 / 10) = 5
        /// characters. Each round measures a prefix. It grows the prefix while it is narrower and
        /// shrinks it one character at a time once it is too wide; an exact fit, or the first fit
        /// after shrinking, becomes a line.
        /// </summary>
        private List<string> _checkWord(string word, double size, IRenderEngine renderEngine, bool isXAxis)
        {
            var symbolWidth0 = default(double);
            var wordLenStep = default(double);

            var lines = new List<string>();
            var wordSize = _measureString(renderEngine, word);
            // isXAxis is true in vertical writing mode, where the height is the extent along the
            // line; the same choice recurs below.
            var textContentSize = isXAxis ? wordSize.height : wordSize.width;
            var onlyOneLetterWidth = textContentSize / word.Length;
            symbolWidth0 = Math.ceil((size / onlyOneLetterWidth));
            // Each pass cuts off one line and subtracts its measured extent, so the loop ends when
            // the rest is estimated to fit or the word is used up.
            while (textContentSize > size && word != null && word != "")
            {
                var isDecreased = false;
                var wordLen0 = symbolWidth0;
                for (; ; )
                {
                    // Once the guess is longer than what is left, the remainder is taken whole as
                    // a line.
                    if (word.Length < wordLen0)
                    {
                        lines.push(word);
                        word = "";
                        break;
                    }
                    var currentWord = word.substring(0, wordLen0);
                    var currentWordSize = _measureString(renderEngine, currentWord);
                    var currentWordWidth = isXAxis ? currentWordSize.height : currentWordSize.width;
                    if (!isXAxis)
                    {
                        // In horizontal mode, one specific trailing character is not counted
                        // toward the prefix width.
                        if (currentWord.charAt(currentWord.Length - 1) == dt.j("", 62735))
                        {
                            currentWordWidth -= _measureString(renderEngine, dt.j("", 62735)).width;
                        }
                    }
                    if (currentWordWidth == size || (isDecreased && currentWordWidth < size))
                    {
                        lines.push(currentWord);
                        textContentSize -= currentWordWidth;
                        word = word.substring(wordLen0);
                        break;
                    }
                    if (currentWordWidth > size)
                    {
                        // A single character wider than size cannot be split further, so it
                        // becomes its own line; if only blank text follows it, the whole rest is
                        // kept together instead.
                        if (currentWord.Length == 1)
                        {
                            var trimedWord = (word.substring(currentWord.Length)).trim();
                            if (trimedWord != null && trimedWord != "")
                            {
                                lines.push(currentWord);
                                textContentSize -= currentWordWidth;
                                word = word.substring(wordLen0);
                            }
                            else
                            {
                                lines.push(word);
                                word = "";
                            }
                            break;
                        }
                        --wordLen0;
                        isDecreased = true;
                    }
                    else
                    {
                        // Grows the prefix by the number of average-width characters that fit in
                        // the space left, at least one, so the search always moves forward.
                        wordLenStep = (size - currentWordWidth) / onlyOneLetterWidth;
                        wordLenStep = wordLenStep >= 1 ? wordLenStep : 1;
                        wordLen0 += wordLenStep;
                    }
                }
            }
            // The rest fits by the running estimate and is kept as the last line, unless it
            // contains a match for the pattern given to RegExp.
            if (word != null && (word != "" && word.search(new RegExp(dt.j("", 61404), "")) == -1))
            {
                lines.push(word);
            }
            return lines;
        }

        /// <summary>
        /// Wraps s into lines no wider than size. A null engine, a size of zero or less, or an
        /// empty s gives s back as the single line with canWrap true. With null separators, the
        /// defaults are used and an oversized lone word is split by _checkWord; with caller-given
        /// separators such a word is kept whole and canWrap becomes false.
        /// </summary>
        public IStringWrapResult buildWrappedStrings(IRenderEngine renderEngine, string s, double size, List<string> separators)
        {
            var newLineCharOffsetWidth = default(double);
            var previousCharOffset = 0d;
            var newLineCharOffset = 0d;
            var newLineArrayCount = 0d;
            var line = new List<string>();
            var canFitWidhtStrings = true;
            var isLastLine = false;
            if (renderEngine == null || size <= 0 || s.Length <= 0)
            {
                return new _StringWrapResult(new List<string>() { s }, true);
            }
            var lines = new List<string>();
            var useDefaultSeparators = separators == null;
            separators = (separators == null ? _separators : separators);
            var wordArray = _getWrappedValues(s, separators);
            var isXAxis = renderEngine.textWritingMode == TextWritingMode.Vertical;
            var allSize = _measureString(renderEngine, s);
            // The average character extent gives a character budget per line: if s measures 400
            // over 40 characters and size is 100, each character counts as 10, so
            // newLineCharOffsetWidth is floor(100 / 10) = 10.
            var onlyOneLetterHeight = (isXAxis ? allSize.height : allSize.width) / s.Length;
            newLineCharOffsetWidth = Math.floor(((size) / onlyOneLetterHeight));
            var wordArrayCount = 0d;
            while (wordArrayCount < wordArray.Count)
            {
                // When isLastLine is set, the current line has already had its extra word removed,
                // so no new word is added until that line is stored.
                if (!isLastLine)
                {
                    var singleWord = wordArray.@get(wordArrayCount);
                    line.push(singleWord);
                    newLineCharOffset += singleWord.Length;
                    // Words are added without measuring until the character count reaches the
                    // budget or the last word is reached; only then is the line measured.
                    if (newLineCharOffset < newLineCharOffsetWidth && wordArrayCount < wordArray.Count - 1)
                    {
                        ++wordArrayCount;
                        continue;
                    }
                    previousCharOffset = newLineCharOffset;
                    newLineCharOffset = (0d);
                }
                var lineContentValue = line.join("");
                var lineContentSize = _measureString(renderEngine, _removeEmptyChar(lineContentValue));
                var lineContentSizeValue = isXAxis ? lineContentSize.height : lineContentSize.width;
                if (!isXAxis)
                {
                    if (lineContentValue.charAt(lineContentValue.Length - 1) == dt.j("", 58707))
                    {
                        var newLineSymbolWidth = _measureString(renderEngine, dt.j("", 58707)).width;
                        lineContentSizeValue -= newLineSymbolWidth;
                    }
                }
                // When the line is too wide, the last word is dropped again. If other words
                // remain, wordArrayCount moves back; storing the line on the next pass moves it
                // forward again, so the dropped word starts the following line.
                if (lineContentSizeValue > size)
                {
                    var lastWord = line.pop();
                    if (line.Count == 0)
                    {
                        if (useDefaultSeparators)
                        {
                            // Of the pieces from _checkWord, all but the last go straight into
                            // lines. The last piece overwrites the current word in wordArray
                            // without advancing the index, so it is wrapped again together with
                            // the words after it. A single piece is stored and the index advances.
                            var checkedWordResult = _checkWord(lastWord, size, renderEngine, isXAxis);
                            var isSingleLine = checkedWordResult.Count == 1;
                            if (!isSingleLine)
                            {
                                canFitWidhtStrings = isSingleLine;
                            }
                            for (var count = 0; count < checkedWordResult.Count - 1; ++count)
                            {
                                _Utility._assignValueToArray<string>(lines, newLineArrayCount, checkedWordResult.@get(count), null);
                                ++newLineArrayCount;
                            }
                            if (checkedWordResult.Count == 1)
                            {
                                _Utility._assignValueToArray<string>(lines, newLineArrayCount, checkedWordResult.@get(0), null);
                                ++newLineArrayCount;
                            }
                            if (checkedWordResult.Count >= 2)
                            {
                                _Utility._assignValueToArray<string>(wordArray, wordArrayCount, checkedWordResult.@get(checkedWordResult.Count - 1), null);
                            }
                            else
                            {
                                ++wordArrayCount;
                            }
                            isLastLine = false;
                        }
                        else
                        {
                            lines.push(lastWord);
                            canFitWidhtStrings = false;
                            ++wordArrayCount;
                        }
                    }
                    else
                    {
                        isLastLine = true;
                        --wordArrayCount;
                    }
                }
                else if (lineContentSizeValue < size && isLastLine || lineContentSizeValue == size)
                {
                    isLastLine = false;
                    _Utility._assignValueToArray<string>(lines, newLineArrayCount, _removeEmptyChar(lineContentValue), null);
                    ++newLineArrayCount;
                    line = new List<string>();
                    ++wordArrayCount;
                }
                else if (lineContentSizeValue < size)
                {
                    // The line is narrower than size but not yet full. Restoring the character
                    // count keeps it at the budget or above, so from here each further word is
                    // added and measured one at a time.
                    ++wordArrayCount;
                    newLineCharOffset = previousCharOffset;
                }
            }
            // Words still gathered when the loop ends, such as a last line narrower than size, are
            // stored here.
            if (line.Count != 0)
            {
                _Utility._assignValueToArray<string>(lines, newLineArrayCount, _removeEmptyChar(line.join("")), null);
            }
            return new _StringWrapResult(lines, canFitWidhtStrings);
        }

        /// <summary>
        /// The option is not read; this object acts as its own policy.
        /// </summary>
        public IStringWrapPolicy buildStringWrapPolicy(GrapeCity.DataVisualization.Options.IOption option)
        {
            return this;
        }

        /// <summary>
        /// Returns this object for either of two specific interface names and null for any other
        /// name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == dt.j("", 63094) || name == dt.j("", 60590))
            {
                return this;
            }
            return null;
        }
        /// <summary>
        /// The class has no per-instance fields, so this single instance can serve every caller.
        /// </summary>
        public static readonly _DefaultWordWrapPolicy _defaultWordWrapPolicy = new _DefaultWordWrapPolicy();
        /// <summary>
        /// Default separator characters, used when buildWrappedStrings is given null separators.
        /// </summary>
        private static readonly List<string> _separators = new List<string>() { dt.j("", 58510), dt.j("", 60077) };
    }
}
