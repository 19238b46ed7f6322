/*
 * Splits, unescapes and trims strings in which a backslash escapes the next character, and turns
 * dotted or slashed paths into segment lists. _split hides escaped separators behind a placeholder
 * character that does not occur in the input, splits on the remaining separators and then puts the
 * separator back into each piece. slicePathArray uses _split on ".", then swaps escaped "/" and
 * "\" for a two-character placeholder, splits again on bare "/" or "\", and restores and unescapes
 * every piece. All state is static and read-only, and each call builds its own placeholders from
 * the value it is given.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EscapedCharacterStringUtility
    {
        /// <summary>
        /// getTemplateValueSection takes element 1 when withName is true and element 0 otherwise,
        /// and always appends element 0 at the end of the section.
        /// </summary>
        private static readonly List<string> templateValueTypePrefixAndSuffixList = new List<string> { "\u0001", "\u0002" };

        public _EscapedCharacterStringUtility() { }

        public static List<string> _split(string value, string separatorStr)
        {
            // The separator must be non-null and at most one character long; anything else throws
            // AssertError with the separator as its argument.
            if (value == null
                || separatorStr == null
                || separatorStr.Length > 1
                || (separatorStr.Length == 1 && StringExtension.charAt(separatorStr, 0) == ""))
            {
                throw new AssertError(ErrorCode.Internal_Error_0006, separatorStr);
            }

            // If the separator does not occur at all, the whole value comes back as a
            // single-element list and no escaping is examined.
            if (StringExtension.indexOf(value, separatorStr) < 0)
            {
                return new List<string> { value };
            }

            {
                // An odd number of trailing backslashes leaves a dangling escape, so the result is
                // an empty list; for example "a.b\" split on "." returns no pieces.
                RegExpArray matchArray = StringExtension.match(value, new RegExp("\\\\+$", ""));
                if (matchArray != null && ArrayExtension.@get<string>((List<string>)matchArray, 0).Length % 2 != 0)
                {
                    return new List<string>();
                }
            }

            // The placeholder has to be absent from the value, so that every placeholder in the
            // split pieces can only come from the substitution below.
            string dummyChar = _EscapedCharacterStringUtility.getNotIncludesCharacter(value);
            RegExp escapeCharReplaceRegExp = new RegExp(dummyChar, "g");

            return ArrayExtension.map<string, string>(StringExtension.split(
                StringExtension.replace(value, new RegExp("\\\\\\\\|\\\\" + _EscapedCharacterStringUtility.regExpEscape(separatorStr), "g"), (match, p1) =>
                {
                    // An odd-length p1 loses its last character and gains the placeholder; an
                    // even-length p1 leaves the match unchanged.
                    if (p1.Length % 2 != 0)
                    {
                        return StringExtension.substr(p1, 0, p1.Length - 1) + dummyChar;
                    }
                    else
                    {
                        return match;
                    }
                }), separatorStr),
                it => {
                    // Every placeholder left in a piece is turned back into the separator
                    // character.
                    return StringExtension.replace(it, escapeCharReplaceRegExp, separatorStr);
                });
        }

        /// <summary>
        /// Drops one backslash from each run of odd length and leaves even-length runs alone, so
        /// "a\b" becomes "ab", "a\\\b" becomes "a\\b" and "a\\b" stays as it is.
        /// </summary>
        public static string _normalize(string value)
        {
            if (value == "")
            {
                return value;
            }
            return StringExtension.replace(value, new RegExp("(?<!\\\\)((\\\\{2})*)\\\\(?![\\\\])", "g"), "$1");
        }

        public static string _trim(string value)
        {
            if (value == "")
            {
                return value;
            }
            // Every leading backslash is removed, whether it is escaped or not.
            value = StringExtension.replace(value, new RegExp("^\\\\+", ""), "");

            // The last character is dropped until the trailing run of backslashes has even length,
            // so "ab\\\" becomes "ab\\" and "ab\" becomes "ab".
            while (new RegExp("\\\\+$", "").exec(value) != null)
            {
                if (new RegExp("(?<!\\\\)((\\\\{2})*)\\\\\\\\$", "").test(value) == true)
                {
                    break;
                }
                value = StringExtension.slice(value, 0, -1);
            }
            return value;
        }

        /// <summary>
        /// Puts a backslash before each regular-expression metacharacter so that the separator can
        /// be embedded in the pattern that _split builds.
        /// </summary>
        private static string regExpEscape(string value)
        {
            return StringExtension.replace(value, new RegExp("[\\\\\\^\\$\\*\\+\\?\\.\\(\\)\\|\\{\\}\\[\\]]", "g"), "\\$0");
        }
        private static RegExp getValueTypeRegExp(List<string> valueTypes)
        {
            string pattern = StringExtension.replace(ArrayExtension.join<string>(valueTypes, ""), new RegExp("(?<!^)(?<!\\\\)((\\\\{2})*)\\\\(?![\\\\])", "g"), "$1");
            return new RegExp("(?<ValueType>" + pattern + ")((?<!^)(?<=\\\\{2})(?![\\\\])|(?<!^)(?<!\\\\)((\\\\{2})*)\\\\(?![\\\\]))", "g");
        }

        /// <summary>
        /// Tries char code 0 first, then 0x1F through 0x4F in order, and returns the first one not
        /// found in the value; it throws RuntimeError if the value holds all of them.
        /// </summary>
        private static string getNotIncludesCharacter(string value)
        {
            int i = 0;
            do
            {
                string candidate = TypeScript.String.fromCharCode(i);
                if (StringExtension.indexOf(value, candidate) == -1)
                {
                    return candidate;
                }
                i = i == 0 ? 0x1f : i + 1;
            }
            while (i < 0x20 + 48);

            throw new RuntimeError(ErrorCode.Internal_Error_0006, value);
        }

        /// <summary>
        /// Tries the pairs (0x1F, 0x20), (0x21, 0x22) and so on up to (0x4F, 0x50), and returns the
        /// first pair whose two characters are both absent from the value.
        /// </summary>
        private static string findNotIncludesTwoCodeStringCharacter(string value)
        {
            int i = 0x1f;
            do
            {
                string first = TypeScript.String.fromCharCode(i);
                string second = TypeScript.String.fromCharCode(i + 1);
                if (StringExtension.indexOf(value, first) == -1 && StringExtension.indexOf(value, second) == -1)
                {
                    return first + second;
                }
                i += 2;
            }
            while (i < 0x20 + 48);

            throw new RuntimeError(ErrorCode.Internal_Error_0006, value);
        }

        private static string replace(string value, string chars, string dummyChars, bool restore)
        {
            // chars and dummyChars are matched by position, so both must have the same length.
            if (chars == null || dummyChars == null || chars.Length != dummyChars.Length)
            {
                throw new AssertError(ErrorCode.Internal_Error_0008, chars, dummyChars);
            }

            if (restore == true)
            {
                int dummyCharsLen = dummyChars.Length;
                for (int i = 0; i < dummyCharsLen; i++)
                {
                    value = StringExtension.replace(value, new RegExp(StringExtension.charAt(dummyChars, i), "g"), StringExtension.charAt(chars, i));
                }
                return value;
            }
            else
            {
                // Each backslash pair whose escaped character appears in chars collapses into the
                // dummy character at the same index; pairs escaping any other character are kept
                // as they are.
                return StringExtension.replace(value, new RegExp("\\\\(.)", "g"), (match, p1) =>
                {
                    string dummyChar = StringExtension.charAt(dummyChars, StringExtension.indexOf(chars, p1));
                    return dummyChar != null && dummyChar != "" ? dummyChar : match;
                });
            }
        }

        private static string replaceValueTypeName(string value, List<string> valueTypes)
        {
            return StringExtension.replace(value, getValueTypeRegExp(valueTypes), "$1");
        }

        public static string getTemplateValueSection(string token, string format, bool withName)
        {
            List<string> templateValueList = StringExtension.split("name,value", ",");
            string valueType = replaceValueTypeName(token, templateValueList);
            string formatValueType = format != null && format != "" ? "\u0002" + replaceValueTypeName(format, templateValueList) : "";

            return StringExtension.replace(ArrayExtension.@get(templateValueTypePrefixAndSuffixList, withName == true ? 1 : 0), new RegExp("$0", ""), valueType) + formatValueType + "\u0001";
        }

        /// <summary>
        /// For example "a.b/c" becomes ["a", "b", "c"] and "a..b" becomes ["a", "", "b"], because
        /// empty dot segments are kept.
        /// </summary>
        public static List<string> slicePathArray(string path)
        {
            // escapeChar以外のセパレータを含める場合は分割処理を適宜修正する
            List<string> segments = _EscapedCharacterStringUtility._split(path, ".");

            List<string> result = new List<string>();
            int index = 0;
            double count = segments.Count;
            // The two dummy characters stand for escaped "/" and escaped "\" in turn, and they
            // come from the whole path, so no segment can already contain them.
            var token = new
            {
                chars = "/\\",
                dummyChars = _EscapedCharacterStringUtility.findNotIncludesTwoCodeStringCharacter(path)
            };

            for (; index < count; index += 1)
            {
                var segment = ArrayExtension.@get(segments, index);
                segment = _EscapedCharacterStringUtility.replace(segment, token.chars, token.dummyChars, false);

                List<string> parts = StringExtension.split(segment, new RegExp("[\\/\\\\]", ""));

                List<string> nonEmptyParts = ArrayExtension.filter<string>(parts, it => {
                    if (it == null)
                    {
                        return false;
                    }
                    else
                    {
                        return it != "";
                    }
                });
                // If splitting leaves only empty parts, as with "/", the segment is kept whole so
                // that it still fills its position in the result.
                if (nonEmptyParts.Count > 0)
                {
                    result = ArrayExtension.concat(result, nonEmptyParts);
                }
                else
                {
                    ArrayExtension.push(result, new string[] { segment });
                }
            }
            // Unescaping runs before the dummy characters are restored, so an escaped "/" or "\"
            // comes back as a plain "/" or "\" and is not unescaped a second time.
            return ArrayExtension.map<string, string>(result, it => {
                return _EscapedCharacterStringUtility.replace(_EscapedCharacterStringUtility._normalize(it), token.chars, token.dummyChars, true);
            });
        }
    }
}
