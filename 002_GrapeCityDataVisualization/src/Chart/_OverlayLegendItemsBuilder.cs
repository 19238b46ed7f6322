/*
 * Builds the legend items for an overlay legend; as written, it ignores all its inputs and returns
 * a new empty list on every call.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            var itemDataModels = new List<ILegendItemDataModel>();
            return itemDataModels;
        }
    }
}
