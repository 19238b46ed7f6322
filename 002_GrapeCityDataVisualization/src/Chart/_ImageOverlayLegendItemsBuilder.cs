/*
 * Builds legend entries for image overlays. The public entry keeps only annotation overlay views
 * and passes their definition to the private overload, which returns one item carrying the
 * overlay's label, or null when there is no label. Unlike the ellipse builder, it attaches no
 * style builder.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ImageOverlayLegendItemsBuilder : IOverlayLegendItemsBuilder
    {
        public List<ILegendItemDataModel> _buildLegendItemDataModels(_OverlayItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition, IOverlayView overlayView)
        {
            var annotationOverlayView = overlayView as IAnnotationOverlayView;
            // Non-annotation views produce null, not an empty list.
            if (annotationOverlayView != null)
            {
                var annotationOverlayDefinition = annotationOverlayView._getAnnotationOverlayDefinition();
                return this._buildLegendItemDataModels(annotationOverlayDefinition, annotationOverlayView, legend, overlayLegendDefinition);
            }
            return null;
        }

        private List<ILegendItemDataModel> _buildLegendItemDataModels(IAnnotationOverlayDefinition definition, IAnnotationOverlayView overlayView, IItemizedLegendDataModel legend, IOverlayLegendDefinition overlayLegendDefinition)
        {
            var label = definition._getAnnotationOverlayOption().label;
            if (label != null)
            {
                var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, legend._getDefinition()._pluginCollection);
                var itemDataModels = new List<ILegendItemDataModel>();
                // The style builder is null; the image symbol is built from the item view alone.
                itemDataModels.Add(new _OverlayAnnotationLegendItemDataModel(legend, overlayLegendDefinition._legendSymbolViewBuilder, label, stringFormatting, null));
                return itemDataModels;
            }

            return null;
        }
    }
}
