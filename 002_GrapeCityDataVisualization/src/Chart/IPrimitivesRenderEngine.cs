/*
 * Disposable render engine that creates reference group elements from a class name, clipping
 * region, transform, viewport, width and height, and that starts and ends a reference group with a
 * pair of calls.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPrimitivesRenderEngine : IRenderEngine, IStyle, IDisposable
    {
        IReferenceGroupRenderEngineElement createGroup(string className, IRegion clipping, IMatrix transform, IRectangle viewport, double width, double height);
        void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement);
        void endReferenceGroup();
    }
}
