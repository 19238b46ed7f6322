/*
 * Treats any object implementing System.Collections.IList as an array.
 */
namespace GrapeCity.DataVisualization.TypeScript
{
    public sealed class Array 
    {
        public static bool isArray(object obj)
        {
            // Null yields false, since the type test fails on null.
            return obj is System.Collections.IList;
        }
    }
}
