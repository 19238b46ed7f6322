/*
 * Builds legend item models for a reference line overlay, one for each item view of a cartesian
 * reference line overlay that reports a legend. Any other overlay view yields an empty list. Each
 * item takes its line style from its item view and its symbol builder from the overlay legend
 * definition. The label is read from the item view only when the label getter is invoked.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceLineOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            List<ILegendItemDataModel> _legendItems = new List<ILegendItemDataModel>();
            if (overlayView is IReferenceLineCartesianOverlayView)
            {
                List<IReferenceLineCartesianOverlayItemView> itemViews = (overlayView as IReferenceLineCartesianOverlayView)._itemViews().asArray<IReferenceLineCartesianOverlayItemView>();
                // Built once and shared by every item, from the default built-in format builders
                // and the plugin collection of the legend's definition.
                IStringFormatting stringFormattingBuilder = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                foreach (IReferenceLineCartesianOverlayItemView itemView in itemViews)
                {
                    // Item views without a legend add nothing, so the list can be shorter than
                    // itemViews.
                    if (itemView._hasLegend())
                    {
                        _ReferenceLineOverlayLegendLineStyleBuilder style = new _ReferenceLineOverlayLegendLineStyleBuilder(itemView._getStyle());
                        // The lambda captures the foreach variable. Since C# 5, each iteration
                        // gets its own variable, so each getter reads its own item view's label at
                        // call time.
                        _legendItems.push(new _ItemizedOverlayLegendItemDataModel(legend, new StringGetter(() =>
                        {
                            return itemView._getLegendLabel();
                        }), overlayLegendDefinition._legendSymbolViewBuilder, stringFormattingBuilder, style));
                    }
                }
            }
            return _legendItems;
        }
    }
}
