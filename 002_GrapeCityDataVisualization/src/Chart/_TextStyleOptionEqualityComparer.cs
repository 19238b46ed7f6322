/*
 * Compares text styles field by field. Colour, font size, family and weight use the shared string
 * comparer, opacity uses the number comparer, and decoration uses its own comparer. Font style,
 * overflow, writing mode and alignment are compared with ==.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextStyleOptionEqualityComparer : IEqualityComparer<ITextStyleOption>
    {
        public static readonly _TextStyleOptionEqualityComparer _textStyleOptionEqualityComparer
            = new _TextStyleOptionEqualityComparer();

        /// <summary>
        /// The result is true for the same reference, false when exactly one side is null, and
        /// otherwise true only if every field listed matches.
        /// </summary>
        public bool _equalsWith(ITextStyleOption a, ITextStyleOption b)
            => a == b || a != null && b != null
                && _StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color)
                && _NumberEqualityComparer._numberEqualityComparer._equalsWith(a.opacity, b.opacity)
                && _StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontSize, b.fontSize)
                && _StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontFamily, b.fontFamily)
                && _StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontWeight, b.fontWeight)
                && a.fontStyle == b.fontStyle
                && _TextDecorationOptionEqualityComparer._textDecorationOptionEqualityComparer._equalsWith(a.textDecoration, b.textDecoration)
                && a.overflow == b.overflow
                && a.writingMode == b.writingMode
                && a.alignment == b.alignment;
    }
}
