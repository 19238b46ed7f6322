/*
 * Decides whether two text style options render the same way by comparing color, opacity, font
 * size, font family, font weight, font style, decoration, overflow, writing mode and alignment in
 * that order, and returns false at the first difference. Color and the font strings go through the
 * shared string comparer, opacity through the number comparer and decoration through the text
 * decoration comparer, while the remaining fields use !=.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextStyleOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.ITextStyleOption>
    {
        public static readonly _TextStyleOptionEqualityComparer _textStyleOptionEqualityComparer =
                                            new _TextStyleOptionEqualityComparer();
        public bool _equalsWith(GrapeCity.DataVisualization.Options.ITextStyleOption a, GrapeCity.DataVisualization.Options.ITextStyleOption b)
        {
            // The same instance or two nulls are equal, and a single null side is not.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.color, b.color))
            {
                return false;
            }
            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.opacity, b.opacity))
            {
                return false;
            }
            if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontSize, b.fontSize))
            {
                return false;
            }
            if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontFamily, b.fontFamily))
            {
                return false;
            }
            if (!_StringEqualityComparer._stringEqualityComparer._equalsWith(a.fontWeight, b.fontWeight))
            {
                return false;
            }
            if (a.fontStyle != b.fontStyle)
            {
                return false;
            }
            // If both sides have no decoration, this check passes, because the decoration comparer
            // treats two nulls as equal.
            if (!_TextDecorationOptionEqualityComparer._textDecorationOptionEqualityComparer._equalsWith(a.textDecoration, b.textDecoration))
            {
                return false;
            }
            if (a.overflow != b.overflow)
            {
                return false;
            }
            if (a.writingMode != b.writingMode)
            {
                return false;
            }
            if (a.alignment != b.alignment)
            {
                return false;
            }

            // Reaching this line means all ten checks passed.
            return true;
        }
    }
}
