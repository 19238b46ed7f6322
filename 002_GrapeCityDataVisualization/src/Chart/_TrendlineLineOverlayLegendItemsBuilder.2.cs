/*
 * Turns a trendline overlay view's item views into legend item models, one per item that has both
 * a label and a legend. Any other overlay view type yields an empty list. Each model gets a symbol
 * style builder made from that item's style, and all share one string formatting built from the
 * chart's plugin collection.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineLineOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            List<ILegendItemDataModel> _this = new List<ILegendItemDataModel>();
            if (overlayView is ITrendlineCartesianOverlayView)
            {
                List<ITrendlineCartesianOverlayItemView> arr = (overlayView as ITrendlineCartesianOverlayView)._itemViews().asArray();

                var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null,
                    legend._getDefinition()._pluginCollection);

                foreach (var itemView in arr)
                {
                    if (itemView._label() != null)
                    {
                        if (itemView._hasLegend())
                        {
                            var legendSymbolStyleBuilder = new TrendlineLegendSymbolStyleBuilder(itemView._getStyle());
                            // The label is read through a lambda, so the model gets it when it
                            // asks rather than now; foreach gives each pass its own itemView, so
                            // each lambda reads its own item.
                            _this.push(
                                new _ItemizedOverlayLegendItemDataModel(
                                    legend,
                                    () => itemView._label(),
                                    overlayLegendDefinition._legendSymbolViewBuilder,
                                    stringFormatting,
                                    legendSymbolStyleBuilder
                                )
                            );
                        }
                    }
                }
            }

            return _this;
        }
    }
}
