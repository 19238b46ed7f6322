/*
 * Specializes the XY symbol point data label view for point views that implement
 * ISymbolParallelPointView, and adds no behavior of its own.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XySymbolParallelPointDataLabelView<TPointView, TOption> : _XySymbolPointDataLabelView<TPointView,TOption>
        where TPointView: class, ISymbolParallelPointView
        where TOption:class, IPlotConfigTextOption
    {
        /// <summary>
        /// Hands all three arguments to the base constructor unchanged.
        /// </summary>
        public _XySymbolParallelPointDataLabelView(TPointView ownerView,
            IDataLabelContent content,
            TOption option
        ) :
        base(ownerView, content,option)
        {

        }

    }
}
