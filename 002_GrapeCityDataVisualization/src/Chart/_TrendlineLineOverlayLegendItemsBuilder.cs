/*
 * Builds legend entries for a trendline overlay. Each item view of a cartesian trendline overlay
 * that has a label and shows a legend gets an itemized legend entry, with a symbol style taken
 * from the item's own style. Any other overlay view gives an empty list.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineLineOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            var dataDefinition = new List<ILegendItemDataModel>();
           
            if ((overlayView as ITrendlineCartesianOverlayView) != null)
            {
                var itemViews = ArrayExtension.asArray<ITrendlineCartesianOverlayItemView>((overlayView as ITrendlineCartesianOverlayView)._itemViews());
                // All entries share one formatter, built from the legend definition's plugins.
                var stringFormatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                foreach (var item in itemViews)
                {
                    var label = item._label();
                    if (label != null && item._hasLegend())
                    {
                        // The getter calls the item again each time, so the legend text follows
                        // later label changes.
                        StringGetter getter = () => item._label();
                        var legendSymbolStyleBuilder = new _LegendSymbolStyleBuilder(item._getStyle());
                        dataDefinition.push(new _ItemizedOverlayLegendItemDataModel(legend, getter, overlayLegendDefinition._legendSymbolViewBuilder, stringFormatter, legendSymbolStyleBuilder));
                    }
                }
            }
            return dataDefinition;
        }
    }
}
