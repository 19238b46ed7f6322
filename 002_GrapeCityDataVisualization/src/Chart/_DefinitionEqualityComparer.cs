using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaletteColorProviderEqualityComparer : IEqualityComparer<IPaletteColorProvider>
    {
        public static readonly _PaletteColorProviderEqualityComparer _paletteColorProviderEqualityComparer = new _PaletteColorProviderEqualityComparer();

        public bool _equalsWith(IPaletteColorProvider a, IPaletteColorProvider b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if ((object)a == (object)b)
                return true;

            return _ColorOptionEqualityComparer._colorOptionArrayEqualityComparer._equalsWith(a._colorOptions, b._colorOptions);
        }
    }

    public class _ValueColorProviderEqualityComparer : IEqualityComparer<IValueColorProvider>
    {
        public static readonly _ValueColorProviderEqualityComparer _valueColorProviderEqualityComparer = new _ValueColorProviderEqualityComparer();

        public bool _equalsWith(IValueColorProvider a, IValueColorProvider b)
        {
            if (a == null && b == null)
                return true;

            if (a == null || b == null)
                return false;

            if ((object)a == (object)b)
                return true;

            return _PaletteItemOptionEqualityComparer._paletteItemOptionArrayEqualityComparer._equalsWith(a._colorWithValueOptions, b._colorWithValueOptions);
        }
    }
}
