/*
 * Wraps .NET Regex in a script-style RegExp: the i and m flags map to RegexOptions, while g only
 * switches on lastIndex tracking, which lets test and exec resume searching where the previous
 * match ended.
 */
using System.Text.RegularExpressions;

namespace GrapeCity.DataVisualization.TypeScript
{
    public class RegExp : Regex
    {
        /// <summary>
        /// Any flag character other than i, g or m throws ArgumentException, after the base Regex
        /// has already been built from the pattern.
        /// </summary>
        public RegExp(string pattern, string flags = "") :
            base(pattern, (flags.Contains("i") ? RegexOptions.IgnoreCase : RegexOptions.None) | (flags.Contains("m") ? RegexOptions.Multiline : RegexOptions.None))
        {
            this.flags = flags;
            foreach (char ch in flags)
            {
                switch (ch)
                {
                    case 'i':
                        ignoreCase = true;
                        break;
                    case 'g':
                        global = true;
                        break;
                    case 'm':
                        multiline = true;
                        break;
                    default:
                        throw new System.ArgumentException($"Unknown flag:${ch}");
                }
            }
        }

        #region readonly

        public string flags { get; private set; }
        public bool ignoreCase { get; private set; }
        public bool multiline { get; private set; }
        public bool global { get; private set; }
        public string source
        {
            get
            {
                return this.pattern;
            }
        }
        public int lastIndex { get; private set; }

        #endregion

        public bool test(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            int oldLastIndex = this.lastIndex;
            // Matching runs on the substring from lastIndex, so match positions are relative to it
            // and get shifted back by oldLastIndex; a lastIndex past the end of a shorter input
            // makes Substring throw.
            string nextInput = oldLastIndex > 0 ? input.Substring(oldLastIndex) : input;
            var m = this.Match(nextInput);
            if (this.global)
            {
                // For example, with pattern \d, flag g and input "a1b2", the first call sets
                // lastIndex to 2, the second to 2+1+1 = 4, and the third finds no match and resets
                // it to 0.
                this.lastIndex = m.Success ? oldLastIndex + m.Index + m.Length : 0;
            }
            return m.Success;
        }

        public RegExpArray exec(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            int oldLastIndex = this.lastIndex;
            string nextInput = oldLastIndex > 0 ? input.Substring(oldLastIndex) : input;
            var m = this.Match(nextInput);
            if (this.global)
            {
                this.lastIndex = (m.Success) ? oldLastIndex + m.Index + m.Length : 0;
            }
            if (m.Success)
            {
                var ra = new RegExpArray();
                // Group 0 is the whole match and later entries are capture groups in order; a
                // group that did not take part is stored as null.
                foreach (Group g in m.Groups)
                {
                    if (g.Success)
                    {
                        ra.Add(g.Value);
                    }
                    else
                    {
                        ra.Add(null);
                    }
                }
                ra.input = input;
                // Without g, lastIndex stays 0, so m.Index is already the position in the full
                // input.
                ra.index = this.global ? oldLastIndex + m.Index : m.Index;

                return ra;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Carries the matched group texts with the match position and the searched input, as exec
    /// returns them.
    /// </summary>
    public class RegExpArray : System.Collections.Generic.List<string>
    {
        public double index { get; set; }
        public string input { get; set; }
    }
}
