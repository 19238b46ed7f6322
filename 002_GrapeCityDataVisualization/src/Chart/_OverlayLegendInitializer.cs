/*
 * Fills an overlay legend from the overlays of the plots related to it. _apply walks every related
 * plot's overlay views twice. The first pass initializes each overlay's style. The second pass
 * asks each legend-capable overlay definition to build legend items and appends them to the
 * legend. _setUp has no work to do.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLegendInitializer : _ItemizedLegendInitializer<_OverlayItemizedLegendDataModel, ILegendDefinition>
    {
        public _OverlayLegendInitializer(_OverlayItemizedLegendDataModel legend, ILegendDefinition definition) : base(legend, definition)
        {
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
        }
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Every overlay across all related plots is styled before any legend item is built in
            // the later pass.
            foreach (var plotView in _legend._findRelatedPlotViews(plotAreaView))
            {
                plotView._traverseOverlayView<ITraverseContext>(_overlayBuildStyleCallback, null);
            }
            _overlayApply(plotAreaView);
        }
        private void _overlayBuildStyle(IOverlayView overlayView)
        {
            overlayView._initializeStyle();
        }
        private void _overlayApply(IPlotAreaView plotAreaView)
        {
            foreach (var plotView in _legend._findRelatedPlotViews(plotAreaView))
            {
                plotView._traverseOverlayView<ITraverseContext>(_overlayApplyCallback, null);
            }
        }
        private void _overlayBuildStyleCallback(IOverlayView overlayView, ITraverseContext parentContext)
        {
            _overlayBuildStyle(overlayView);
        }
        /// <summary>
        /// Overlays whose definition is not an ILegendOverlayDefinition add nothing. A null or
        /// empty result from the items builder is skipped as well.
        /// </summary>
        private void _overlayApplyCallback(IOverlayView overlayView, ITraverseContext parentContext)
        {
            var overlayDefinition = overlayView._getOverlayDefinition();
            if (overlayDefinition is ILegendOverlayDefinition)
            {
                var legendDefinition = overlayDefinition as ILegendOverlayDefinition;
                var overlayLegendItems = legendDefinition._getLegendItemsBuilder()._buildLegendItemDataModels(_legend, legendDefinition._overlayLegendDefinition, overlayView);
                if (overlayLegendItems != null && overlayLegendItems.Count > 0)
                {
                    // The new items are appended after the existing ones, in traversal order.
                    _legend.__items.push(overlayLegendItems.toArray());
                }
            }
        }
    }
}
