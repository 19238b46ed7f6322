/*
 * Reference line definition for stock plots. It builds its view only for plot views that implement
 * IStockPlotView and returns null for every other view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /*_ts GrapeCity.DataVisualization.Chart._StockReferenceLineDefinition*/
    public class _StockReferenceLineDefinition : _ReferenceLineDefinition
    {
        public _StockReferenceLineDefinition(IPlotDefinition plotDefinition, IReferenceLineOverlayOption option)
            : base(plotDefinition, option)
        {
        }

        /*_sourceFile C2VisNet/_Plot/_Overlay/_StockReferenceLineOverlayDefinition.ts*/
        public override IOverlayView _buildOverlayView(IPlotView plotView)
        {
            // Non-stock plot views get null, so no reference line view is created for them.
            if (plotView is IStockPlotView)
            {
                /*_ts const stockPlotView*/
                var stockPlotView = plotView as IStockPlotView;
                // The generic arguments fix the owner as IStockPlotView and the option as
                // IReferenceLineOverlayOption, which matches the casts the view applies to
                // _getOption.
                return new _ReferenceLineStockOverlayView<IStockPlotView, IReferenceLineOverlayOption, _StockReferenceLineDefinition>(stockPlotView, this);

            }
            return null;
        }
    }
}
