/*
 * Builds the legend entries for a line annotation overlay. Views that are not annotation overlay
 * views get an empty list. For annotation views, the overlay option's label decides whether there
 * is one entry or none.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineAnnotationOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            if (overlayView is IAnnotationOverlayView)
            {
                return this._buildLegendItemsForAnnotation(overlayView as IAnnotationOverlayView, legend, overlayLegendDefinition);
            }
            return new List<ILegendItemDataModel>();
        }

        private List<ILegendItemDataModel> _buildLegendItemsForAnnotation(IAnnotationOverlayView theOverlayView, IItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition)
        {
            var label = theOverlayView._getAnnotationOverlayOption().label;

            if (label == null)
            {
                // A null label returns null rather than an empty list, so callers see different
                // results for a null label and an empty one.
                return null;
            }

            if (label != null && label != "")
            {
                var annotationOverlayOption = theOverlayView._annotationStyle();
                // The single entry carries the annotation style for its symbol. Its text formatter
                // comes from the default formatter builders, combined with the legend definition's
                // plugin collection.
                var data = new _LineGaugeAnnotationLegendSymbolStyleBuilder(annotationOverlayOption);
                var stringFormatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                return new List<ILegendItemDataModel> { new _OverlayAnnotationLegendItemDataModel(
                     legend,
                     overlayLegendDefinition._legendSymbolViewBuilder,
                     label,
                     stringFormatter,
                     data)
                };
            }
            else
            {
                // An empty label adds no legend entry.
                return new List<ILegendItemDataModel>();
            }
        }
    }
}
