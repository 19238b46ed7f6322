/*
 * Decides whether two value options hold the same type and the same number, and compares the
 * number through the shared number comparer.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IValueOption>
    {
        public static readonly _ValueOptionEqualityComparer _defaultEqualityComparer =
                                            new _ValueOptionEqualityComparer();
        public bool _equalsWith(GrapeCity.DataVisualization.Options.IValueOption a, GrapeCity.DataVisualization.Options.IValueOption b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // A null option paired with a non-null one never matches.
            if (a == null || b == null)
            {
                return false;
            }
            // The type is checked before the value, so options of different types differ whatever
            // their numbers are.
            if (a.type != b.type)
            {
                return false;
            }
            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.value,b.value))
            {
                return false;
            }
            return true;
        }
    }
}
