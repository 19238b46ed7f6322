/*
 * Path that can produce its SVG path expression string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISvgPath:IPath
    {
        string _getExpression();
    }
}
