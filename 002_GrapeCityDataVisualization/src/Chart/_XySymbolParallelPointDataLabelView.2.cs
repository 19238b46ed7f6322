/*
 * Specializes the generic symbol-point data label view to parallel symbol point views; the
 * constructor only passes the point view, content and text option to the base.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolParallelPointDataLabelView : _XySymbolPointDataLabelView<ISymbolParallelPointView>
    {
        public _XySymbolParallelPointDataLabelView(ISymbolParallelPointView pointView, IDataLabelContent content, IPlotConfigTextOption option)
            : base(pointView, content, option)
        {
        }
    }
}
