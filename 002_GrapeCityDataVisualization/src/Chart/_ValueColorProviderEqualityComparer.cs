/*
 * Treats two value color providers as equal when both are null, when both are the same object, or
 * when their merged color-with-value option lists match under the palette item option array
 * comparer; exactly one null gives false.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ValueColorProviderEqualityComparer : IEqualityComparer<IValueColorProvider>
    {

        public readonly static _ValueColorProviderEqualityComparer _valueColorProviderEqualityComparer = new _ValueColorProviderEqualityComparer();

        public bool _equalsWith(IValueColorProvider x, IValueColorProvider y)
        {
            if (x == null && y == null)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }
            // Only the merged option lists are compared, so two different provider objects holding
            // equal entries count as equal.
            return _PaletteItemOptionEqualityComparer._paletteItemOptionArrayEqualityComparer._equalsWith(x._colorWithValueOptions, y._colorWithValueOptions);
        }
    }
}
