/*
 * Render element that also holds a list of child elements.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderEngineElementParent : IRenderEngineElement
    {
        List<IRenderEngineElement> children { get; }
    }
}
