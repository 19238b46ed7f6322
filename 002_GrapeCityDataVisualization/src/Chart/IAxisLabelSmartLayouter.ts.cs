/*
 * Declares a label layouter with two methods: _init takes the data label frames and a render
 * context, and _layout draws through a callback.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGCESLineSmartLayouter
    {
        void _init(List<_BELROVANDataLabelFrame> labels, IRenderContext context);
        void _layout(ICallback draw, IRenderContext context);
    }
}
