/*
 * Data label view for symbol points in parallel plots. It restricts the owner to
 * ISymbolParallelPointView and passes owner, content and option unchanged to the XY symbol label
 * base, adding no behavior.
 */
#nullable disable

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolParallelPointDataLabelView<TPointView, TOption> : _XySymbolPointDataLabelView<TPointView, TOption>
        where TPointView : class, ISymbolParallelPointView
        where TOption : class, IPlotConfigTextOption
    {

        public _XySymbolParallelPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
        {
        }
    }
}
