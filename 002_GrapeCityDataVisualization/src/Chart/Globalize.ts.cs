/*
 * Declares an empty public class in the chart namespace with no members.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _Globalize
    {
    }
}
