/*
 * Compares palette items by type, data and color, and also exposes an array comparer built on that
 * item check.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteItemOptionEqualityComparer : IEqualityComparer<IPaletteItemOption>
    {
        public static readonly _PaletteItemOptionEqualityComparer _paletteItemOptionEqualityComparer = new _PaletteItemOptionEqualityComparer();
        /// <summary>
        /// Static fields initialize in text order, so the item comparer above must stay declared
        /// first or this array comparer would receive null.
        /// </summary>
        public static readonly _ArrayEqualityComparer<IPaletteItemOption> _paletteItemOptionArrayEqualityComparer = 
            new _ArrayEqualityComparer<IPaletteItemOption>(_paletteItemOptionEqualityComparer);

        public bool _equalsWith(IPaletteItemOption a, IPaletteItemOption b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;

            // Type is checked first with plain inequality; data and color go to their own
            // comparers.
            if (a.type != b.type) return false;
            if (!_DataValueTypeEqualityComparer._dataValueTypeEqualityComparer._equalsWith(a.data, b.data)) return false;
            if (!_ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a.color, b.color)) return false;

            return true;
        }
    }
}
