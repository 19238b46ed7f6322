/*
 * Compares text decorations by their overline, line-through and underline flags.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextDecorationOptionEqualityComparer : IEqualityComparer<ITextDecorationOption>
    {
        public static readonly _TextDecorationOptionEqualityComparer _textDecorationOptionEqualityComparer
            = new _TextDecorationOptionEqualityComparer();

        /// <summary>
        /// The result is true for the same reference, false when exactly one side is null, and
        /// otherwise true only if all three flags match.
        /// </summary>
        public bool _equalsWith(ITextDecorationOption a, ITextDecorationOption b)
            => a == b || a != null && b != null
                && a.overline == b.overline
                && a.lineThrough == b.lineThrough
                && a.underline == b.underline;
    }
}
