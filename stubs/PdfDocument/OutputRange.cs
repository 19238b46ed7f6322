// Stand-in: a range of pages, as part 001 uses it.
using System;
using System.Collections.Generic;

namespace GrapeCity.Documents.Common
{
    /// <summary>
    /// A range of pages, by 1-based page numbers.
    /// </summary>
    public class OutputRange
    {
        /// <summary>
        /// Every page.
        /// </summary>
        public static readonly OutputRange All = new OutputRange(1, int.MaxValue);

        private readonly int _fromPage;
        private readonly int _toPage;

        /// <summary>
        /// The pages from <paramref name="fromPage"/> to <paramref name="toPage"/>, both included,
        /// 1-based.
        /// </summary>
        public OutputRange(int fromPage, int toPage)
        {
            _fromPage = fromPage;
            _toPage = toPage;
        }

        /// <summary>
        /// Yields the 1-based numbers of the pages in the range that a document of
        /// <paramref name="pageCount"/> pages has.
        /// </summary>
        public IEnumerator<int> GetEnumerator(int pageCount)
        {
            for (int p = Math.Max(1, _fromPage); p <= Math.Min(_toPage, pageCount); p++)
            {
                yield return p;
            }
        }
    }
}
