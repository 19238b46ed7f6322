/*
 * Wraps a string into lines within a limit, using the render engine and a list of separators.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    internal partial interface IStringWrapPolicy
    {
        IStringWrapResult buildWrappedStrings(IRenderEngine renderEngine, string s, double limit,List<string> separators);
    }
}
