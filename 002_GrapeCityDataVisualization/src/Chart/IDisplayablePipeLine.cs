/*
 * Ordered sequence of displayables with array-like operations: push and pop at the end, unshift
 * and shift at the front, delete, indexOf and filter by callback; _flush takes a render and
 * context.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDisplayablePipeLine : IQueryInterface
    {
        void _push(IDisplayable op);
        void _unshift(IDisplayable op);
        IDisplayable _shift();
        IDisplayable _pop();
        void _delete(IDisplayable op);
        double _indexOf(IDisplayable op);
        void _flush(IRender render, IRenderContext context);
        List<IDisplayable> _filter(IDisplayableCheckCallBack callback);
    }
}
