/*
 * Flushable item holding a reference group render element, with a flush method.
 */
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFlushable : IQueryInterface
    {
        IReferenceGroupRenderEngineElement referenceGroupElement { get; }
        void flush();
    }
}
