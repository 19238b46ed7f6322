/*
 * Result of wrapping: the produced lines and whether the string could be wrapped.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IStringWrapResult
    {
        List<string> lines { get; }
        bool canWrap { get; }
    }
}
