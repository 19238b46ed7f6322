/*
 * Decides whether two text decoration options set the same overline, line-through and underline
 * flags, and the text style comparer uses it for its decoration check.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TextDecorationOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.ITextDecorationOption>
    {
        public static readonly _TextDecorationOptionEqualityComparer _textDecorationOptionEqualityComparer =
               new _TextDecorationOptionEqualityComparer();

        public bool _equalsWith(GrapeCity.DataVisualization.Options.ITextDecorationOption a, GrapeCity.DataVisualization.Options.ITextDecorationOption b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // If exactly one side is null the options cannot match, and this guard keeps the
            // property reads below from dereferencing null.
            if (a == null || b == null)
            {
                return false;
            }
            // The flags are compared one at a time, and the method returns false at the first one
            // that differs.
            if (a.overline != b.overline)
            {
                return false;
            }
            if (a.lineThrough != b.lineThrough)
            {
                return false;
            }
            if (a.underline != b.underline)
            {
                return false;
            }
            return true;
        }
    }
}
