/*
 * Provides string helpers for paths and template tokens in which a backslash marks the next
 * character as literal. _split checks the separator and splits on unescaped occurrences, using a
 * placeholder character from getDammyCharacter to protect escaped ones. slicePathArray chains
 * _split, replaceSeparators and a split on $ and #, then runs _normalize and _trim on each piece.
 * getTemplateValueSection filters a token and format down to template characters and assembles a
 * section from them.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _EscapedCharacterStringUtility
    {
        /// <summary>
        /// getTemplateValueSection picks from these patterns by index: 0 when no name is wanted, 1
        /// when it is.
        /// </summary>
        public static readonly List<string> templateItemStrings = new List<string>() 
        {
            "x", 
            "y" 
        };

        /// <summary>
        /// Throws AssertError when value or separatorStr is null, when the separator is longer than
        /// one character, or when it is a backslash. An empty separator passes these checks.
        /// </summary>
        public static List<string> _split(string value, string separatorStr)
        {
            if (value != null)
            {
                if (separatorStr != null)
                {
                    if (separatorStr.Length > 1)
                    {
                        throw new AssertError(ErrorCode.CommonOperatorArgumentInvalid, separatorStr);
                    }
                    else if (
                        separatorStr.Length == 1 && 
                        separatorStr .charAt(0) == "\\" )
                    {
                        throw new AssertError(ErrorCode.CommonOperatorArgumentInvalid, separatorStr);
                    }
                }
                else
                {
                    throw new AssertError(ErrorCode.CommonOperatorArgumentInvalid, separatorStr);
                }
            }
            else
            {
                throw new AssertError(ErrorCode.CommonOperatorArgumentInvalid, separatorStr);
            }

            if (value.indexOf(separatorStr) >= 0)
            {
                var matched = value.match(new RegExp("\\" + separatorStr, ""));
                if (matched != null)
                {
                    if (matched.@get(0).Length % 2 == 1)
                    {
                        return new List<string>();
                    }
                }
                // The placeholder is a character absent from value, so it can stand in for escaped
                // separators without colliding with real text. The global regex built from it puts
                // the separator back into each piece.
                var dammyChar = getDammyCharacter(value);
                var regex = new RegExp(dammyChar, "g");
                // Backslash-separator pairs are swapped for the placeholder before splitting, so
                // that only unescaped separators cut the string.
                return value
                    .replace(new RegExp("\\\\" + escape(separatorStr), "g"), (string match, string escaped) =>
                    {
                        var length = escaped.Length;
                        return (length % 2 != 0) ? escaped.substr(0, length - 1) + dammyChar : match;
                    })
                    .split(separatorStr)
                    .map(x => x.replace(regex, separatorStr));
            }
            // When the separator does not occur in value, the input comes back unsplit:
            // _split("abc", ".") gives ["abc"].
            return new List<string>
            {
                value
            };
        }

        public static string _normalize(string value)
        {
            if (value == "")
            {
                return value;
            }
            // Removes a backslash that comes before a letter, digit or backslash, matching letters
            // case-insensitively. For example, a\b gives ab and a\\c gives a\c, while a backslash
            // before any other character stays.
            return value.replace(new RegExp("\\\\([0-9a-z\\\\])", "gi"), "$1");
        }

        public static string _trim(string value)
        {
            if (value == "")
            {
                return value;
            }
            // Every backslash followed by a space is deleted together with that space, so "a\ b"
            // becomes "ab".
            value = value.replace(new RegExp("\\\\( )", "g"), "");

            var regexCarriage = new RegExp("^([^\\\\]|\\\\.)*\r", "");
            while (regexCarriage.exec(value) != null)
            {
                if (regexCarriage.test(value))
                {
                    break;
                }

                value = value.slice(0, -2);
            }
            return value;
        }

        /// <summary>
        /// Prefixes each regex metacharacter with a backslash through $&amp;, so "a*b" becomes
        /// "a\*b". The dot is not in the class and passes through unchanged.
        /// </summary>
        private static string escape(string a)
        {
            return a.replace(new RegExp("[-*+?^${}()|[\\]\\\\]", "g"), "\\$&");
        }

        private static RegExp makeSeparatorRegEx(List<string> a)
        {
            // Escapes -, ^, ] and backslash so that each listed character stays literal inside the
            // character class. The class also excludes backslash, so the global regex matches
            // every character that is neither listed nor a backslash.
            var value = a.join("").replace(new RegExp("[-\\^\\]\\\\]", "g"), "\\$&");
            return new RegExp("[^" + value + "\\\\]", "g");
        }

        private static string getDammyCharacter(string a)
        {
            var i = 0;
            do
            {
                var charector = TypeScript.String.fromCharCode(i);
                if (a.indexOf(charector) == -1)
                {
                    return charector;
                }
                // After code 0 the search jumps to 11 and then counts up, so codes 1 to 10 are
                // never tried. If all 56 candidates (0 and 11 to 65) occur in the input, a
                // RuntimeError is thrown.
                i = (i == 0) ? 11 : i + 1;
            } while (i <= 65);
            throw new RuntimeError(ErrorCode.CommonOperatorArgumentInvalid, a);
        }

        private static string getDammyCharacter2(string a)
        {
            // The candidate pairs are (11,12), (13,14) up to (65,66). The first pair with neither
            // character in the input is returned as a two-character string, and a RuntimeError
            // follows if none of the 28 pairs fits.
            for (var i = 11; i <= 65; i += 2)
            {
                var charector = TypeScript.String.fromCharCode(i);
                if (a.indexOf(charector) != -1)
                {
                    continue;
                }
                var regex = TypeScript.String.fromCharCode(i + 1);
                if (a.indexOf(regex) != -1)
                {
                    continue;
                }
                return charector + regex;
            }
            throw new RuntimeError(ErrorCode.CommonOperatorArgumentInvalid, a);
        }

        /// <summary>
        /// Maps characters between the equal-length strings b and c, position by position. A null
        /// argument or a length mismatch throws AssertError.
        /// </summary>
        private static string replaceSeparators(string a, string b, string c, bool d)
        {
            if (b == null || c == null || b.Length != c.Length)
            {
                throw new AssertError(ErrorCode.CommonOperatorArgumentInvalid, b!, c!);
            }

            // Every occurrence of c[i] becomes b[i], applied in index order, so a later pair can
            // rewrite the output of an earlier one. For example, with b = "yz" and c = "xy", the
            // text "x" becomes "y" and then "z".
            if (d)
            {
                var length = c.Length;
                for (var index = 0; index < length; index += 1)
                {
                    a = a.replace(new RegExp(c.charAt(index), "g"), b.charAt(index));
                }
                return a;
            }
            else
            {
                // Each backslash-plus-character is looked up in b, and a match at index i replaces
                // the pair with c[i]. With b = "." and c = "#", a\.b turns into a#b, while an
                // escape of a character not in b is kept as it is.
                return a.replace(new RegExp("\\\\(.)", "g"), (string match, string escaped) =>
                {
                    var s = c.charAt(b.indexOf(escaped));
                    if (s == null || s == "")
                    {
                        return match;
                    }
                    return s!;
                });
            }
        }

        /// <summary>
        /// Deletes every character except those in a and backslash, so with a = [x, y] the token
        /// "x1y" becomes "xy".
        /// </summary>
        private static string replaceTemplateValueSection(string token, List<string> a)
        {
            return token.replace(makeSeparatorRegEx(a), "");
        }

        public static string getTemplateValueSection(string token, string? format, bool withName)
        {
            var templateStrings = new List<string> { "x", "y" };
            var tokenStr = replaceTemplateValueSection(token, templateStrings);
            // A null or empty format adds nothing; otherwise the filtered format follows a colon.
            var formatStr = format == null || format == "" ? "" : ":" + replaceTemplateValueSection(format, templateStrings);
            // Takes entry 1 of templateItemStrings when withName is set and entry 0 otherwise. It
            // replaces each "#s" in that entry with the filtered token, then appends the format
            // section and a closing brace.
            return templateItemStrings
                .@get((withName ? 1 : 0))
                .replace(new RegExp("#s", "g"), tokenStr) + formatStr + "}";
        }

        public static List<string> slicePathArray(string path)
        {
            var pathArray = new List<string>();
            var splitSeparator = _split(path, ".");
            string @char = null!;
            var b = getDammyCharacter2(path);
            var n = splitSeparator.Count;
            // An empty split result leaves pathArray empty, so an empty list is returned.
            if (n > 0)
            {
                foreach(var token in splitSeparator)
                {
                    var valueBeforeReplace = token;
                    var valueAfterReplace = replaceSeparators(valueBeforeReplace, @char!, b, false);
                    // Each piece is split again at $ or #, and empty parts are dropped. If nothing
                    // is left, as with a piece of "#", the piece itself is kept.
                    var tmpPathArr = valueAfterReplace.split(new RegExp("[$#]", ""));
                    tmpPathArr = tmpPathArr.filter(x => x != null && x != "");
                    if(tmpPathArr.Count > 0)
                    {
                        pathArray = pathArray.concat(tmpPathArr);
                    }
                    else
                    {
                        pathArray.push(valueAfterReplace);
                    }
                }
            }
            // Every collected segment is normalized before it is trimmed, so escape backslashes
            // before letters and digits are removed first.
            return pathArray.map(x => _trim(_normalize(x)));
        }
    }
}
