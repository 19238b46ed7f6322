/*
 * Basic render engine that is also an IStyle and an IDisposable, and adds reference groups.
 * createGroup builds a group element from a class name, clipping, transform, viewport and size,
 * and that element is what startReferenceGroup takes.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 标准渲染引擎
    /// </summary>
    //定义了标准的，引擎最基本的操作
    //注意所有Top Level Render Function的存在，不要引用扩展render接口的任何概念
    public interface IPrimitivesRenderEngine:IRenderEngine, IStyle,IDisposable
    {
        IReferenceGroupRenderEngineElement createGroup(string className, IRegion clipping, IMatrix transform, IRectangle viewport, double width, double height);
        void startReferenceGroup(IReferenceGroupRenderEngineElement referenceGroupElement);
        /// <summary>
        /// Has no parameter, so it relies on group state the engine keeps from startReferenceGroup.
        /// </summary>
        void endReferenceGroup();
    }
}
