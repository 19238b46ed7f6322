/*
 * Carries the outcome of a wrap: the lines to draw and a flag. The constructor sets both once, and
 * the private setters keep them fixed afterwards.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StringWrapResult : IStringWrapResult
    {
        private List<string> _lines;
        /// <summary>
        /// As set by buildWrappedStrings, this is false when a word had to be split across lines or
        /// was left wider than the space.
        /// </summary>
        private bool _canWrap;

        public _StringWrapResult(List<string> lines, bool canWrap)
        {
            this.lines = lines;
            this.canWrap = canWrap;
        }

        public List<string> lines
        {
            get { return _lines; }
            private set { _lines = value; }
        }

        public bool canWrap
        {
            get { return _canWrap; }
            private set { _canWrap = value; }
        }
    }
}
