/*
 * Wrapped lines, plus a flag telling whether wrapping was possible.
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
