/*
 * Label layouter: _init receives the label frames and a render context; _layout takes a draw
 * callback.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGCESLineSmartLayouter
    {
        void _init(List<_BELROVANDataLabelFrame> labels, IRenderContext context);
        void _layout(ICallback draw, IRenderContext context);
    }
}
