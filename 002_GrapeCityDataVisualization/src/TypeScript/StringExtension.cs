/*
 * Gives .NET strings the string methods of the script runtime as extension methods, so code using
 * those names runs unchanged. Two helpers turn script-style positions into valid indexes, and
 * substring, substr, slice, indexOf and lastIndexOf all pass their positions through them. The two
 * split overloads share _limit for trimming the result. The regular-expression overloads of
 * replace, match and search use the expression's global flag to choose between one match and all
 * of them. Searching is ordinal, case changes are culture-invariant, and only localeCompare
 * follows the current culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GrapeCity.DataVisualization.TypeScript
{
    /// <summary>
    /// The string methods of the script runtime, with its rules for indexes: positions out of range
    /// are clamped, NaN counts as 0 and a negative slice position counts from the end.
    /// </summary>
    public static partial class StringExtension
    {
        public const string empty = "";

        /// <summary>
        /// Fractions are truncated toward zero. With a length of 10, 3.7 gives 3, -2 gives 0, and
        /// 12 gives 10.
        /// </summary>
        private static int _clamp(double value, int length)
        {
            if (double.IsNaN(value) || value < 0)
            {
                return 0;
            }
            return value > length ? length : (int)value;
        }

        /// <summary>
        /// Negative positions count back from the end, then get clamped. With a length of 5, -2
        /// gives 3 and -9 gives 0.
        /// </summary>
        private static int _fromEnd(double value, int length)
        {
            if (double.IsNaN(value))
            {
                return 0;
            }
            return value < 0 ? _clamp(length + value, length) : _clamp(value, length);
        }

        public static string substring(this string str, double start, double? end = null)
        {
            // Negative or NaN positions become 0 and never count from the end. That is the
            // difference from slice.
            int from = _clamp(start, str.Length);
            int to = end.HasValue ? _clamp(end.Value, str.Length) : str.Length;
            // Reversed bounds are swapped rather than giving an empty result: "hello".substring(4,
            // 1) gives "ell".
            if (from > to)
            {
                int swap = from;
                from = to;
                to = swap;
            }
            return str.Substring(from, to - from);
        }

        public static string substr(this string str, double start, double? length = null)
        {
            int from = _fromEnd(start, str.Length);
            // The count is clamped to the characters left after from. "hello".substr(-3, 2) starts
            // at 2, takes 2, and gives "ll". A count of 10 from the same start gives "llo".
            int count = length.HasValue ? _clamp(length.Value, str.Length - from) : str.Length - from;
            return str.Substring(from, count);
        }

        public static string slice(this string str, double start, double? end = null)
        {
            int from = _fromEnd(start, str.Length);
            int to = end.HasValue ? _fromEnd(end.Value, str.Length) : str.Length;
            // When the end falls at or before the start, the result is empty, with no swap.
            // "hello".slice(1, -1) gives "ell", and slice(3, 1) gives "".
            return to > from ? str.Substring(from, to - from) : "";
        }

        public static string charAt(this string str, double index)
        {
            // A fractional index is truncated, so 1.9 reads the character at 1. Anything outside
            // the string gives an empty string.
            return index >= 0 && index < str.Length ? str[(int)index].ToString() : "";
        }

        public static int charCodeAt(this string str, double index)
        {
            // Out-of-range indexes give -1. Otherwise the result is the UTF-16 code unit at the
            // truncated index.
            return index >= 0 && index < str.Length ? str[(int)index] : -1;
        }

        public static int indexOf(this string str, string searchString, double position = 0)
        {
            return str.IndexOf(searchString, _clamp(position, str.Length), StringComparison.Ordinal);
        }

        public static int lastIndexOf(this string str, string searchString, double? position = null)
        {
            int from = position.HasValue ? _clamp(position.Value, str.Length) : str.Length;
            // The scan starts no later than the last index where the search string still fits. If
            // the search string is longer than the string, last is negative, the loop never runs,
            // and the result is -1. For "abcabc", searching "bc" from 3 checks indexes 3 and 2,
            // then finds a match at 1.
            int last = System.Math.Min(from, str.Length - searchString.Length);
            for (int i = last; i >= 0; i--)
            {
                if (string.CompareOrdinal(str, i, searchString, 0, searchString.Length) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public static bool startsWith(this string str, string searchString)
        {
            return str.StartsWith(searchString, StringComparison.Ordinal);
        }

        public static bool endsWith(this string str, string searchString)
        {
            return str.EndsWith(searchString, StringComparison.Ordinal);
        }

        public static bool includes(this string str, string searchString)
        {
            return str.IndexOf(searchString, StringComparison.Ordinal) >= 0;
        }

        public static string trim(this string str)
        {
            return str.Trim();
        }

        public static string toLowerCase(this string str)
        {
            return str.ToLowerInvariant();
        }

        public static string toUpperCase(this string str)
        {
            return str.ToUpperInvariant();
        }

        public static int localeCompare(this string str, string that)
        {
            // Math.Sign brings the comparison down to -1, 0 or 1.
            return System.Math.Sign(string.Compare(str, that, CultureInfo.CurrentCulture, CompareOptions.None));
        }

        /// <summary>
        /// An empty separator splits into single characters; a limit keeps only the first parts.
        /// </summary>
        public static List<string> split(this string str, string separator = null, double? limit = null)
        {
            // A null separator gives a one-element list holding the whole string. A non-empty
            // separator keeps empty parts, so "a,,b" split on "," gives "a", "", "b".
            List<string> parts;
            if (separator == null)
            {
                parts = new List<string> { str };
            }
            else if (separator.Length == 0)
            {
                parts = new List<string>();
                foreach (char c in str)
                {
                    parts.Add(c.ToString());
                }
            }
            else
            {
                parts = new List<string>(str.Split(new[] { separator }, StringSplitOptions.None));
            }
            return _limit(parts, limit);
        }

        public static List<string> split(this string str, RegExp separator, double? limit = null)
        {
            var parts = new List<string>();
            int start = 0;
            foreach (Match match in separator.Matches(str))
            {
                // Zero-length matches at the very start or end produce no split. This avoids an
                // empty first or last part when the pattern can match nothing.
                if (match.Length == 0 && (match.Index == 0 || match.Index >= str.Length))
                {
                    continue;
                }
                parts.Add(str.Substring(start, match.Index - start));
                for (int i = 1; i < match.Groups.Count; i++)
                {
                    // Each capturing group is added after its part, in group order. A group that
                    // took no part in the match is added as null.
                    parts.Add(match.Groups[i].Success ? match.Groups[i].Value : null);
                }
                start = match.Index + match.Length;
            }
            parts.Add(str.Substring(start));
            return _limit(parts, limit);
        }

        private static List<string> _limit(List<string> parts, double? limit)
        {
            // A negative limit, or one at or above the part count, leaves the list unchanged. A
            // fractional limit is truncated: 1.5 on five parts keeps one.
            if (limit.HasValue && limit.Value >= 0 && limit.Value < parts.Count)
            {
                parts.RemoveRange((int)limit.Value, parts.Count - (int)limit.Value);
            }
            return parts;
        }

        /// <summary>
        /// A string pattern replaces its first occurrence only, as in the script runtime.
        /// </summary>
        public static string replace(this string str, string pattern, string replacement)
        {
            int index = str.IndexOf(pattern, StringComparison.Ordinal);
            // Ordinal search. "a-b-c".replace("-", "+") gives "a+b-c".
            return index < 0 ? str : str.Substring(0, index) + replacement + str.Substring(index + pattern.Length);
        }

        /// <summary>
        /// A global expression replaces every match, any other the first one.
        /// </summary>
        public static string replace(this string str, RegExp pattern, string replacement)
        {
            return pattern.global ? pattern.Replace(str, replacement) : pattern.Replace(str, replacement, 1);
        }

        public static string replace(this string str, RegExp pattern, Func<string, string> replacer)
        {
            MatchEvaluator evaluator = m => replacer(m.Value);
            return pattern.global ? pattern.Replace(str, evaluator) : pattern.Replace(str, evaluator, 1);
        }

        public static string replace(this string str, RegExp pattern, Func<string, string, string> replacer)
        {
            // The callback gets the whole match and group 1. If that group does not exist or did
            // not match, null is passed instead.
            MatchEvaluator evaluator = m => replacer(m.Value, m.Groups.Count > 1 && m.Groups[1].Success ? m.Groups[1].Value : null);
            return pattern.global ? pattern.Replace(str, evaluator) : pattern.Replace(str, evaluator, 1);
        }

        public static string replace(this string str, RegExp pattern, Func<string, string, string, string> replacer)
        {
            MatchEvaluator evaluator = m => replacer(m.Value, m.Groups.Count > 1 && m.Groups[1].Success ? m.Groups[1].Value : null, m.Groups.Count > 2 && m.Groups[2].Success ? m.Groups[2].Value : null);
            return pattern.global ? pattern.Replace(str, evaluator) : pattern.Replace(str, evaluator, 1);
        }

        /// <summary>
        /// A global expression gives every match, any other the first match with its groups; null when nothing matches.
        /// </summary>
        public static RegExpArray match(this string str, RegExp pattern)
        {
            if (!pattern.global)
            {
                return pattern.exec(str);
            }
            // A global match returns only the whole-match texts; capturing groups are left out.
            var result = new RegExpArray();
            foreach (Match m in pattern.Matches(str))
            {
                result.Add(m.Value);
            }
            return result.Count > 0 ? result : null;
        }

        public static RegExpArray match(this string str, string pattern)
        {
            // The string becomes a RegExp built from the pattern alone, so special characters in
            // it act as pattern syntax.
            return match(str, new RegExp(pattern));
        }

        public static int search(this string str, RegExp pattern)
        {
            // Only the first match counts, whatever the global flag. The result is its index, or
            // -1 when nothing matches.
            var m = pattern.Match(str);
            return m.Success ? m.Index : -1;
        }

        public static int search(this string str, string pattern)
        {
            return search(str, new RegExp(pattern));
        }
    }
}
