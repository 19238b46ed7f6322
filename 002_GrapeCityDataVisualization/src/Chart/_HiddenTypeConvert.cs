// Stand-in for the class that reads the code's hidden strings by number (TypeConvert.ToString(n)).
// It stands nowhere in this build and nothing shows its values; nothing here decodes them: every call is refused.
using System;

namespace GrapeCity.DataVisualization.Chart
{
    internal static class TypeConvert
    {
        public static string ToString(int n)
        {
            throw new NotSupportedException("hidden string table is not part of this build");
        }
    }
}
