/*
 * Connector-line overlay for the Excel-style waterfall. For each overlay group it creates one
 * _ExcelWaterfallConnectingLineOverlayItemView and appends it to _itemViews(), so that item view
 * decides how each connector is drawn.
 */
using System.Linq.Expressions;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelWaterfallConnectingLineOverlayView : _WaterfallConnectLineOverlayView
    {
        public _ExcelWaterfallConnectingLineOverlayView(IBarCartesianPlotView plotView, IWaterfallConnectLineDefinition definition) : base(plotView, definition)
        {
            
        }

        protected override void _createOverlayItemView(ICartesianOverlayGroupView overlayGroupView)
        {
            var overlayItemView = new _ExcelWaterfallConnectingLineOverlayItemView(this, overlayGroupView);
            this._itemViews().push(overlayItemView);
            return;
        }

    }
}
