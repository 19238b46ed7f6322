// Copies kept out of the build, moved unchanged from _DefinitionEqualityComparer.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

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
