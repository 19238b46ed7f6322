/*
 * Returns the default font family list, choosing one comma-separated list on macOS and another on
 * other systems.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SystemUtility
    {
        public static string DefaultFontFamily() 
        {
            return _NativeExtension._isMacOS() ? "Avenir Next, Helvetica Neue, Helvetica, sans-seri" : "Verdana, sans-serif";
        }
    }
}
