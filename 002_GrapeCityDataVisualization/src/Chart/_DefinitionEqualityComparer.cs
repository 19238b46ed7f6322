/*
 * Compares palette color providers by their color options.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteColorProviderEqualityComparer : IEqualityComparer<IPaletteColorProvider>
    {
        public static readonly _PaletteColorProviderEqualityComparer _paletteColorProviderEqualityComparer = new _PaletteColorProviderEqualityComparer();

        public bool _equalsWith(IPaletteColorProvider a, IPaletteColorProvider b)
        {
            // Two nulls are equal and a single null is not. Otherwise the same reference matches
            // at once, and distinct providers match when their color option arrays compare equal.
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if ((object)a == (object)b)
                return true;

            return _ColorOptionEqualityComparer._colorOptionArrayEqualityComparer._equalsWith(a._colorOptions, b._colorOptions);
        }
    }
}
