/*
 * Finds the first string expression in an array whose name equals the index string, or null when
 * none match.
 */
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.String {

internal static partial class _ArrayExtension
{
    public static _IStringExpression get(this _IStringExpression[] array, string index)  {
        return System.Linq.Enumerable.FirstOrDefault(array, item => item.name == index);
    }
}
}
